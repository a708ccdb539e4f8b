/*
 * Moves the van along a PathCreator path in the plain van level, with no gas stage before it.
 * Holding the button raises moveSpeed each frame up to maxSpeed, and letting go brakes by the same
 * step per physics step with the brake lights on. FixedUpdate places the van at the travelled
 * distance, and reaching the path length calls VanEndGame.AnimateEndGame. Touching a VanEnemyCar
 * throws the van off with an impulse and reports failure through VanEndGame.Fail and LevelManager.
 * Init restores the full start state by itself.
 */
using System.Collections;
using Il2CppDummyDll;
using PathCreation;
using UnityEngine;

[Token(Token = "0x200006C")]
public class VanMovement : MonoBehaviour
{
	[Token(Token = "0x6000450")]
	[Address(RVA = "0x5AB18C", Offset = "0x5AB18C", VA = "0x5AB18C")]
	public void Init()
	{
		// Init zeroes distance, speed and flags itself, so a caller needs no other reset to
		// restart the drive.
		this.dstTravelled = 0f;
		this.moveSpeed = 0f;
		this.crashed = false;
		this.gameFinished = false;
		if (this.deacelerate != null)
		{
			// Stops any braking left from the last attempt so it cannot lower speed after the
			// restart.
			base.StopCoroutine(this.deacelerate);
		}
		this.onDeAccelerate = false;
		this.StopLightController(false);
		Rigidbody rb = base.GetComponent<Rigidbody>();
		// Kinematic again after a crash so physics does not fight the transform writes in
		// FixedUpdate.
		rb.isKinematic = true;
		rb.velocity = Vector3.zero;
		// Distance 0 is the path's start, so the van is back at the beginning before control is
		// given.
		base.transform.position = this.pathCreator.path.GetPointAtDistance(0f, EndOfPathInstruction.Stop);
		base.transform.rotation = this.pathCreator.path.GetRotationAtDistance(0f, EndOfPathInstruction.Stop);
		this.canControl = true;
	}

	[Token(Token = "0x6000451")]
	[Address(RVA = "0x5AB44C", Offset = "0x5AB44C", VA = "0x5AB44C")]
	private void FixedUpdate()
	{
		// A crash hands the van to the Rigidbody, and a finish leaves it at the end point.
		if (!this.canControl || this.crashed || this.gameFinished)
		{
			return;
		}
		// Speed is in units per second, so for example speed 5 with a 0.02 fixed step adds 0.1
		// units per step.
		this.dstTravelled += this.moveSpeed * Time.fixedDeltaTime;
		// EndOfPathInstruction.Stop clamps overshoot, so the final position is the path's end
		// point.
		this.pos = this.pathCreator.path.GetPointAtDistance(this.dstTravelled, EndOfPathInstruction.Stop);
		this.rot = this.pathCreator.path.GetRotationAtDistance(this.dstTravelled, EndOfPathInstruction.Stop);
		base.transform.position = this.pos;
		base.transform.rotation = this.rot;
		// The flags are set before AnimateEndGame, so the finish fires only once.
		if (this.dstTravelled >= this.pathCreator.path.length)
		{
			this.gameFinished = true;
			this.canControl = false;
			this.endGame.AnimateEndGame();
		}
	}

	[Token(Token = "0x6000452")]
	[Address(RVA = "0x5AB5E0", Offset = "0x5AB5E0", VA = "0x5AB5E0")]
	private void Update()
	{
		// Unlike the gas level, driving may begin with any press once Init has run.
		if (!this.canControl)
		{
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			// The tutorial is hidden on every press, not only the first.
			this.tutorial.SetActive(false);
			// Cancelling braking lets the acceleration on the same press take effect right away.
			if (this.onDeAccelerate)
			{
				base.StopCoroutine(this.deacelerate);
				this.onDeAccelerate = false;
			}
			this.StopLightController(false);
		}
		if (Input.GetMouseButton(0))
		{
			this.Acceleration();
		}
		// A press and release in the same frame both accelerate once and then start braking.
		if (Input.GetMouseButtonUp(0))
		{
			this.DeAccelerate();
			this.StopLightController(true);
		}
	}

	[Token(Token = "0x6000453")]
	[Address(RVA = "0x5AB7F4", Offset = "0x5AB7F4", VA = "0x5AB7F4")]
	private void Acceleration()
	{
		// One step per rendered frame, capped at maxSpeed; for example, step 1 and cap 15 reach
		// the cap after 15 held frames.
		this.moveSpeed = Mathf.Min(this.moveSpeed + this.accelerationValue, this.maxSpeed);
	}

