/*
 * Turns the left mouse button into the player's moves. The first press hides the info panel and
 * starts the light cycle. While the button is held, the character either moves or dies if the
 * light is red.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class RedLightInputManager : MonoBehaviour
{
	public void Init()
	{
		mouseDown = false;
		startGame = false;
		info.SetActive(true);
	}
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			mouseDown = true;
			if (startGame == false)
			{
				startGame = true;
				info.SetActive(false);
				lightController.StartCycle();
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			mouseDown = false;
			mainCharCont.Stopping();
		}
		// This is checked every frame while the button is held. The red check comes first, so
		// holding through a red kills the character even when clicking is disabled.
		if (mouseDown && lightController.redLightCheck)
			mainCharCont.Death();
		else if (mouseDown && clickable)
			mainCharCont.Move(1f);
	}
	public void Refresh()
	{
		Init();
	}
	public RedLightMainCharController mainCharCont;
	[SerializeField]
	private RLGNLightController lightController;
	[SerializeField]
	private RedLightGreenLigthBotController botController;
	[SerializeField]
	private GameObject info;
	private bool mouseDown;
	public bool startGame;
	public bool firstClick;
	public List<RedLightGreenLigthBotController.BotData> sortMove = new List<RedLightGreenLigthBotController.BotData>();
	public Transform SuccessTr;
	public Vector3 Distance;
	public Transform Doll;
	private bool clickable;
	public void CanClick(bool canClick)
	{
		clickable = canClick;
		botController.isMove = canClick;
	}
}
