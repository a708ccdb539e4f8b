/*
 * Drives an end-of-level panel whose success or fail variant is chosen by whichUI. Init fills in
 * the reward text and both bars and adds goldAmount to a running total kept in PlayerPrefs. The
 * video buttons subscribe handlers on a new ads object and request a rewarded ad. A finished ad
 * either pays the gold again or skips the level, while fail's no-thanks retries the level after a
 * short delay. lockButton blocks further clicks until a callback or OnDisable clears it.
 */
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Voodoo.Sauce.Internal;

public partial class MutluUIManager : MonoBehaviour
{
	public void Init(int goldAmount = 0)
	{
		// The post-increment compares the old value, so the first call (counter 0) hides the panel
		// and returns, leaving the stored counter at 1. Later calls go on.
		if (SaveManager.Instance.ActiveData.first_complete_level++ == 0)
		{
			base.gameObject.SetActive(false);
			return;
		}
		this.lockButton = false;
        // Both branches do the same work except for the token label appended to the reward text.
        if (Application.systemLanguage.ToString() == "Turkish")
		{
			this.SuccessReward.text = "+" + this.fillbarAddedAmount.ToString(CultureInfo.InvariantCulture) + " " + RemoteManager.GetLehmeToken;
			// openFillbarAfter is a float, so this is float division: 30 gold with
			// openFillbarAfter 100 gives a fill of 0.3.
			this.FailFillBar.fillAmount = goldAmount / this.openFillbarAfter;
			// Adds this call's amount to the stored running total. Reading it back keeps the text
			// and the bar on the same figure.
			PlayerPrefs.SetInt("DoubtTotal", PlayerPrefs.GetInt("DoubtTotal") + goldAmount);
			this.fillbarTxt.text = PlayerPrefs.GetInt("DoubtTotal") + "/" + (int)this.openFillbarAfter;
			this.fillbarFG.fillAmount = PlayerPrefs.GetInt("DoubtTotal") / this.openFillbarAfter;
			// Stored for the success video, which passes this amount to the ad call and pays it
			// again when the ad finishes.
			this.myGoldAmount = goldAmount;
		}
		else
		{
			this.SuccessReward.text = "+" + this.fillbarAddedAmount.ToString(CultureInfo.InvariantCulture) + " " + RemoteManager.GetToken;
			this.FailFillBar.fillAmount = goldAmount / this.openFillbarAfter;
			PlayerPrefs.SetInt("DoubtTotal", PlayerPrefs.GetInt("DoubtTotal") + goldAmount);
			this.fillbarTxt.text = PlayerPrefs.GetInt("DoubtTotal") + "/" + (int)this.openFillbarAfter;
			this.fillbarFG.fillAmount = PlayerPrefs.GetInt("DoubtTotal") / this.openFillbarAfter;
			this.myGoldAmount = goldAmount;
		}
	}

	private void OnDisable()
	{
		this.lockButton = false;
	}

	public void OnFailVideoClick()
	{
		if (this.lockButton)
		{
			return;
		}
		// Set before the ad request, so a second tap during the ad does nothing until a callback
		// clears the flag.
		this.lockButton = true;
		MutluAdsManager mutluAdsManager = new MutluAdsManager();
		mutluAdsManager.onRewardedAdFinished += this.HandleRewardedAdFinished;
		mutluAdsManager.onRewardedAdSkipped += this.HandleRewardedAdSkipped;
		mutluAdsManager.onVideoStarted += this.HandleVideoStarted;
		mutluAdsManager.onPanelOpened += this.HandlePanelOpened;
		mutluAdsManager.onPanelClosed += this.HandlePanelClosed;
		mutluAdsManager.onVideoInCompletion += this.HandleVideoInCompletion;
		mutluAdsManager.onInternetNotAvaible += this.HandleInternetNotAvailable;
		// The fail video passes 0 as the last argument, while the success video passes the level's
		// gold.
		mutluAdsManager.ShowMediationReworkedAd("RewardedVideo", "RewardedVIdeoPanel", 0f);
	}

