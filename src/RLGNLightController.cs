/*
 * Runs the red light / green light timer as a coroutine loop. SearchMover counts down a red pause
 * and then calls GreenLight, which starts SecondMove; SecondMove counts down a green phase and
 * calls RedLight, which starts SearchMover again. count picks the durations from redLight and
 * redLightBreakTime and stops rising at 3. red, green and steps hold the running coroutines so
 * that each switch can stop them. Init must run before any light change because it builds those
 * arrays.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RLGNLightController : MonoBehaviour
{
    [SerializeField]
    private RedLightInputManager inputManager;
    [SerializeField]
    private RedLightGreenLigthBotController botController;
    [SerializeField]
    private RedLightLevelController levelController;
    [SerializeField]
    private Text timerText;
    [SerializeField]
    private Transform doll;
    [SerializeField]
    private Image light;

    private Coroutine green, red;

    /// <summary>
    /// This value is only shown as timer text on Init and on each red light; the countdowns use
    /// timerSecond.
    /// </summary>
    private const int constTime = 30;
    private Coroutine[] steps;
    private int[] redLight;
    private int[] redLightBreakTime;
    private int count;

    public bool redLightCheck;
    private float timerSecond;
    private int redLightTime;

    public void Init()
    {
        steps = new Coroutine[4];



        // Per-step durations in seconds: step 0 has 20 s of green and a 1 s red pause, and steps 2
        // and 3 each have 10 s of green and a 5 s pause.
        redLight = new int[] { 20, 15, 10, 10 };
        redLightBreakTime = new int[] { 1, 2, 5, 5 };


        timerText.text = "Time " + constTime;
    }

    private void Update()
    {
        // Space forces a red light at once and cuts the running green phase short.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            RedLight();
        }
    }

    private void RedLight()
    {

        if (red != null)
        {
            StopCoroutine(red);
        }
        if (green != null)
        {
            StopCoroutine(green);
        }
        // The running green step is stopped through green; redLightTime keeps rising with every
        // red light, and once it passes 3 steps[] is no longer looked at here.
        if (redLightTime < steps.Length && steps[redLightTime] != null)
        {
            StopCoroutine(steps[redLightTime]);
        }


        inputManager.CanClick(false);
        // The number of red lights so far is passed before it is raised, so the first red light
        // passes 0.
        botController.StopChars(redLightTime);
        redLightCheck = true;
        timerText.text = "Time " + constTime;
        redLightTime++;
        red = StartCoroutine(SearchMover());
        MUST_MyExtentions.SmIn(0.75f, 0.13f, 0.21f);

    }


    private void GreenLight()
    {
        if (doll != null)
            doll.gameObject.SetActive(false);
        this.light.color = Color.green;

        if (red != null)
        {
            StopCoroutine(red);
        }
        inputManager.CanClick(true);
        redLightCheck = false;
        // count stops at 3, so for example the fifth and later green phases reuse redLight[3] = 10
        // s, and their red pauses reuse 5 s.
        steps[count] = green = StartCoroutine(SecondMove());
        if (count == 3)
            count = 3;
        else
        {
            count++;
        }
    }

    /// <summary>
    /// The loop starts with a red pause, not a green phase.
    /// </summary>
    public void StartCycle()
    {
        if (red != null)
            StopCoroutine(red);
        if (green != null)
            StopCoroutine(green);
        red = StartCoroutine(SearchMover());
    }

    public void Refresh()
    {
        if (red != null)
            StopCoroutine(red);
        // Refresh rebuilds the arrays and resets count and redLightTime to 0, leaving the doll
        // hidden and input blocked until StartCycle runs.
        Init();
        redLightTime = 0;
        redLightCheck = false;
        inputManager.CanClick(false);
        doll.gameObject.SetActive(false);
        count = 0;
        timerSecond = redLightBreakTime[count];
        MUST_MyExtentions.SmIn(0.75f, 0.13f, 0.21f);
        if (green != null)
            StopCoroutine(green);
    }

    private IEnumerator SearchMover()
    {
        // Each red pause, the first one too, lasts the break time of the current step.
        timerSecond = redLightBreakTime[count];

        if (doll != null)
        {
            doll.gameObject.SetActive(true);
            inputManager.CanClick(false);
        }

        while (timerSecond > 0)
        {
            timerSecond -= Time.deltaTime;
            // ToString("0") rounds, so for example 0.4 s left shows as 0 while the loop is still
            // running.
            timerText.text = "Red Light " + timerSecond.ToString("0");
            yield return null;
        }

        timerText.text = "İleri";
        timerText.color = Color.green;
        light.color = Color.green;
        GreenLight();

    }

    private IEnumerator SecondMove()
    {
        // This runs before GreenLight increases count, so green phases start from redLight[0].
        timerSecond = redLight[count];

        while (timerSecond > 0)
        {
            timerSecond -= Time.deltaTime;
            timerText.text = timerSecond.ToString("0");
            yield return null;
        }
        timerText.text = "Dureceksin";
        timerText.color = Color.black;
        light.color = Color.red;
        RedLight();
    }
    private IEnumerator ThirdMove()
    {
        timerSecond = redLight[3];

        while (timerSecond > 0)
        {
            timerSecond -= Time.deltaTime;
            timerText.text = timerSecond.ToString("0");
            yield return null;
        }

        RedLight();
    }

    private IEnumerator FourMove()
    {
        timerSecond = 10;

        while (timerSecond > 0)
        {
            timerSecond -= Time.deltaTime;
            timerText.text = timerSecond.ToString("0");
            yield return null;
        }

        RedLight();
    }
}
