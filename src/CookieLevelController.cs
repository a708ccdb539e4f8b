/*
 * Initialises or refreshes each entry that carries a LevelItem, then moves the camera to a fixed
 * overview point one second later. SelectionCookie aims the camera at an entry chosen by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class CookieLevelController : MonoBehaviour, LevelItem
{
	[SerializeField] private List<GameObject> levelItems;
	[SerializeField] private CookieCamController camController;

	/* 
	*  CookieLevelController SETUP
	*/
	public void OnLevelInit()
	{
		// Entries without a LevelItem component are only camera targets for the selection.
		foreach (var levelItem in levelItems)
		{
			if (levelItem.TryGetComponent(out LevelItem li))
				li.OnLevelInit();
		}

		SimpleTimer.instance.CreateTimer(1, () => camController.CamDest(new Vector3(0, 0.31f, 13.5f), 0.3f));
	}

	/*
	 * CookieLevelController FUNCTIONS 
	 */
	public void SelectionCookie(int selectionN)
	{
		// selectionN comes from CookieSelector. An index outside levelItems makes the List indexer
		// throw.
		camController.CamDest(levelItems[selectionN].transform.position, 0.3f);
	}

	public void OnLevelRefresh()
	{
		foreach (var levelItem in levelItems)
		{
			if (levelItem.TryGetComponent(out LevelItem li))
				li.OnLevelRefresh();
		}
		SimpleTimer.instance.CreateTimer(1, () => camController.CamDest(new Vector3(0, 0.31f, 13.5f), 0.3f));
	}
}
