/*
 * Forwards level init and refresh to the mover first, then the timer. On refresh, the timer's
 * green sets isMove after the mover has cleared it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShooterLevelController : MonoBehaviour, LevelItem
{
	public void OnLevelInit()
	{
		charMover.Init();
		shooterController.Init();
	}
	public void LevelSuccess()
	{
		LevelManager.Instance.LevelSuccess();
	}
	public void OnLevelRefresh()
	{
		charMover.Refresh();
		shooterController.Refresh();
	}
	[SerializeField]
	private ShooterCharMover charMover;
	[SerializeField]
	private ShooterController shooterController;
}
