using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Implements LevelItem; holds the bot mover and the light timer so level events can reach both.
/// </summary>
public class ShooterLevelController : MonoBehaviour, LevelItem
{
	public void OnLevelInit()
	{
	}
	public void LevelSuccess()
	{
	}
	public void OnLevelRefresh()
	{
	}
	[SerializeField]
	private ShooterCharMover charMover;
	[SerializeField]
	private ShooterController shooterController;
}