	public void OnFailNoThanksClick()
	{
		if (this.lockButton)
		{
			return;
		}
		this.lockButton = true;
		// The flag stays set, so no other button responds during the half-second wait before
		// NoThanks resets the game.
		this.noThanksCor = base.StartCoroutine(this.NoThanks());
	}

	public void OnSuccessVideoClick()
	{
		if (this.lockButton)
		{
			return;
		}
		this.lockButton = true;
		MutluAdsManager mutluAdsManager = new MutluAdsManager();
		mutluAdsManager.onRewardedAdFinished += this.HandleRewardedAdFinished;
		mutluAdsManager.onRewardedAdSkipped += this.HandleRewardedAdSkipped;
		mutluAdsManager.onVideoStarted += this.HandleVideoStarted;
		mutluAdsManager.onPanelOpened += this.HandlePanelOpened;
		mutluAdsManager.onPanelClosed += this.HandlePanelClosed;
		mutluAdsManager.onVideoInCompletion += this.HandleVideoInCompletion;
		mutluAdsManager.onInternetNotAvaible += this.HandleInternetNotAvailable;
		mutluAdsManager.ShowMediationReworkedAd("RewardedVideo", "RewardedVIdeoPanel", this.myGoldAmount);
	}

	public void OnSuccessNoThanksClick()
	{
		if (this.lockButton)
		{
			return;
		}
		// Unlike the fail path, this closes the panel at once and leaves the flag untouched, since
		// OnDisable clears it.
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// The success video pays the level's gold once more; the fail video skips the level.
	/// </summary>
	private void HandleRewardedAdFinished()
	{
		// On success the coin label is rewritten from the currency total after adding, and the
		// panel closes. On fail it stays open while the next level opens.
		if (this.whichUI == MutluUIManager.UIType.Success)
		{
			CurrencyManager.Instance.AddMoney(this.myGoldAmount);
			UIManager.Instance.coinText.GetComponent<Text>().text = CurrencyManager.Instance.GetPlayerMoney().ToString();
			base.gameObject.SetActive(false);
			return;
		}
		LevelData.PassLevel(false);
		GameManager.Instance.OpenNextLevel();
	}

	private void HandleRewardedAdSkipped()
	{
		this.lockButton = false;
	}

	/// <summary>
	/// Nothing to do while the ad plays: the buttons stay locked.
	/// </summary>
	private void HandleVideoStarted()
	{
	}

	private void HandlePanelOpened()
	{
	}

	private void HandlePanelClosed()
	{
		this.lockButton = false;
	}

    private void HandleVideoInCompletion()
	{
		this.lockButton = false;
	}

	private void HandleInternetNotAvailable()
	{
		Debug.Log("No internet connection");
		this.lockButton = false;
	}

	public MutluUIManager.UIType whichUI;

	public Image FailFillBar;

	public GameObject FailNoThanksButton;

	public GameObject FailVideoButton;

	public Text SuccessReward;

	public Text SuccessTitle;

	public GameObject SuccessOk;

	public GameObject[] SuccessMultplyTexts;

	public GameObject SuccessNoThanksButton;

	public GameObject SuccessVideoButton;

	private Coroutine noThanksCor;

	private bool lockButton;

	[Header("I dunno")]
	[SerializeField]
	private GameObject fillbarParent;

	[SerializeField]
	private float fillbarAddedAmount;

	/// <summary>
	/// Goal for both bars: it is the divisor for each fill and the number after the slash, where it
	/// is truncated to int.
	/// </summary>
	[SerializeField]
	private float openFillbarAfter;

	[SerializeField]
	private Image fillbarFG;

	[SerializeField]
	private Text fillbarTxt;

	private int myGoldAmount;

	public enum UIType
	{
		Success,
		Fail
	}
}

public partial class MutluUIManager
{
	/// <summary>
	/// After a short wait the fail panel closes and the level is retried.
	/// </summary>
	private System.Collections.IEnumerator NoThanks()
	{
		yield return new WaitForSeconds(0.5f);
		GameManager.Instance.ResetGame();
		base.gameObject.SetActive(false);
	}
}
