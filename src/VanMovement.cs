using System.Collections;
using Il2CppDummyDll;
using PathCreation;
using UnityEngine;

/// <summary>
/// Drives the van of the plain driving level. It keeps its own speed, distance and control flags,
/// separate from VanGasMovement.
/// </summary>
[Token(Token = "0x200006C")]
public class VanMovement : MonoBehaviour
{
	[Token(Token = "0x6000450")]
	[Address(RVA = "0x5AB18C", Offset = "0x5AB18C", VA = "0x5AB18C")]
	public void Init()
	{
	}

	/// <summary>
	/// Unity calls FixedUpdate on the fixed physics timestep, not once per rendered frame, so
	/// anything here runs at a rate independent of frame rate.
	/// </summary>
	[Token(Token = "0x6000451")]
	[Address(RVA = "0x5AB44C", Offset = "0x5AB44C", VA = "0x5AB44C")]
	private void FixedUpdate()
	{
	}

	/// <summary>
	/// Update runs once per rendered frame. Per-frame input belongs here rather than in
	/// FixedUpdate, which can skip or repeat frames.
	/// </summary>
	[Token(Token = "0x6000452")]
	[Address(RVA = "0x5AB5E0", Offset = "0x5AB5E0", VA = "0x5AB5E0")]
	private void Update()
	{
	}

	[Token(Token = "0x6000453")]
	[Address(RVA = "0x5AB7F4", Offset = "0x5AB7F4", VA = "0x5AB7F4")]
	private void Acceleration()
	{
	}

	[Token(Token = "0x6000454")]
	[Address(RVA = "0x5AB814", Offset = "0x5AB814", VA = "0x5AB814")]
	public void DeAccelerate()
	{
	}

	/// <summary>
	/// As an iterator, this method runs nothing until it is passed to StartCoroutine. Calling it
	/// directly only builds the enumerator.
	/// </summary>
	[Token(Token = "0x6000455")]
	[Address(RVA = "0x5AB848", Offset = "0x5AB848", VA = "0x5AB848")]
	private IEnumerator DeAccelerationCoroutine()
	{
		return null;
	}

	/// <summary>
	/// Unity raises this only when at least one of the two colliders has a non-kinematic Rigidbody.
	/// </summary>
	[Token(Token = "0x6000456")]
	[Address(RVA = "0x5AB8CC", Offset = "0x5AB8CC", VA = "0x5AB8CC")]
	private void OnCollisionEnter(Collision collision)
	{
	}

	[Token(Token = "0x6000457")]
	[Address(RVA = "0x5AB758", Offset = "0x5AB758", VA = "0x5AB758")]
	private void StopLightController(bool isOpen)
	{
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
	/// Keeps the handle from StartCoroutine, which StopCoroutine needs to cancel this particular
	/// run.
	/// </summary>
	[Token(Token = "0x400030B")]
	[FieldOffset(Offset = "0x30")]
	private Coroutine deacelerate;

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

	/// <summary>
	/// The public pos and rot can be written from outside, so other code may read or overwrite them
	/// at any time.
	/// </summary>
	[Token(Token = "0x4000312")]
	[FieldOffset(Offset = "0x40")]
	public Vector3 pos;

	[Token(Token = "0x4000313")]
	[FieldOffset(Offset = "0x4C")]
	public Quaternion rot;
}
