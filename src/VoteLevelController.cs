/*
 * Passes level init and refresh on to each object in levelItems that has a LevelItem component, in
 * list order; objects without one are skipped.
 */
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000074")]
public class VoteLevelController : MonoBehaviour, LevelItem
{
	[Token(Token = "0x6000489")]
	[Address(RVA = "0x5AE228", Offset = "0x5AE228", VA = "0x5AE228", Slot = "4")]
	public void OnLevelInit()
	{
		foreach (GameObject o in this.levelItems)
		{
			// TryGetComponent returns one LevelItem per object, so a second LevelItem on the same
			// object is not called.
			if (o.TryGetComponent(out LevelItem item))
				item.OnLevelInit();
		}
	}

	[Token(Token = "0x600048A")]
	[Address(RVA = "0x5AE3A4", Offset = "0x5AE3A4", VA = "0x5AE3A4", Slot = "5")]
	public void OnLevelRefresh()
	{
		foreach (GameObject o in this.levelItems)
		{
			if (o.TryGetComponent(out LevelItem item))
				item.OnLevelRefresh();
		}
	}

	[Token(Token = "0x400035D")]
	[FieldOffset(Offset = "0xC")]
	[SerializeField]
	private List<GameObject> levelItems;
}
