/*
 * Runs the gas-filling stage that comes before the van drives. After Init and a delay, holding the
 * primary mouse button fills two UI bars and plays the gas particles, and letting go stops them.
 * The first press hides the gas tutorial and plays the close-up camera animation. When the upper
 * bar is full, GasStageFinished locks input, plays the return camera animation and, after
 * cameraReturnTime, shows the drive tutorial. Its three flags are public so a resetter can clear
 * them, and VanGasMovement reads gasFinished to know when driving may start.
 */
using System.Collections;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

[Token(Token = "0x200006E")]
public class VanGasController : MonoBehaviour
{
	[Token(Token = "0x6000460")]
	[Address(RVA = "0x5A9ABC", Offset = "0x5A9ABC", VA = "0x5A9ABC")]
	public void Init()
	{
		// canClick stays false until this coroutine ends, so clicks made during the camera intro
		// are ignored.
		base.StartCoroutine(this.WaitForCamera());
	}

	[Token(Token = "0x6000461")]
	[Address(RVA = "0x5A9AE0", Offset = "0x5A9AE0", VA = "0x5A9AE0")]
	public IEnumerator WaitForCamera()
	{
		// For example, with waitForCameraTime 1.5, Update starts reacting to the mouse 1.5 seconds
		// after Init.
		yield return new WaitForSeconds(this.waitForCameraTime);
		this.canClick = true;
	}

	[Token(Token = "0x6000462")]
	[Address(RVA = "0x5A9B64", Offset = "0x5A9B64", VA = "0x5A9B64")]
	public void PlayCameraClose()
	{
		this.camAnimator.Play("CameraClose");
	}

	[Token(Token = "0x6000463")]
	[Address(RVA = "0x5A9BD0", Offset = "0x5A9BD0", VA = "0x5A9BD0")]
	public void PlayCameraReturn()
	{
		this.camAnimator.Play("CameraReturn");
	}

	/// <summary>
	/// Update is private, so only Unity's per-frame call runs its logic, once a frame.
	/// </summary>
	[Token(Token = "0x6000464")]
	[Address(RVA = "0x5A9C3C", Offset = "0x5A9C3C", VA = "0x5A9C3C")]
	private void Update()
	{
		// Once the stage is done, gasFinished keeps this method idle until something outside
		// clears it.
		if (!this.canClick || this.gasFinished)
		{
			return;
		}
		// GetMouseButtonDown is true only in the frame of a press, and firstClick limits this
		// branch to one run per stage.
		if (Input.GetMouseButtonDown(0) && !this.firstClick)
		{
			this.firstClick = true;
			this.gasTutorial.SetActive(false);
			this.PlayCameraClose();
		}
		if (Input.GetMouseButton(0))
		{
			// The fill grows by frame time, so with fillSpeed 0.5 about two seconds of holding
			// take a bar from 0 to 1. Unity clamps fillAmount to 0..1.
			this.barUpper.fillAmount += this.fillSpeed * Time.deltaTime;
			this.barUnder.fillAmount += this.fillSpeed * Time.deltaTime;
			foreach (ParticleSystem particle in this.gas)
			{
				particle.Play();
			}
			// Only the upper bar ends the stage; the under bar fills in step but is never checked.
			if (this.barUpper.fillAmount >= 1f)
			{
				this.GasStageFinished();
			}
		}
		else
		{
			foreach (ParticleSystem particle in this.gas)
			{
				particle.Stop();
			}
		}
	}

	[Token(Token = "0x6000465")]
	[Address(RVA = "0x5A9F2C", Offset = "0x5A9F2C", VA = "0x5A9F2C")]
	private void GasStageFinished()
	{
		// Setting gasFinished first makes Update return at once from the next frame on, so this
		// method runs once per stage.
		this.gasFinished = true;
		this.canClick = false;
		foreach (ParticleSystem particle in this.gas)
		{
			particle.Stop();
		}
		this.PlayCameraReturn();
		base.StartCoroutine(this.DriveStage());
	}

	[Token(Token = "0x6000466")]
	[Address(RVA = "0x5AA10C", Offset = "0x5AA10C", VA = "0x5AA10C")]
	private IEnumerator DriveStage()
	{
		// This delay is meant to cover the return camera animation, so the drive tutorial appears
		// after the camera has settled.
		yield return new WaitForSeconds(this.cameraReturnTime);
		this.driveTutorial.SetActive(true);
	}

	/// <summary>
	/// Must contain states named CameraClose and CameraReturn, which Animator.Play looks up by
	/// name.
	/// </summary>
	[Token(Token = "0x4000320")]
	[FieldOffset(Offset = "0x1C")]
	[SerializeField]
	private Animator camAnimator;

	[Token(Token = "0x4000321")]
	[FieldOffset(Offset = "0x20")]
	[SerializeField]
	private GameObject gasTutorial;

	[Token(Token = "0x4000322")]
	[FieldOffset(Offset = "0x24")]
	[SerializeField]
	private GameObject driveTutorial;

	[Token(Token = "0x4000323")]
	[FieldOffset(Offset = "0x28")]
	[SerializeField]
	private float cameraReturnTime;

	[Token(Token = "0x4000324")]
	[FieldOffset(Offset = "0x2C")]
	[SerializeField]
	private float waitForCameraTime;

	[Token(Token = "0x4000325")]
	[FieldOffset(Offset = "0x30")]
	public bool gasFinished;

	[Token(Token = "0x4000326")]
	[FieldOffset(Offset = "0x31")]
	public bool firstClick;

	[Token(Token = "0x4000327")]
	[FieldOffset(Offset = "0x32")]
	public bool canClick;

	[Token(Token = "0x400031C")]
	[FieldOffset(Offset = "0xC")]
	[SerializeField]
	private Image barUpper;

	[Token(Token = "0x400031D")]
	[FieldOffset(Offset = "0x10")]
	[SerializeField]
	private Image barUnder;

	/// <summary>
	/// Every system in this list is played while the button is held and stopped otherwise; an empty
	/// list simply shows no gas.
	/// </summary>
	[Token(Token = "0x400031E")]
	[FieldOffset(Offset = "0x14")]
	[SerializeField]
	private List<ParticleSystem> gas;

	/// <summary>
	/// Fill per second, added to both bars.
	/// </summary>
	[Token(Token = "0x400031F")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private float fillSpeed;
}
