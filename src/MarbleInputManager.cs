/*
 * Runs the odd-or-even marble game: it sets up the player's and enemy's marbles, then turns each
 * guess or hiding choice from the UI manager into marble moves, character animations, camera
 * events and saved progress. The UI manager's ButtonsCor calls AfterGuess in stage one, and
 * SetStageTwoEven then AfterDecide in stage two. Both compare the choice with the parity of
 * marbleCount and pass right or wrong to movemarblesSphaghetti. That method takes two marbles from
 * one side, then ends the level or moves on to the defend stage or to CheckIfHit. marbleCount,
 * marbleScript and stageTwoEven are the state shared across these calls, so Init must run before
 * any of them.
 */
using MoreMountains.Feedbacks;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;

public partial class MarbleInputManager : MonoBehaviour
{
    public MarbleLevelManager levelManager;
    public MarbleUIManager _uIManager;
    [Header("Cam")]
    public GameObject Cam;
    public Vector3[] CamPositions;
    public Vector3[] CamRotation;

    [Header("MarbleObjects")]
    public GameObject[] Marbles;
    public GameObject[] Marbles_Enemy;
    public MarbleScript[] marbleScript;
    private int marbleCount;
    private int wagerCount;

    [Header("CharObject")]
    public GameObject[] chars;
    public Vector3[] charsPos;
    public Vector3[] charsRot;
    /// <summary>
    /// Set by Init and cleared by the first SetHandMarbles, so only the first round shows the
    /// first-try title and its camera event.
    /// </summary>
    private bool isFirstTry;

    [Header("Hands")] 
    public GameObject[] Hands;
    public Animator[] hands_Animator;
    public Vector3[] handPositions;

    [Header("Emojis")] public ParticleSystem[] emojis;
    private bool isClicked;
    /// <summary>
    /// Besides feeding AfterDecide, this picks which trigger and idle value CharAnims[9] gets when
    /// CheckIfHit finds two or more lost marbles.
    /// </summary>
    private bool stageTwoEven;
    

    [Header("Guards")] 
    public Animator guardAnimator;
    public Vector3[] guardRotations;

    public ParticleSystem[] endGameParticles;

    public Animator[] CharAnims;
    

    
    /// <summary>
    /// The level manager calls this on both init and refresh, so each round restarts with the full
    /// marble set and counts as a first try.
    /// </summary>
    public void Init()
    {
        isFirstTry = true;
        
        
        InitiateGame();
    }

    


    private Coroutine myCor1;
    private Coroutine myCor2;
    private Coroutine myCor3;

    /// <summary>
    /// Marble count comes from the Marbles array length, and the wager always starts at 15. With an
    /// odd count the last player and enemy marbles are hidden so the round starts from an even set.
    /// </summary>
    private void InitiateGame()
    {
        marbleCount = Marbles.Length;
        wagerCount = 15;
        bool isEven = (marbleCount % 2 == 0) ? true : false;

        if (!isEven)
        {
            // Marbles_Enemy is indexed with the player's count, so it must hold at least as many
            // entries as Marbles.
            Marbles_Enemy[marbleCount - 1]?.SetActive(false);
            Marbles[marbleCount-1]?.SetActive(false);
        }

        marbleScript = new MarbleScript[marbleCount];
        for (int i = 0; i < marbleCount; i++)
        {
            Marbles[i].SetActive(isEven || i < marbleCount - 1);
            Marbles_Enemy[i].SetActive(isEven || i < marbleCount - 1);
            // Every script is initialised, including the hidden odd one, so GetActive reports that
            // marble as still in play.
            marbleScript[i] = Marbles[i].GetComponent<MarbleScript>();
            marbleScript[i].Init();
        }

        
    }

    
    private void Update()
    {
    }

    

