/*
 * Adjusts chosen transforms to the screen's shape. Init classifies the screen with GetDevice, then
 * for every Item applies the offsets of each Cihaz entry whose device matches. Offsets are added
 * to the current scale and position, so calling Init twice applies them twice.
 */
using System;
using UnityEngine;

public class ResolutionManager : MonoBehaviour
{
	private void Awake()
	{
		ResolutionManager.instance = this;
	}

	public void Init()
	{
		ResolutionManager.Device device = this.GetDevice();
		for (int i = 0; i < this.items.Length; i++)
		{
			for (int j = 0; j < this.items[i].cihazs.Length; j++)
			{
				if (this.items[i].cihazs[j].device == device)
				{
					if (this.items[i].cihazs[j].setScale)
					{
						// Adds scaleMiktar to x and y alike and sets z to 1: a 1,1,1 scale with
						// 0.2 becomes 1.2,1.2,1.
						this.items[i].tra.localScale = new Vector3(this.items[i].tra.localScale.x + this.items[i].cihazs[j].scaleMiktar, this.items[i].tra.localScale.y + this.items[i].cihazs[j].scaleMiktar, 1f);
					}
					if (this.items[i].cihazs[j].setPosition)
					{
						// Shifts x and y by the entry's position and sets z to 0, so the entry's z
						// is not read.
						this.items[i].tra.localPosition = new Vector3(this.items[i].tra.localPosition.x + this.items[i].cihazs[j].position.x, this.items[i].tra.localPosition.y + this.items[i].cihazs[j].position.y, 0f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Picked from the screen's aspect ratio, long side over short side: under 1.5 an iPad (4:3),
	/// under 2 an iPhone 8 (16:9), else an iPhone X (19.5:9).
	/// </summary>
	public ResolutionManager.Device GetDevice()
	{
		float ratio = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
		if (ratio < 1.5f)
		{
			return ResolutionManager.Device.IPad;
		}
		return (ratio < 2f) ? ResolutionManager.Device.Iphone8 : ResolutionManager.Device.IphoneX;
	}

	public static ResolutionManager instance;

	public ResolutionManager.Item[] items;

	public enum Device
	{
		IPad,
		Iphone8,
		IphoneX
	}

	[Serializable]
	public class Cihaz
	{
		public ResolutionManager.Device device;

		public bool setScale;

		public float scaleMiktar;

		public Vector3 scaleVec;

		public bool setPosition;

		public Vector3 position;
	}

	[Serializable]
	public class Item
	{
		public Transform tra;

		public ResolutionManager.Cihaz[] cihazs;
	}
}
