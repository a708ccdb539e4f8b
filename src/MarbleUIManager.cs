/*
 * Shows the marble game's titles, buttons, enemy panel and wager bar, and hands each button choice
 * back to the input manager. Timed Invoke calls in SetStageOne and SetStageTwo open the odd and
 * even buttons. CloseButton starts ButtonsCor, which hides the buttons, animates the bar and then
 * calls AfterGuess, SetStageTwoEven or AfterDecide, depending on the button and on isStageOne. The
 * bar is the right offset of processImage, which ReArrangeProcessBar and ProcessMarble also move.
 * Buttons are numbered 1 for odd, 2 for even and 3 for done throughout.
 */
using System.Collections;
using MoreMountains.NiceVibrations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class MarbleUIManager : MonoBehaviour
{
    public MarbleInputManager inputManager;
    [Header("First Stage Buttons")]
    public GameObject TopTittle; 
    public TextMeshProUGUI topTittleText;
    [Header("Buttons")]
    public GameObject oddButton;
    public GameObject evenButton;
    public GameObject doneButton;
    public TextMeshProUGUI doneButtonText;
    public TextMeshProUGUI doneButtonText2;


    [Header("Enemy UI")]
    public GameObject enemyUI;
    public TextMeshProUGUI enemyText;

    [Header("ProcessBar")]
    public RectTransform processParent;
    public TextMeshProUGUI processText;

    public Image processImage;
    

    /// <summary>
    /// Set true by Init and SetStageOne and false by SetStageTwo. ButtonsCor reads it to treat odd
    /// or even as a guess or as a hiding choice.
    /// </summary>
    private bool isStageOne;


    private bool doneClicked;

    private Coroutine myCor1;
    private Coroutine myCor2;
    private Coroutine myCor3;

    public void Init()
    {
        isStageOne = true;


        
    }
    #region Button_Functions

    public void SelectMarbleOne()
    {
        topTittleText.text = "Yeah. I have that marble!";

        MMVibrationManager.Haptic(HapticTypes.Selection);
        
        Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(54, 10);
    }
    #endregion
    
    public void OpenEnemyUI(string name)
    {
        enemyText.text = $"{name}";
        enemyUI.SetActive(true);
        MMVibrationManager.Haptic(HapticTypes.LightImpact);
        
        
        Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(57, 10);
    }

    /// <summary>
    /// Numbers outside 1 to 3 match no case and open nothing.
    /// </summary>
    public void OpenButton(int buttonNo)
    {
        switch (buttonNo)
        {
            case 1:
                oddButton.SetActive(true);
                break;
            case 2:
                evenButton.SetActive(true);
                break;
            case 3:
                doneButton.SetActive(true);
                break;
        }
        
    }

    public void CloseButton(int buttonNo)
    {
        
        switch (buttonNo)
        {
            case 1:
                // Only odd and even reset this panel's anchored position; done leaves it where it
                // is.
                GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
                
                // The bar's offset is read now, so ButtonsCor animates from where the bar stands
                // to the wager of 15.
                StartCoroutine(ButtonsCor(buttonNo, inputManager.GetWageCounter(),processImage.rectTransform.offsetMax.x));
                break;
            case 2:
                GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);

                StartCoroutine(ButtonsCor(buttonNo, inputManager.GetWageCounter(), processImage.rectTransform.offsetMax.x));
                
                break;
            case 3:
                StartCoroutine(ButtonsCor(buttonNo, inputManager.GetWageCounter(), processImage.rectTransform.offsetMax.x));
                
                
                break;
        }
        
        
    }

    public void ReArrangeProcessBar(float marbleVal)
    {
        // Clamps at zero: an offset of 10 minus a step of 12.5 gives 0, not -2.5.
        processImage.rectTransform.offsetMax = new Vector2(((processImage.rectTransform.offsetMax.x - marbleVal) >0 ? processImage.rectTransform.offsetMax.x - marbleVal: 0), processImage.rectTransform.offsetMax.y);
    }

    private IEnumerator ProcessMarble(float lastVal)
    {
        
        // Grows 0.1 per frame until it reaches lastVal, so going from 0 to 12.5 takes 125 frames.
        // If the offset already meets lastVal, nothing moves.
        while (processImage.rectTransform.offsetMax.x < lastVal)
        {
            processImage.rectTransform.offsetMax = new Vector2(processImage.rectTransform.offsetMax.x + .1f, processImage.rectTransform.offsetMax.y);
            yield return null;
        }
        
        
    }
    #region Texts

    
    
    public void SetStageOne(bool firstTry = false)
    {
        isStageOne = true;
        
            // The three Invoke calls run by name at 1, 2 and 3 seconds, so the title, the question
            // and the buttons appear in that order and those method names must stay.
            Invoke((firstTry)?"ShowFirstTryTitle":"ShowRetryTitle", 1);
            Invoke("AskOddOrEven", 2f);
            
            Invoke("OpenGuessButtons", 3f);
        
    }

    public void SetStageTwo()
    {
        isStageOne = false;
        Invoke("OpenHideButtons", 1.7f);

    }

    
    
    #endregion
       
    public void SetDoneText(string text)
    {
        doneButtonText.text = text;
    }
    
    
}

public partial class MarbleUIManager
{
    /// <summary>
    /// Hides the buttons and fills the bar from barOffset up to the wager in half a second, then
    /// plays the choice: in stage one odd or even is the guess; in stage two it only picks how the
    /// marbles are hidden and opens done, which plays it.
    /// </summary>
    private IEnumerator ButtonsCor(int buttonNo, int wager, float barOffset)
    {
        oddButton.SetActive(false);
        evenButton.SetActive(false);
        doneButton.SetActive(false);
        // t grows by twice the frame time, so the fill takes about half a second. The loop exits
        // before t reaches 1, so the last value it sets is just short of the wager.
        for (float t = 0f; t < 1f; t += Time.deltaTime * 2f)
        {
            processImage.rectTransform.offsetMax = new Vector2(Mathf.Lerp(barOffset, wager, t), processImage.rectTransform.offsetMax.y);
            yield return null;
        }

        // Done always leads to AfterDecide. For odd (1) and even (2), the value passed on is true
        // only for button 2.
        if (buttonNo == 3)
        {
            inputManager.AfterDecide();
        }
        else if (isStageOne)
        {
            inputManager.AfterGuess(buttonNo == 2);
        }
        else
        {
            inputManager.SetStageTwoEven(buttonNo == 2);
            OpenButton(3);
        }
    }

    private void ShowFirstTryTitle()
    {
        TopTittle.SetActive(true);
        topTittleText.text = "I hid some marbles in my hand.";
    }

    private void ShowRetryTitle()
    {
        TopTittle.SetActive(true);
        topTittleText.text = "Once more: I hid some marbles in my hand.";
    }

    private void AskOddOrEven()
    {
        topTittleText.text = "Odd or even?";
    }

    private void OpenGuessButtons()
    {
        OpenButton(1);
        OpenButton(2);
    }

    private void OpenHideButtons()
    {
        doneButtonText2.text = "Your turn: hide them odd or even.";
        OpenButton(1);
        OpenButton(2);
    }
}