    /// <summary>
    /// Counts marbles whose MarbleScript no longer reports active: EffectionFunction clears that flag
    /// on a lost marble. Zero, one, or two-plus lost picks the branch.
    /// </summary>
    public void CheckIfHit()
    {
        MarbleScript[] marble = new MarbleScript[marbleCount];
        int hitCounter = 0;
        for (int i = 0; i < marbleCount; i++)
        {
            marble[i] = Marbles[i].GetComponent<MarbleScript>();
            if (!marble[i].GetActive())
            {
                hitCounter++;
            }
        }
        // None lost: the full count is saved and the bar moves in steps of 15/marbleCount.
        // Example: 6 marbles gives a step of 2.5, and the bar fills up to 2.5*5 = 12.5.
        if (hitCounter == 0)
        {
            PlayerPrefs.SetInt("AmountOfMarbles", marbleCount);

            _uIManager.ReArrangeProcessBar(15f/marbleCount);
            // The coroutine is started by name on the UI manager, so ProcessMarble must keep that
            // name and its single float argument.
            _uIManager.StartCoroutine("ProcessMarble", (marbleCount >1) ?  (15f/(marbleCount))*(marbleCount-1) : 0f);
            
            marbleScript[marbleCount - 1].GetComponent<MMFeedbacks>().PlayFeedbacks();
            
            Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(48, 10);
        }else if (hitCounter == 1){
            // One lost, example with 6 marbles: 5 is saved, the step is 15/5 = 3 and the bar fills
            // to 3*4 = 12. With a single marble both values fall back to 0 instead of dividing by
            // zero.
            PlayerPrefs.SetInt("AmountOfMarbles", marbleCount - 1);

            _uIManager.ReArrangeProcessBar(((marbleCount - 1)>0) ? 15f/(marbleCount-1) : 0);
            _uIManager.StartCoroutine("ProcessMarble", ((marbleCount - 1)>0) ? (15f/(marbleCount-1))*((marbleCount-1) -1) : 0f);

            marbleScript[marbleCount - 1].GetComponent<MMFeedbacks>().PlayFeedbacks();
            
            Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(48, 10);
        }
        else{
            // Two or more lost: the saved count drops by two, and SetStageOne(false) replays the
            // retry title and the guess buttons on a timer.
            PlayerPrefs.SetInt("AmountOfMarbles", marbleCount-2);
            _uIManager.SetStageOne(false);
            CharAnims[1].SetTrigger("PickA");
            CharAnims[1].SetFloat("Idle", -1);
            if(stageTwoEven){
                CharAnims[9].SetTrigger("PickA");
                CharAnims[9].SetFloat("Idle", -1);

            }
            else{
                CharAnims[9].SetTrigger("PickI");
                CharAnims[9].SetFloat("Idle", 1);
            }
            
        }
        
        
    }

    public int GetWageCounter()
    {
        return wagerCount;
    }

    #region Stage One

    public void SetHandMarbles()
    {
        // isFirstTry is passed before it is cleared, so the UI shows the first-try title only on
        // the first call.
        _uIManager.SetStageOne(isFirstTry);
        if (isFirstTry)
        {
            
            isFirstTry = false;
            Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(61, 10);
        }
        else
        {
            // Later calls replay the hiding animation on the first hand instead of the camera
            // event.
            StartSwapHand(0);
        }
        
    }

    public void DecideWager()
    {
        
        
        
        guardAnimator.SetTrigger("Guard_Yell");
        guardAnimator.SetFloat("GuardMove", -1);

        
        Hands[1].SetActive(true);
        Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(50, 10);

        _uIManager.SetDoneText("Hmm");
    }

    public void AfterGuess(bool isEven)
    {
        _uIManager.topTittleText.text = (isEven)?"Even?":"Odd?";

            guardAnimator.SetTrigger("Guard_Idle");
            guardAnimator.SetFloat("GuardMove", -1);

        
        
        // A guess is right when it matches the parity of marbleCount, which stays at
        // Marbles.Length after Init. With 5 marbles, Odd is right and Even is wrong.
        if (isEven)
        {
            hands_Animator[0].SetTrigger("EvenSign");
            if (marbleCount % 2 == 0)
            {
                movemarblesSphaghetti(true);
            }
            else
            {
                movemarblesSphaghetti(false);
            }
        }
        else
        {
            hands_Animator[0].SetTrigger("OddSign");
            if (marbleCount % 2 == 0)
            {
                movemarblesSphaghetti(false);
            }
            else
            {
                movemarblesSphaghetti(true);
            }
        }
            Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(50, 10);

        _uIManager.SetDoneText("");
    }

    #endregion

    #region Stage Two
    
