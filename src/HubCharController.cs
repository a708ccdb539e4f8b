/*
 * Makes a hub character wander inside the box set by minPoint and maxPoint. Two coroutine chains
 * run side by side. In the walk chain, each arrival starts a walk to a new random point. In the
 * timer chain, every 2 to 4 seconds the walk is stopped and either a new one starts or the
 * character idles. OnEnable starts both chains and OnDisable ends them.
 */
using Il2CppDummyDll;
using UnityEngine;
using URandom = UnityEngine.Random;

[Token(Token = "0x2000075")]
public class HubCharController : MonoBehaviour
{
	[Token(Token = "0x600048C")]
	[Address(RVA = "0xD737F8", Offset = "0xD737F8", VA = "0xD737F8")]
	private void OnEnable()
	{
		this.m_Animator = base.GetComponent<Animator>();
		this.MoveTowardsNewPoint();
		this.changeStateRoutine = base.StartCoroutine(base.gameObject.RunAfter(URandom.Range(2f, 4f), null, this.ChangeStateRandom));
	}

	[Token(Token = "0x600048D")]
	[Address(RVA = "0xD73A34", Offset = "0xD73A34", VA = "0xD73A34")]
	private void OnDisable()
	{
		// This ends both chains at once; OnEnable starts them again from scratch.
		base.StopAllCoroutines();
	}

	/// <summary>
	/// Walks to a random point, then on to the next one.
	/// </summary>
	[Token(Token = "0x600048E")]
	[Address(RVA = "0xD73888", Offset = "0xD73888", VA = "0xD73888")]
	private void MoveTowardsNewPoint()
	{
		// The Animator needs a state named exactly "Moving", since the enum name is played as
		// text.
		this.m_Animator.Play(HubCharController.CharState.Moving.ToString());
		// Passing itself as the callback chains the walks. Each call stores the newest walk in
		// moveRoutine, and that stored routine is what ChangeStateRandom hands to TryStopRoutine.
		this.moveRoutine = base.StartCoroutine(base.transform.MoveTo(this.SelectRandomPoint(), 2f, 0f, null, this.MoveTowardsNewPoint, null, false));
	}

	/// <summary>
	/// Walks on or idles, chosen at random, for 2 to 4 seconds until the next choice.
	/// </summary>
	[Token(Token = "0x600048F")]
	[Address(RVA = "0xD73AF8", Offset = "0xD73AF8", VA = "0xD73AF8")]
	private void ChangeStateRandom()
	{
		this.TryStopRoutine(this.moveRoutine);
		// The int overload excludes its upper bound, so this yields 0 or 1, giving walking or
		// idling at even odds.
		if (URandom.Range(0, 2) == 0)
		{
			this.MoveTowardsNewPoint();
		}
		else
		{
			this.m_Animator.Play(HubCharController.CharState.Idling.ToString());
		}
		this.changeStateRoutine = base.StartCoroutine(base.gameObject.RunAfter(URandom.Range(2f, 4f), null, this.ChangeStateRandom));
	}

	[Token(Token = "0x6000490")]
	[Address(RVA = "0xD73A60", Offset = "0xD73A60", VA = "0xD73A60")]
	private Vector3 SelectRandomPoint()
	{
		// Each axis is drawn on its own. For example, with minPoint (0, 0, 0) and maxPoint (4, 0,
		// 2), the target has y = 0, x from 0 to 4 and z from 0 to 2.
		return new Vector3(URandom.Range(this.minPoint.x, this.maxPoint.x), URandom.Range(this.minPoint.y, this.maxPoint.y), URandom.Range(this.minPoint.z, this.maxPoint.z));
	}

	[Token(Token = "0x400035E")]
	[FieldOffset(Offset = "0xC")]
	[SerializeField]
	private Vector3 minPoint;

	[Token(Token = "0x400035F")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private Vector3 maxPoint;

	[Token(Token = "0x4000360")]
	[FieldOffset(Offset = "0x24")]
	private Animator m_Animator;

	[Token(Token = "0x4000361")]
	[FieldOffset(Offset = "0x28")]
	private Coroutine moveRoutine;

	[Token(Token = "0x4000362")]
	[FieldOffset(Offset = "0x2C")]
	private Coroutine changeStateRoutine;

	/// <summary>
	/// These names are played on the Animator as text, so renaming a member needs a matching
	/// Animator state.
	/// </summary>
	[Token(Token = "0x2000126")]
	public enum CharState
	{
		[Token(Token = "0x40006D2")]
		Moving,
		[Token(Token = "0x40006D3")]
		Idling
	}
}
