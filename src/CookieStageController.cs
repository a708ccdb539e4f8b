/*
 * Starts or refreshes the stage by calling each listed item's LevelItem, then the level UI and the
 * cookie level controller through GameManager. On refresh, the UI still gets OnLevelInit. OpenBox
 * sets the box animator's BoxCount to 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class CookieStageController : MonoBehaviour, LevelItem
{
	[SerializeField] private List<GameObject> levelItems;
	[SerializeField] private Animator boxC;
	[SerializeField] private CookieController cookieController;

	/*  
	 *  CookieStageController SETUP
	 */

	public void OnLevelInit()
	{
		foreach (var levelItem in levelItems)
		{
			// Unlike CookieLevelController, this loop uses the result directly, so every entry
			// here must carry a LevelItem component.
			LevelItem li = levelItem.GetComponent<LevelItem>();
			li.OnLevelInit();
		}
		GameManager.Instance.levelUIController.OnLevelInit();
		GameManager.Instance.cookieLevelController.OnLevelInit();
	}

	public void OnLevelRefresh()
	{
		foreach (var levelItem in levelItems)
			levelItem.GetComponent<LevelItem>().OnLevelRefresh();
		GameManager.Instance.levelUIController.OnLevelInit();
		GameManager.Instance.cookieLevelController.OnLevelRefresh();
	}

	/*
	 *  CookieStageController FUNCTION
	 */
	public void OpenBox()
	{
		boxC.SetInteger("BoxCount", 1);
	}
}
