/*
 * Runs the shooter level's light timer. Each green counts down from the redLight entry at count. A
 * red then stops the mover's bots and waits for the mover to set isMove again before the next
 * green.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShooterController : MonoBehaviour
{
	public void Init()
	{
		// Green lengths in seconds, one for each red light; the last red ends the level.
		redLight = new int[] { 5, 4, 3 };
		count = 0;
		GreenLight();
	}
	public void Refresh()
	{
		Init();
	}
	private void Update()
	{
		if (redLightCheck)
		{
			// The mover lets the bots run again once every flagged bot is down.
			if (charMover.isMove)
				GreenLight();
			return;
		}
		timerSecond -= Time.deltaTime;
		// The format "0" rounds, so 4.6 seconds left shows as 5.
		timerText.text = timerSecond.ToString("0");
		if (timerSecond <= 0)
			RedLight();
	}
	private void RedLight()
	{
		redLightCheck = true;
		timerText.text = "Red Light";
		motionDetected.SetActive(true);
		tatTopEliminate.SetActive(true);
		StopChars();
		count++;
	}
	private void GreenLight()
	{
		redLightCheck = false;
		motionDetected.SetActive(false);
		tatTopEliminate.SetActive(false);
		timerSecond = redLight[count];
		charMover.isMove = true;
	}
	private void StopChars()
	{
		// With three entries the reds pass 0, 1 and 2, and only the third is last. After it the
		// mover reports success instead of setting isMove, so no further green starts until a
		// refresh.
		charMover.StopChars(count, count == redLight.Length - 1);
	}
	[SerializeField]
	private ShooterLevelController levelController;
	[SerializeField]
	private ShooterCharMover charMover;
	[SerializeField]
	private Text timerText;
	[SerializeField]
	private GameObject motionDetected;
	[SerializeField]
	private GameObject tatTopEliminate;
	private Coroutine green;
	private Coroutine red;
	private int[] redLight;
	private int[] redLightBreakTime;
	private float timerSecond;
	private float startTimer;
	private const int constTime = 30;
	private int redLightTime;
	private int count;
	private bool breakTime;
	public bool redLightCheck;
}
