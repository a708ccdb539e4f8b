/*
 * Moves the van along a PathCreator path once the gas stage has finished. Holding the button
 * raises moveSpeed toward maxSpeed. Letting go starts a coroutine that lowers speed each physics
 * step and turns the brake lights on. FixedUpdate turns speed into distance and places the van at
 * that point, and reaching the path length calls VanGasEndGame.Success. Touching an object with a
 * VanEnemyCar turns the body dynamic, pushes it away and reports failure. Init clears only braking
 * state; VanGasResetter zeroes distance, speed and flags before calling it.
 */
using System.Collections;
using Il2CppDummyDll;
using PathCreation;
using UnityEngine;

[Token(Token = "0x2000070")]
public class VanGasMovement : MonoBehaviour
{
	[Token(Token = "0x600046B")]
	[Address(RVA = "0x5AA300", Offset = "0x5AA300", VA = "0x5AA300")]
	public void Init()
	{
		// A deceleration left over from the last attempt would keep lowering speed after the
		// restart, so it is stopped before control returns.
		if (this.deacelerate != null)
		{
			base.StopCoroutine(this.deacelerate);
		}
		this.onDeAccelerate = false;
		this.StopLightController(false);
		this.canControl = true;
	}

	[Token(Token = "0x600046C")]
	[Address(RVA = "0x5AA3D8", Offset = "0x5AA3D8", VA = "0x5AA3D8")]
	private void FixedUpdate()
	{
		// After a crash or a finish the van is no longer placed on the path; after a crash the
		// Rigidbody moves it instead.
		if (!this.canControl || this.crashed || this.gameFinished)
		{
			return;
		}
		// For example, moveSpeed 10 with a fixed step of 0.02 adds 0.2 units of distance per
		// physics step.
		this.dstTravelled += this.moveSpeed * Time.fixedDeltaTime;
		// EndOfPathInstruction.Stop clamps the distance to the end, so a last step that overshoots
		// still places the van at the path's end point.
		this.pos = this.pathCreator.path.GetPointAtDistance(this.dstTravelled, EndOfPathInstruction.Stop);
		this.rot = this.pathCreator.path.GetRotationAtDistance(this.dstTravelled, EndOfPathInstruction.Stop);
		base.transform.position = this.pos;
		base.transform.rotation = this.rot;
		// Both flags are set before Success, so the win is reported once.
		if (this.dstTravelled >= this.pathCreator.path.length)
		{
			this.gameFinished = true;
			this.canControl = false;
			this.endGame.Success();
		}
	}

	[Token(Token = "0x600046D")]
	[Address(RVA = "0x5AA57C", Offset = "0x5AA57C", VA = "0x5AA57C")]
	private void Update()
	{
		// The van waits for the gas stage; driving starts with a new press after it.
		if (!this.controller.gasFinished || !this.canControl)
		{
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.firstClick = true;
			this.tutorial.SetActive(false);
			if (this.onDeAccelerate)
			{
				// Braking is cancelled on a new press so the coroutine does not undo the
				// acceleration that follows.
				base.StopCoroutine(this.deacelerate);
				this.onDeAccelerate = false;
			}
			this.StopLightController(false);
		}
		if (!this.firstClick)
		{
			return;
		}
		if (Input.GetMouseButton(0))
		{
			// Acceleration runs once per rendered frame while the button is held, so speed gain
			// depends on frame rate.
			this.Acceleration();
		}
		if (Input.GetMouseButtonUp(0))
		{
			this.DeAccelerate();
			this.StopLightController(true);
		}
	}

	[Token(Token = "0x600046E")]
	[Address(RVA = "0x5AA7EC", Offset = "0x5AA7EC", VA = "0x5AA7EC")]
	private void Acceleration()
	{
		// For example, with accelerationValue 0.5 and maxSpeed 20, 40 held frames take speed from
		// 0 to the cap, and later frames leave it at 20.
		this.moveSpeed = Mathf.Min(this.moveSpeed + this.accelerationValue, this.maxSpeed);
	}

	[Token(Token = "0x600046F")]
	[Address(RVA = "0x5AA80C", Offset = "0x5AA80C", VA = "0x5AA80C")]
	public void DeAccelerate()
	{
		// Each release starts a new coroutine and keeps only the latest handle in deacelerate.
		this.deacelerate = base.StartCoroutine(this.DeAccelerationCoroutine());
	}

