using UnityEngine;

/// <summary>
/// Sits on a level's prefab and is what LevelManager calls when that level is shown, reset or failed.
/// It drives the root's own LevelItem only: aggregators pass the calls on to their children.
/// </summary>
public class LevelSystem : MonoBehaviour
{
	public void OnLevelStart()
	{
		LevelItem levelItem;
		if (base.TryGetComponent<LevelItem>(out levelItem))
		{
			levelItem.OnLevelInit();
		}
	}

	/// <summary>
	/// LevelManager resets hidden levels too; only a shown level is refreshed.
	/// </summary>
	public void OnReset()
	{
		LevelItem levelItem;
		if (base.gameObject.activeInHierarchy && base.TryGetComponent<LevelItem>(out levelItem))
		{
			levelItem.OnLevelRefresh();
		}
	}

	public void failed()
	{
		GameManager.Instance.LevelFailUI();
	}

	public GameObject startPos;
}
