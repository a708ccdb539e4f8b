using UnityEngine;

/// <summary>
/// Sits on a level's prefab and is what LevelManager calls when that level is shown, reset or failed.
/// It drives the root's own LevelItem only: aggregators pass the calls on to their children.
/// </summary>
public class LevelSystem : MonoBehaviour
{
	public void OnLevelStart()
	{
		this.started = true;
		LevelItem levelItem;
		if (base.TryGetComponent<LevelItem>(out levelItem))
		{
			levelItem.OnLevelInit();
		}
	}

	/// <summary>
	/// LevelManager resets hidden levels too, and a level before its start; only a shown level that
	/// has started is refreshed, so a level never refreshes what it has not yet set up.
	/// </summary>
	public void OnReset()
	{
		LevelItem levelItem;
		if (this.started && base.gameObject.activeInHierarchy && base.TryGetComponent<LevelItem>(out levelItem))
		{
			levelItem.OnLevelRefresh();
		}
	}

	public void failed()
	{
		GameManager.Instance.LevelFailUI();
	}

	public GameObject startPos;

	private bool started;
}
