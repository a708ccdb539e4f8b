/*
 * Resets the plain van level. The first OnLevelInit records the local position, rotation and scale
 * of the minivan, the camera and each car in allcars. Each init then restores them, resets the
 * cars and turn trigger, and briefly deactivates the turn and end-game objects. It also whitens
 * the light, shows the tutorial and calls VanMovement.Init. OnLevelRefresh does the same by
 * calling OnLevelInit. GameObjectTransforms is the serializable pose record used for every object.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200006D")]
public class VanResetter : MonoBehaviour, LevelItem
{
	[Token(Token = "0x6000459")]
	[Address(RVA = "0x5ABC20", Offset = "0x5ABC20", VA = "0x5ABC20")]
	private void GetAllStartData()
	{
		// minivan.obj and cam.obj must be assigned, because SetTransform reads them without a null
		// check.
		this.minivan.SetTransform();
		this.cam.SetTransform();
		foreach (GameObject car in this.allcars)
		{
			VanResetter.GameObjectTransforms carTransforms = new VanResetter.GameObjectTransforms
			{
				obj = car
			};
			carTransforms.SetTransform();
			// allcarsTransform growing from empty is what later inits test. With an empty allcars
			// list it stays at zero, so this capture reruns on every init and re-records the
			// minivan and camera from their current poses.
			this.allcarsTransform.Add(carTransforms);
		}
	}

	[Token(Token = "0x600045A")]
	[Address(RVA = "0x5ABE70", Offset = "0x5ABE70", VA = "0x5ABE70")]
	private void ResetAllData()
	{
		// SetObjectTransforms skips records whose obj is null.
		this.SetObjectTransforms(this.minivan);
		this.SetObjectTransforms(this.cam);
		foreach (VanResetter.GameObjectTransforms carTransforms in this.allcarsTransform)
		{
			this.SetObjectTransforms(carTransforms);
			// Each car must carry a VanEnemyCar component, or this call throws.
			carTransforms.obj.GetComponent<VanEnemyCar>().ResetCar();
		}
		this.turn.GetComponent<Collider>().enabled = true;
		// Deactivating a GameObject stops coroutines on its MonoBehaviours, and reactivating it
		// runs their OnDisable and OnEnable.
		this.GameObjectDisableAndEnable(this.turn);
		this.GameObjectDisableAndEnable(this.vanEndGame.gameObject);
		// Set after the toggle, so the light starts each attempt white.
		this.vanEndGame.gameLight.color = Color.white;
		this.tutorial.SetActive(true);
		// Called last: after the restores, Init moves the van to the path start anyway and gives
		// control.
		this.vanMovement.Init();
	}

	[Token(Token = "0x600045B")]
	[Address(RVA = "0x5AC5F0", Offset = "0x5AC5F0", VA = "0x5AC5F0")]
	private void SetObjectTransforms(VanResetter.GameObjectTransforms myObj)
	{
		if (myObj.obj == null)
		{
			return;
		}
		myObj.obj.transform.localPosition = myObj.GetPos();
		myObj.obj.transform.localRotation = myObj.GetRot();
		// Scale is restored too, unlike the gas level's resetter.
		myObj.obj.transform.localScale = myObj.GetScale();
	}

	[Token(Token = "0x600045C")]
	[Address(RVA = "0x5AC710", Offset = "0x5AC710", VA = "0x5AC710")]
	private void GameObjectDisableAndEnable(GameObject obj)
	{
		// Both calls run in the same frame, so the object is never seen inactive on screen.
		obj.SetActive(false);
		obj.SetActive(true);
	}

	[Token(Token = "0x600045D")]
	[Address(RVA = "0x5AC764", Offset = "0x5AC764", VA = "0x5AC764", Slot = "4")]
	public void OnLevelInit()
	{
		// The start poses are saved on the first init only, so later inits restore the first layout.
		if (this.allcarsTransform.Count == 0)
		{
			this.GetAllStartData();
		}
		this.ResetAllData();
	}

	[Token(Token = "0x600045E")]
	[Address(RVA = "0x5AC7F8", Offset = "0x5AC7F8", VA = "0x5AC7F8", Slot = "5")]
	public void OnLevelRefresh()
	{
		// Refresh and init behave the same, so the start poses are not recaptured here either.
		this.OnLevelInit();
	}

	[Token(Token = "0x4000314")]
	[FieldOffset(Offset = "0xC")]
	public VanResetter.GameObjectTransforms minivan;

	[Token(Token = "0x4000315")]
	[FieldOffset(Offset = "0x10")]
	public VanResetter.GameObjectTransforms cam;

	[Token(Token = "0x4000316")]
	[FieldOffset(Offset = "0x14")]
	public GameObject turn;

	[Token(Token = "0x4000317")]
	[FieldOffset(Offset = "0x18")]
	public GameObject tutorial;

	[Token(Token = "0x4000318")]
	[FieldOffset(Offset = "0x1C")]
	public List<GameObject> allcars;

	/// <summary>
	/// Filled at runtime; if entries are set in the Inspector, Count is not zero and the first
	/// capture is skipped.
	/// </summary>
	[Token(Token = "0x4000319")]
	[FieldOffset(Offset = "0x20")]
	public List<VanResetter.GameObjectTransforms> allcarsTransform;

	[Token(Token = "0x400031A")]
	[FieldOffset(Offset = "0x24")]
	public VanMovement vanMovement;

	[Token(Token = "0x400031B")]
	[FieldOffset(Offset = "0x28")]
	public VanEndGame vanEndGame;

	[Token(Token = "0x2000120")]
	[Serializable]
	public class GameObjectTransforms
	{
		[Token(Token = "0x6000A07")]
		[Address(RVA = "0xC4C688", Offset = "0xC4C688", VA = "0xC4C688")]
		public void SetTransform()
		{
			// Captures local values, relative to the parent, which matches the local setters in
			// SetObjectTransforms.
			this.pos = this.obj.transform.localPosition;
			this.rot = this.obj.transform.localRotation;
			this.scale = this.obj.transform.localScale;
		}

		[Token(Token = "0x6000A08")]
		[Address(RVA = "0xC4C780", Offset = "0xC4C780", VA = "0xC4C780")]
		public Vector3 GetPos()
		{
			return this.pos;
		}

		[Token(Token = "0x6000A09")]
		[Address(RVA = "0xC4C794", Offset = "0xC4C794", VA = "0xC4C794")]
		public Quaternion GetRot()
		{
			return this.rot;
		}

		[Token(Token = "0x6000A0A")]
		[Address(RVA = "0xC4C7A4", Offset = "0xC4C7A4", VA = "0xC4C7A4")]
		public Vector3 GetScale()
		{
			return this.scale;
		}

		[Token(Token = "0x40006BE")]
		[FieldOffset(Offset = "0x8")]
		public GameObject obj;

		[Token(Token = "0x40006BF")]
		[FieldOffset(Offset = "0xC")]
		[HideInInspector]
		public Vector3 pos;

		[Token(Token = "0x40006C0")]
		[FieldOffset(Offset = "0x18")]
		[HideInInspector]
		public Quaternion rot;

		[Token(Token = "0x40006C1")]
		[FieldOffset(Offset = "0x28")]
		[HideInInspector]
		public Vector3 scale;
	}
}