    /// <summary>
    /// Reached after a right guess while both sides still hold marbles. SetStageTwo opens the hide
    /// buttons after 1.7 s, which lead on to SetStageTwoEven and then AfterDecide.
    /// </summary>
    public void SelectDefendStage()
    {
        
        _uIManager.TopTittle.SetActive(false);
        
        CharAnims[0].SetTrigger("PickA");
        CharAnims[0].SetFloat("Idle", 1);
        CharAnims[1].SetTrigger("PickI");
        CharAnims[1].SetFloat("Idle", -1);
        
        _uIManager.SetStageTwo();
        
        Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(59, 10);
        
        Camera.main.transform.localEulerAngles = new Vector3(20,0,0);
    }

    /// <summary>
    /// stageTwoEven must already be set; ButtonsCor sets it before it opens the done button that
    /// leads here. Right or wrong follows the same parity rule as AfterGuess.
    /// </summary>
    public void AfterDecide()
    {
        hands_Animator[0].SetTrigger(stageTwoEven?"EvenSign":"OddSign");
        
        if (stageTwoEven)
        {
            if (marbleCount % 2 == 0)
            {
                movemarblesSphaghetti(true);
            }
            else
            {
                movemarblesSphaghetti(false);
            }
        }
        else
        {
            if (marbleCount % 2 == 0)
            {
                movemarblesSphaghetti(false);
            }
            else
            {
                movemarblesSphaghetti(true);
            }
        }
        
        _uIManager.SetDoneText("");
    }


    #endregion

    /// <summary>
    /// Runs just before LevelManager.Instance.LevelSuccess. Both this and StageFail delete the
    /// saved marble count that CheckIfHit writes.
    /// </summary>
    private void StageSucces()
    {
        CharAnims[0].SetTrigger("Success");
        CharAnims[0].SetFloat("Idle", -1);
        PlayerPrefs.DeleteKey("AmountOfMarbles");
        MMVibrationManager.Haptic(HapticTypes.Success);
        
        
        Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(51, 10);
    }

    private void StageFail()
    {
        CharAnims[1].SetTrigger("Success");
        CharAnims[1].SetFloat("Idle", -1);
        PlayerPrefs.DeleteKey("AmountOfMarbles");
        MMVibrationManager.Haptic(HapticTypes.Failure);


    }
}

public partial class MarbleInputManager
{
    /// <summary>
    /// Each guess wagers two marbles: a right guess takes two of the enemy's, a wrong one loses two
    /// of the player's. The level is won once the enemy has none left and failed once the player
    /// has none; otherwise a right guess goes on to the defend stage and a wrong one to a retry.
    /// </summary>
    private void movemarblesSphaghetti(bool isGuessRight)
    {
        int moved = 0;
        // Scans in index order and stops after two. Example: with enemy marbles 0 and 1 already
        // hidden, a right guess hides 2 and 3.
        for (int i = 0; i < marbleCount && moved < 2; i++)
        {
            if (isGuessRight && Marbles_Enemy[i].activeSelf)
            {
                Marbles_Enemy[i].SetActive(false);
                moved++;
            }
            else if (!isGuessRight && marbleScript[i].GetActive())
            {
                marbleScript[i].EffectionFunction(1);
                moved++;
            }
        }

        // The win check comes first and scans the whole Marbles_Enemy array. The fail check then
        // looks for any script that still reports active.
        if (!System.Array.Exists(Marbles_Enemy, m => m.activeSelf))
        {
            StageSucces();
            LevelManager.Instance.LevelSuccess();
        }
        else if (!System.Array.Exists(marbleScript, m => m.GetActive()))
        {
            StageFail();
            LevelManager.Instance.LevelFailed();
        }
        else if (isGuessRight)
        {
            SelectDefendStage();
        }
        else
        {
            // A wrong guess only gets here after two marbles were marked lost, since marking the
            // last active one would have failed the level. So CheckIfHit takes its two-or-more
            // branch and starts a retry.
            CheckIfHit();
        }
    }

    /// <summary>
    /// The enemy hides the marbles again in hand handNo.
    /// </summary>
    private void StartSwapHand(int handNo)
    {
        Hands[handNo].SetActive(true);
        hands_Animator[handNo].SetTrigger("Swap");
    }

    /// <summary>
    /// The defend stage's choice, read by AfterDecide.
    /// </summary>
    public void SetStageTwoEven(bool isEven)
    {
        stageTwoEven = isEven;
    }
}