	[Token(Token = "0x6000470")]
	[Address(RVA = "0x5AA840", Offset = "0x5AA840", VA = "0x5AA840")]
	private IEnumerator DeAccelerationCoroutine()
	{
		this.onDeAccelerate = true;
		// For example, speed 3 with step 1 drops to 2, 1 and 0 over three physics steps, and then
		// the loop ends.
		while (this.moveSpeed > 0f)
		{
			this.moveSpeed = Mathf.Max(this.moveSpeed - this.accelerationValue, 0f);
			yield return new WaitForFixedUpdate();
		}
		this.onDeAccelerate = false;
	}

	[Token(Token = "0x6000471")]
	[Address(RVA = "0x5AA8C4", Offset = "0x5AA8C4", VA = "0x5AA8C4")]
	private void OnCollisionEnter(Collision collision)
	{
		// Hits while control is off, or with anything lacking a VanEnemyCar component, are
		// ignored.
		if (!this.canControl || collision.gameObject.GetComponent<VanEnemyCar>() == null)
		{
			return;
		}
		this.crashed = true;
		this.canControl = false;
		Rigidbody rb = base.GetComponent<Rigidbody>();
		// Until now the van is placed by its transform while kinematic; making it dynamic lets the
		// impulse below and the physics engine move it.
		rb.isKinematic = false;
		// The push points from the other object's pivot to the van. Normalizing it makes
		// crashPower alone set the impulse size.
		rb.AddForce((base.transform.position - collision.transform.position).normalized * this.crashPower, ForceMode.Impulse);
		this.StopLightController(true);
		LevelManager.Instance.LevelFailed();
	}

	[Token(Token = "0x6000472")]
	[Address(RVA = "0x5AA750", Offset = "0x5AA750", VA = "0x5AA750")]
	private void StopLightController(bool isOpen)
	{
		// true turns both brake lights on and false turns them off.
		this.stopLightLeft.enabled = isOpen;
		this.stopLightRight.enabled = isOpen;
	}

	[Token(Token = "0x4000332")]
	[FieldOffset(Offset = "0x24")]
	[SerializeField]
	private Light stopLightLeft;

	[Token(Token = "0x4000333")]
	[FieldOffset(Offset = "0x28")]
	[SerializeField]
	private Light stopLightRight;

	[Token(Token = "0x4000334")]
	[FieldOffset(Offset = "0x2C")]
	[SerializeField]
	private VanGasEndGame endGame;

	[Token(Token = "0x4000335")]
	[FieldOffset(Offset = "0x30")]
	[SerializeField]
	private GameObject tutorial;

	/// <summary>
	/// Handle of the most recently started deceleration coroutine, used to stop it on a new press
	/// or on Init.
	/// </summary>
	[Token(Token = "0x4000336")]
	[FieldOffset(Offset = "0x34")]
	private Coroutine deacelerate;

	/// <summary>
	/// Public so VanGasResetter can zero it; Init does not reset it.
	/// </summary>
	[Token(Token = "0x4000337")]
	[FieldOffset(Offset = "0x38")]
	public float dstTravelled;

	[Token(Token = "0x4000338")]
	[FieldOffset(Offset = "0x3C")]
	public float moveSpeed;

	[Token(Token = "0x4000339")]
	[FieldOffset(Offset = "0x40")]
	private bool onDeAccelerate;

	[Token(Token = "0x400033A")]
	[FieldOffset(Offset = "0x41")]
	public bool canControl;

	[Token(Token = "0x400033B")]
	[FieldOffset(Offset = "0x42")]
	public bool crashed;

	[Token(Token = "0x400033C")]
	[FieldOffset(Offset = "0x43")]
	public bool gameFinished;

	[Token(Token = "0x400033D")]
	[FieldOffset(Offset = "0x44")]
	public bool firstClick;

	[Token(Token = "0x400033E")]
	[FieldOffset(Offset = "0x48")]
	public Vector3 pos;

	[Token(Token = "0x400033F")]
	[FieldOffset(Offset = "0x54")]
	public Quaternion rot;

	[Token(Token = "0x400032C")]
	[FieldOffset(Offset = "0xC")]
	[SerializeField]
	private float accelerationValue;

	[Token(Token = "0x400032D")]
	[FieldOffset(Offset = "0x10")]
	[SerializeField]
	private float maxSpeed;

	[Token(Token = "0x400032E")]
	[FieldOffset(Offset = "0x14")]
	[SerializeField]
	private float crashPower;

	/// <summary>
	/// Not used by any code in this class.
	/// </summary>
	[Token(Token = "0x400032F")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private Camera cam;

	[Token(Token = "0x4000330")]
	[FieldOffset(Offset = "0x1C")]
	[SerializeField]
	private PathCreator pathCreator;

	[Token(Token = "0x4000331")]
	[FieldOffset(Offset = "0x20")]
	[SerializeField]
	private VanGasController controller;
}
