/*
 * Puts the gas level back to its starting state. The first OnLevelInit records the minivan's local
 * pose and each listed car's pose. Every init and refresh then restores those poses, stills the
 * van, empties the bars and clears the flags of VanGasMovement and VanGasController. It also stops
 * the controller's and end game's coroutines, resets the light, camera animator, tutorials, cars
 * and turn trigger, and ends by calling both Init methods.
 */
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

[Token(Token = "0x2000071")]
public class VanGasResetter : MonoBehaviour, LevelItem
{
	[Token(Token = "0x6000474")]
	[Address(RVA = "0x5AABF8", Offset = "0x5AABF8", VA = "0x5AABF8", Slot = "4")]
	public void OnLevelInit()
	{
		// The pose is saved on the first init only; until then minivanRot is all zero.
		if (this.minivanRot.Equals(default(Quaternion)))
		{
			this.minivanPos = this.minivan.transform.localPosition;
			this.minivanRot = this.minivan.transform.localRotation;
			// Each entry's obj has to be assigned in the Inspector, because SetTransform reads its
			// current local pose.
			foreach (VanResetter.GameObjectTransforms car in this.cars)
			{
				car.SetTransform();
			}
		}
		this.OnLevelRefresh();
	}

	[Token(Token = "0x6000475")]
	[Address(RVA = "0x5AADC8", Offset = "0x5AADC8", VA = "0x5AADC8", Slot = "5")]
	public void OnLevelRefresh()
	{
		this.minivan.transform.localPosition = this.minivanPos;
		this.minivan.transform.localRotation = this.minivanRot;
		Rigidbody rb = this.minivan.GetComponent<Rigidbody>();
		// A crash leaves the body dynamic. Making it kinematic again and clearing velocity lets
		// FixedUpdate place the van on the path with no leftover motion.
		rb.isKinematic = true;
		rb.velocity = Vector3.zero;
		this.upperBar.fillAmount = 0f;
		this.underBar.fillAmount = 0f;
		// VanGasMovement.Init does not touch these, so they are cleared here.
		this.movement.dstTravelled = 0f;
		this.movement.moveSpeed = 0f;
		this.movement.crashed = false;
		this.movement.gameFinished = false;
		this.movement.firstClick = false;
		this.controller.gasFinished = false;
		this.controller.firstClick = false;
		this.controller.canClick = false;
		// Stopping WaitForCamera and DriveStage keeps a pending DriveStage from showing the drive
		// tutorial after the reset. Stopping LightChanger keeps it from overwriting the white set
		// below.
		this.controller.StopAllCoroutines();
		this.endGame.StopAllCoroutines();
		this.endGame.gameLight.color = Color.white;
		// Rebind puts the camera animator back in its default state, undoing any close, return or
		// success animation.
		this.cam.GetComponent<Animator>().Rebind();
		this.tutorial.SetActive(false);
		this.gasTutorial.SetActive(true);
		// The crossing traffic and its trigger come back as level 9's VanResetter puts them back.
		foreach (VanResetter.GameObjectTransforms car in this.cars)
		{
			car.obj.transform.localPosition = car.GetPos();
			car.obj.transform.localRotation = car.GetRot();
			// Each car must carry a VanEnemyCar component, or this call throws.
			car.obj.GetComponent<VanEnemyCar>().ResetCar();
		}
		this.turn.GetComponent<Collider>().enabled = true;
		// The controller's Init starts its camera wait with canClick already cleared. The
		// movement's Init gives control, but its Update stays idle until gasFinished is set again.
		this.controller.Init();
		this.movement.Init();
	}

	[Token(Token = "0x4000340")]
	[FieldOffset(Offset = "0xC")]
	[SerializeField]
	private GameObject minivan;

	[Token(Token = "0x4000341")]
	[FieldOffset(Offset = "0x10")]
	[SerializeField]
	private GameObject tutorial;

	[Token(Token = "0x4000342")]
	[FieldOffset(Offset = "0x14")]
	[SerializeField]
	private GameObject gasTutorial;

	[Token(Token = "0x4000343")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private Image upperBar;

	[Token(Token = "0x4000344")]
	[FieldOffset(Offset = "0x1C")]
	[SerializeField]
	private Image underBar;

	[Token(Token = "0x4000345")]
	[FieldOffset(Offset = "0x20")]
	[SerializeField]
	private VanGasMovement movement;

	[Token(Token = "0x4000346")]
	[FieldOffset(Offset = "0x24")]
	[SerializeField]
	private VanGasController controller;

	[Token(Token = "0x4000347")]
	[FieldOffset(Offset = "0x28")]
	[SerializeField]
	private VanGasEndGame endGame;

	[Token(Token = "0x4000348")]
	[FieldOffset(Offset = "0x2C")]
	[SerializeField]
	private Camera cam;

	/// <summary>
	/// Local pose of the minivan, captured on the first OnLevelInit and restored on every refresh.
	/// </summary>
	[Token(Token = "0x4000349")]
	[FieldOffset(Offset = "0x30")]
	private Vector3 minivanPos;

	[Token(Token = "0x400034A")]
	[FieldOffset(Offset = "0x3C")]
	private Quaternion minivanRot;

	[SerializeField]
	private GameObject turn;

	[SerializeField]
	private List<VanResetter.GameObjectTransforms> cars;
}
