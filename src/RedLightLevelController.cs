/*
 * Connects one red light, green light level to the level manager. Init and refresh fan out to
 * input, character, lights, bots and camera, and the character reports success or failure back
 * through it.
 */
using UnityEngine;

public class RedLightLevelController : MonoBehaviour, LevelItem
{
	public void Refresh()
	{
		InputManager.Refresh();
		mainCharController.Refresh();
		lightController.Refresh();
		botController.ResetChars();
		cameraFollower.Refresh();
		// This is cleared after every part is reset, since LevelSuccess sets it on a win.
		success = false;
	}
	public void LevelSuccess()
	{
		success = true;
		LevelManager.Instance.LevelSuccess();
	}
	public void LevelFail()
	{
		LevelManager.Instance.LevelFailed();
	}
	public void OnLevelInit()
	{
		InputManager.Init();
		mainCharController.Init();
		lightController.Init();
		botController.Init();
		cameraFollower.Init();
		ui.SetActive(true);
	}
	public void OnLevelRefresh()
	{
		Refresh();
	}
	public bool success;
	[SerializeField]
	private RedLightInputManager InputManager;
	[SerializeField]
	private RedLightMainCharController mainCharController;
	[SerializeField]
	private RLGNLightController lightController;
	[SerializeField]
	private RedLightGreenLigthBotController botController;
	[SerializeField]
	private RLGNCameraFollower cameraFollower;
	[SerializeField]
	private GameObject ui;
}