	[Token(Token = "0x6000454")]
	[Address(RVA = "0x5AB814", Offset = "0x5AB814", VA = "0x5AB814")]
	public void DeAccelerate()
	{
		// Only the newest coroutine's handle is kept.
		this.deacelerate = base.StartCoroutine(this.DeAccelerationCoroutine());
	}

	[Token(Token = "0x6000455")]
	[Address(RVA = "0x5AB848", Offset = "0x5AB848", VA = "0x5AB848")]
	private IEnumerator DeAccelerationCoroutine()
	{
		this.onDeAccelerate = true;
		while (this.moveSpeed > 0f)
		{
			// Max keeps speed from going below zero; for example, speed 0.5 with step 2 goes
			// straight to 0 and the loop ends.
			this.moveSpeed = Mathf.Max(this.moveSpeed - this.accelerationValue, 0f);
			yield return new WaitForFixedUpdate();
		}
		this.onDeAccelerate = false;
	}

	[Token(Token = "0x6000456")]
	[Address(RVA = "0x5AB8CC", Offset = "0x5AB8CC", VA = "0x5AB8CC")]
	private void OnCollisionEnter(Collision collision)
	{
		// Hits before Init or after the van has stopped, and hits with objects lacking
		// VanEnemyCar, are ignored.
		if (!this.canControl || collision.gameObject.GetComponent<VanEnemyCar>() == null)
		{
			return;
		}
		this.crashed = true;
		this.canControl = false;
		Rigidbody rb = base.GetComponent<Rigidbody>();
		rb.isKinematic = false;
		// An impulse along the line from the other object's pivot to the van, with crashPower as
		// its size because the direction is normalized.
		rb.AddForce((base.transform.position - collision.transform.position).normalized * this.crashPower, ForceMode.Impulse);
		this.StopLightController(true);
		// The end-game failure runs before the level is reported failed.
		this.endGame.Fail();
		LevelManager.Instance.LevelFailed();
	}

	[Token(Token = "0x6000457")]
	[Address(RVA = "0x5AB758", Offset = "0x5AB758", VA = "0x5AB758")]
	private void StopLightController(bool isOpen)
	{
		this.stopLightLeft.enabled = isOpen;
		this.stopLightRight.enabled = isOpen;
	}

	[Token(Token = "0x4000302")]
	[FieldOffset(Offset = "0xC")]
	[SerializeField]
	private float accelerationValue;

	[Token(Token = "0x4000303")]
	[FieldOffset(Offset = "0x10")]
	[SerializeField]
	private float maxSpeed;

	[Token(Token = "0x4000304")]
	[FieldOffset(Offset = "0x14")]
	[SerializeField]
	private float crashPower;

	[Token(Token = "0x4000305")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private Camera cam;

	[Token(Token = "0x4000306")]
	[FieldOffset(Offset = "0x1C")]
	[SerializeField]
	private PathCreator pathCreator;

	[Token(Token = "0x4000307")]
	[FieldOffset(Offset = "0x20")]
	[SerializeField]
	private Light stopLightLeft;

	[Token(Token = "0x4000308")]
	[FieldOffset(Offset = "0x24")]
	[SerializeField]
	private Light stopLightRight;

	[Token(Token = "0x4000309")]
	[FieldOffset(Offset = "0x28")]
	[SerializeField]
	private VanEndGame endGame;

	[Token(Token = "0x400030A")]
	[FieldOffset(Offset = "0x2C")]
	[SerializeField]
	private GameObject tutorial;

	/// <summary>
	/// Handle of the latest braking coroutine.
	/// </summary>
	[Token(Token = "0x400030B")]
	[FieldOffset(Offset = "0x30")]
	private Coroutine deacelerate;

	/// <summary>
	/// Public so other code can read progress; Init zeroes it.
	/// </summary>
	[Token(Token = "0x400030C")]
	[FieldOffset(Offset = "0x34")]
	public float dstTravelled;

	[Token(Token = "0x400030D")]
	[FieldOffset(Offset = "0x38")]
	public float moveSpeed;

	[Token(Token = "0x400030E")]
	[FieldOffset(Offset = "0x3C")]
	private bool onDeAccelerate;

	[Token(Token = "0x400030F")]
	[FieldOffset(Offset = "0x3D")]
	public bool canControl;

	[Token(Token = "0x4000310")]
	[FieldOffset(Offset = "0x3E")]
	public bool crashed;

	[Token(Token = "0x4000311")]
	[FieldOffset(Offset = "0x3F")]
	private bool gameFinished;

	[Token(Token = "0x4000312")]
	[FieldOffset(Offset = "0x40")]
	public Vector3 pos;

	[Token(Token = "0x4000313")]
	[FieldOffset(Offset = "0x4C")]
	public Quaternion rot;
}
