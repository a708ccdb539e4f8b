/*
 * A singleton HUD controller that writes the player's money, the level within the day, the day
 * number and a people count into UI texts, toggles a four-slot stats panel, and opens the success
 * or fail screen. Init reads money and level data, then asks LevelManager to show the level. A win
 * or loss reaches GameManager either directly from ShowSuccess and ShowFailed or after a delay
 * through the EndGame coroutine. The people count and the current day or round together decide the
 * displayed number: it is divided by 1, 10, 100 or 1000.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    [SerializeField] private MutluUIManager mUISuccess;
    [SerializeField] private MutluUIManager mUIfail;
    [SerializeField] private Text levelText;
    [SerializeField] private Text roundInfText;
    [SerializeField] private Text dayInfText;
    [SerializeField] private GameObject PlayButton;
    [SerializeField] private GameObject statsPanel;
    [SerializeField] private Color levelPastColor;
    [SerializeField] private Color levelPassShadow;

    [SerializeField] private Color levelCurrentColor;
    [SerializeField] private Color levelCurrentShadow;

    [SerializeField] private Color levelNotReachedColor;
    [SerializeField] private Color levelNotReachedShadow;

    [SerializeField] private Text[] uI_LevelTexts;
    [SerializeField] private Image[] uI_LevelImages;
    [SerializeField] private Text moneyText;
    [SerializeField] private Text peopleText;
    [SerializeField] private Text statsText;

    /// <summary>
    /// Raw people count. The methods below only ever display it divided by 1, 10, 100 or 1000,
    /// chosen by day or round.
    /// </summary>
    private int remainingPeople;
    private int round;

    public int GetRemaningPeople
    {
        get { return remainingPeople; }
    }

    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// CurrencyManager and GameManager instances must exist before this runs. Day advances every
    /// four levels: level 5 gives (5 - 1) / 4 + 1 = 2.
    /// </summary>
    public void Init()
    {
        // The texts are filled first, then the level is shown, so LevelManager's Instance must
        // already be set by its Awake.
        var currentMoney = CurrencyManager.Instance.GetPlayerMoney();
        moneyText.text = currentMoney.ToString();
        UpdateUICurrentLevelInfo();
        dayInfText.text = "DAY: " + (((GameManager.Instance.currentLevelIndex() - 1) / 4) + 1);
        LevelManager.Instance.OnLevelShow();


    }

    /// <summary>
    /// Toggles the panel first; the slots are recoloured only when that toggle left the panel
    /// active.
    /// </summary>
    private void OpenStatsWindow()
    {
        statsPanel.SetActive(!statsPanel.activeInHierarchy);
        var gmLevel = GameManager.Instance.currentLevelIndex() - 1;
        var currentLevel = GetCurrentHalveStartValue(GetRemaningPeople);

        if (statsPanel.activeInHierarchy)
        {
            // Every slot is first reset to the not-reached colours, so uI_LevelTexts and
            // uI_LevelImages need at least four entries, and each text needs an Outline component
            // or GetComponent returns null and the next call throws.
            for (int i = 0; i < 4; i++)
            {
                uI_LevelTexts[i].color = levelNotReachedColor;
                uI_LevelTexts[i].GetComponent<Outline>().effectColor = levelNotReachedShadow;
                uI_LevelImages[i].color = levelNotReachedColor;
            }

            // gmLevel % 4 is the zero-based level within the day. For example, level 6 gives index
            // 5, then 5 % 4 = 1, and slot 3 is highlighted.
            uI_LevelTexts[GetCurrentLevelPosition(gmLevel % 4)].color = levelCurrentColor;
            uI_LevelTexts[GetCurrentLevelPosition(gmLevel % 4)].GetComponent<Outline>().effectColor = levelCurrentShadow;
            uI_LevelImages[GetCurrentLevelPosition(gmLevel % 4)].color = levelCurrentColor;
        }
    }

    private int GetCurrentHalveStartValue(int _dividedValue)
    {
        // Zero-based day: level 5 gives (5 - 1) / 4 = 1, so the value is divided by 10. Integer
        // division truncates, so 1234 / 100 gives 12. Day five and later fall to default and
        // return the value unchanged.
        switch ((GameManager.Instance.currentLevelIndex() - 1) / 4)
        {
            case 0:
                return _dividedValue;
            case 1:
                return _dividedValue / 10;
            case 2:
                return _dividedValue / 100;
            case 3:
                return _dividedValue / 1000;
            default:
                return _dividedValue;
        }
    }

    private int GetCurrentLevelPosition(int _uILevelIndex)
    {
        // Keeps position 0 and reverses positions 1 to 3 (1 to 3, 2 to 2, 3 to 1). Any other input
        // falls back to slot 0.
        switch (_uILevelIndex)
        {
            case 0:
                return 0;
            case 1:
                return 3;
            case 2:
                return 2;
            case 3:
                return 1;
            default:
                return 0;
        }
    }

    public void UpdateUICurrentLevelInfo()
    {
        int index = GameManager.Instance.currentLevelIndex() - 1;

        // The level within the day, four levels a day. For example, index 6 gives 6 % 4 + 1 = 3.
        int currentLevel = index % 4 + 1;


        levelText.text = currentLevel.ToString();

        peopleText.text = GetRemaningPeople.ToString();
        // Refreshing the level info always closes the stats panel.
        statsPanel.SetActive(false);
    }
    public void OpenOnHub(bool isactive = true)
    {
        PlayButton.SetActive(isactive);
    }

    /// <summary>
    /// Reached as a win report, it ends the level through GameManager, whose win comes back here.
    /// </summary>
    public void ShowSuccess()
    {
        // When the state is not yet SUCCESS, it hands off to GameManager with no delay and
        // returns. Only with the state already SUCCESS does it go on: it credits the reward before
        // refreshing moneyText, so the new total is shown.
        if (GameManager.Instance.gameStates != GarviLio.GameStates.SUCCESS)
        {
            GameManager.Instance.SetLevelSuccess(0f);
            return;
        }
        CloseElems(false);
        CurrencyManager.Instance.SetMoneyCountOnLevelSuccess();
        moneyText.text = CurrencyManager.Instance.GetPlayerMoney().ToString();
        mUISuccess.gameObject.SetActive(true);
        mUISuccess.Init(CurrencyManager.Instance.levelReward);
    }
    public void ShowFailed()
    {
        // Mirrors ShowSuccess for the fail state, with no currency change.
        if (GameManager.Instance.gameStates != GarviLio.GameStates.FAIL)
        {
            GameManager.Instance.SetLevelFailed(0f);
            return;
        }
        CloseElems(false);
        mUIfail.gameObject.SetActive(true);
    }

    public bool UIEventCheck()
    {
        // True while the success panel, the fail panel or the play button is active in the
        // hierarchy.
        bool elemenIsActive = mUISuccess.gameObject.activeInHierarchy || mUIfail.gameObject.activeInHierarchy || PlayButton.activeInHierarchy;
        return elemenIsActive == true ? true : false;
    }

    /// <summary>
    /// The object of the money text.
    /// </summary>
    public GameObject coinText => moneyText.gameObject;

    public GameObject tuto2;

    [SerializeField] private GameObject progressBar;
    public GameObject tutoHand;

    public void ChangeProgressBarActive(bool isActive)
    {
        progressBar.SetActive(isActive);
    }

    /// <summary>
    /// Shows the tutorial hand if hidden, hides it if shown.
    /// </summary>
    public void ChangeTutoHandStatus()
    {
        tutoHand.SetActive(!tutoHand.activeSelf);
    }

    public void FailGame(float delay, System.Action onComplete)
    {
        StartCoroutine(EndGame(delay, onComplete, false));
    }

    public void WinGame(float delay, System.Action onComplete)
    {
        StartCoroutine(EndGame(delay, onComplete, true));
    }

    /// <summary>
    /// After the delay the action runs, then the level ends in the success or fail screen.
    /// </summary>
    private System.Collections.IEnumerator EndGame(float delay, System.Action onComplete, bool isWon)
    {
        yield return new WaitForSeconds(delay);
        // A null action is skipped. The action runs before GameManager is told the outcome.
        onComplete?.Invoke();
        if (isWon)
            GameManager.Instance.SetLevelSuccess(0f);
        else
            GameManager.Instance.SetLevelFailed(0f);
    }

    /// <summary>
    /// Sets the play button and both result panels to the same state. ShowSuccess and ShowFailed
    /// pass false before opening their own panel, so that panel ends up the only one of the three
    /// shown.
    /// </summary>
    public void CloseElems(bool v)
    {

        PlayButton.SetActive(v);
        mUISuccess.gameObject.SetActive(v);
        mUIfail.gameObject.SetActive(v);


    }

    private void SetRoundForced()
    {
        roundInfText.text = "ROUND: " + (round + 1);
    }

    private void SetPeopleAmountForced()
    {
        int peopleAmount = GetRemaningPeople;
        // round is zero-based, so round 0 is case 1. Round r divides by 10 to the power r. For
        // example, 2500 people with round 1 shows 250. Rounds past the fourth show the full count.
        switch (round + 1)
        {
            case 1:
                peopleText.text = peopleAmount.ToString();
                break;
            case 2:
                var halvedValueSecondRound = peopleAmount / 10;
                peopleText.text = halvedValueSecondRound.ToString();
                break;
            case 3:
                var halvedValueThirdRound = peopleAmount / 100;
                peopleText.text = halvedValueThirdRound.ToString();
                break;
            case 4:
                var halvedValueFourthRound = peopleAmount / 1000;
                peopleText.text = halvedValueFourthRound.ToString();
                break;
            default:
                peopleText.text = peopleAmount.ToString();
                break;

        }
    }

    public void ShowStatsScreen()
    {
        // Round 0, and any round outside 0 to 3, shows the full count with the first message.
        // Rounds 1 to 3 use the second message with the count divided by 10, 100 or 1000,
        // truncated.
        switch (round)
        {
            case 0:
            {
                int peopleAmount = GetRemaningPeople;
                statsText.text =  "Odalarda toplam " + peopleAmount + " adet insan var";
                break;
            }
            case 1:
            {
                int peopleAmount = GetRemaningPeople;
                var halvedValue = peopleAmount / 10;
                statsText.text =  "Ortadaki kapidan toplam " + halvedValue + " adet insan gecebilir";
                break;
            }
            case 2:
            {
                int peopleAmount = GetRemaningPeople;
                var halvedValue = peopleAmount / 100;
                statsText.text =  "Ortadaki kapidan toplam " + halvedValue + " adet insan gecebilir";
                break;
            }
            case 3:
            {
                int peopleAmount = GetRemaningPeople;
                var halvedValue = peopleAmount / 1000;
                statsText.text =  "Ortadaki kapidan toplam " + halvedValue + " adet insan gecebilir";
                break;
            }
            default:
            {
                int peopleAmount = GetRemaningPeople;
                statsText.text =  "Odalarda toplam " + peopleAmount + " adet insan var";
                break;
            }
        }
    }
}
