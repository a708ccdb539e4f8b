using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The target character, light and bot controllers are assigned here so one input handler can reach
/// all of them.
/// </summary>
public class RedLightInputManager : MonoBehaviour
{
	public void Init()
	{
	}
	private void Update()
	{
	}
	public void Refresh()
	{
	}
	public RedLightMainCharController mainCharCont;
	[SerializeField]
	private RLGNLightController lightController;
	[SerializeField]
	private RedLightGreenLigthBotController botController;
	[SerializeField]
	private GameObject info;
	/// <summary>
	/// Tracks whether the pointer is held between frames.
	/// </summary>
	private bool mouseDown;
	public bool startGame;
	public bool firstClick;
	public List<RedLightGreenLigthBotController.BotData> sortMove = new List<RedLightGreenLigthBotController.BotData>();
	public Transform SuccessTr;
	public Vector3 Distance;
	public Transform Doll;
	public void CanClick(bool canClick)
	{
	}
}
