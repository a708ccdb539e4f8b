using UnityEngine;

/// <summary>
/// Implements LevelItem, so the level system drives it through OnLevelInit, OnLevelRefresh,
/// LevelSuccess and LevelFail.
/// </summary>
public class RedLightLevelController : MonoBehaviour, LevelItem
{
	public void Refresh()
	{
	}
	public void LevelSuccess()
	{
	}
	public void LevelFail()
	{
	}
	public void OnLevelInit()
	{
	}
	public void OnLevelRefresh()
	{
	}
	/// <summary>
	/// Public so other components can read the outcome after the level ends.
	/// </summary>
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
	/// <summary>
	/// The UI root is held as a plain GameObject, so it can be shown or hidden as a whole.
	/// </summary>
	[SerializeField]
	private GameObject ui;
}
