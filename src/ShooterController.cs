using UnityEngine;
using UnityEngine.UI;

public class ShooterController : MonoBehaviour
{
	public void Init()
	{
	}
	public void Refresh()
	{
	}
	private void Update()
	{
	}
	private void RedLight()
	{
	}
	private void GreenLight()
	{
	}
	private void StopChars()
	{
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
	/// <summary>
	/// Both coroutine handles are kept so a running light phase can be stopped before the other one
	/// starts.
	/// </summary>
	private Coroutine green;
	private Coroutine red;
	private int[] redLight;
	private int[] redLightBreakTime;
	private float timerSecond;
	private float startTimer;
	/// <summary>
	/// Base countdown length; being const, it is fixed when the code is compiled and cannot be
	/// changed in the Inspector.
	/// </summary>
	private const int constTime = 30;
	private int redLightTime;
	private int count;
	private bool breakTime;
	/// <summary>
	/// Public so other components can check whether a red light is active.
	/// </summary>
	public bool redLightCheck;
}
