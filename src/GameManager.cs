using System;
using System.Collections;
using GarviLio;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	private void Awake()
	{
		GameManager.Instance = this;
	}

	private void Start()
	{
		this.LevelCheckLevelData();
	}

	private void Update()
	{
	}

	public void LevelFailUI()
	{
		// Fail state is set at once, while the fail screen popup opens only after a 0.2 second
		// delay.
		if (!this.ChangeGameState(GameStates.FAIL))
		{
			return;
		}
		HapticManager.LightFeedback();
		base.StartCoroutine(this.RunAfter(0.2f, delegate
		{
			UIController.Instance.OpenPopup(this.failScreen, 0f, true);
		}));
	}

	/// <summary>
	/// Screen opening and state change both wait for the delay, so the state stays unchanged until
	/// then; isSubEnded is ignored.
	/// </summary>
	public void SetLevelFailed(float _waitBeforeFailScreen, bool isSubEnded = false)
	{
		base.StartCoroutine(this.RunAfter(_waitBeforeFailScreen, delegate
		{
			if (this.ChangeGameState(GameStates.FAIL))
			{
				UIController.Instance.OpenPopup(this.failScreen, 0f, true);
			}
		}));
	}

	public void SetLevelSuccess(float _waitBeforeFailScreen, bool isSubEnded = false)
	{
		base.StartCoroutine(this.RunAfter(_waitBeforeFailScreen, delegate
		{
			if (this.ChangeGameState(GameStates.SUCCESS))
			{
				UIController.Instance.OpenPopup(this.successScreen, 0f, true);
			}
		}));
	}

	/// <summary>
	/// Unlike SetLevelSuccess, an accepted win also fires haptics, with the popup.
	/// </summary>
	public void SetLevelSuccessUI(float _waitBeforeFailScreen)
	{
		base.StartCoroutine(this.RunAfter(_waitBeforeFailScreen, delegate
		{
			if (this.ChangeGameState(GameStates.SUCCESS))
			{
				HapticManager.HeavyFeedback();
				UIController.Instance.OpenPopup(this.successScreen, 0f, true);
			}
		}));
	}

	/// <summary>
	/// Default 3 second wait lets the success or fail screen show before the scene reloads.
	/// </summary>
	public void LoadNextLevel(float waitTime = 3f)
	{
		base.StartCoroutine(this.RunAfter(waitTime, delegate
		{
			this.OpenNextLevel();
		}));
	}

	/// <summary>
	/// Retry: the fail screen closes and the current level restarts in place.
	/// </summary>
	public void ResetGame()
	{
		UIController.Instance.ClosePopup(this.failScreen, 0f, true);
		UIController.Instance.OpenPopup(UIController.Instance.indicatorContainer, 0f, true);
		AppsFlyerManager.instance.SendLevelRESETEvent();
		LevelManager.Instance.OnLevelRefresh();
		this.ChangeGameState(GameStates.PLAY);
	}

	private void OnApplicationQuit()
	{
		GameplayDataManager.Instance.SaveToPref();
	}

	public void RefreshLevel()
	{
		// Remote config is reloaded before the scene load so the new level reads fresh values.
		RemoteConfigController.Instance.LoadSync();
		// Scenes are named by one-based level number, so stored level 0 loads scene "1".
		SceneManager.LoadScene((GameplayDataManager.Instance.AllStats.level + 1).ToString());
	}

	public bool ChangeGameState(GameStates _newState)
	{
		// A level ends once: a further result before the retry or the next level changes nothing.
		if ((this.gameStates == GameStates.FAIL || this.gameStates == GameStates.SUCCESS) && _newState != GameStates.PLAY)
		{
			return false;
		}
		this.gameStates = _newState;
		switch (this.gameStates)
		{
		// Both end states close the indicator and request an interstitial; UIController may be
		// null here, AdsManager is not checked. Then UIManager's result panel joins the screen.
		case GameStates.FAIL:
		case GameStates.SUCCESS:
		{
			UIController instance = UIController.Instance;
			if (instance != null)
			{
				instance.EndIndicatorContainer();
			}
			AdsManager.Instance.ShowFullAdsWithDelay(AdsManager.Instance.intertistialAdLowerLimit, null);
			if (_newState == GameStates.FAIL)
			{
				AppsFlyerManager.instance.SendLevelFailedEvent();
				UIManager.Instance.ShowFailed();
				return true;
			}
			AppsFlyerManager.instance.SendLevelEvent();
			FacebookManager.instance.SendLevelEvent(this.currentLevelIndex());
			UIManager.Instance.ShowSuccess();
			LevelData.PassLevel(false);
			this.LoadNextLevel();
			return true;
		}
		default:
			return true;
		}
	}

	/// <summary>
	/// Action runs after the wait in scaled time, so a zero timeScale holds it.
	/// </summary>
	private IEnumerator RunAfter(float _time, Action action)
	{
		yield return new WaitForSeconds(_time);
		action();
	}

	public void OpenHub()
	{
		UIController.Instance.OpenPopup(this.mainHub, 0f, true);
	}

	private void CloseHub()
	{
		UIController.Instance.ClosePopup(this.mainHub, 0f, true);
	}

	public void OpenNextLevel()
	{
		this.RefreshLevel();
	}

	public GameObject GetCurrentCam()
	{
		return null;
	}

	/// <summary>
	/// Loads the saved data, starts the services and the managers, and shows the saved level.
	/// </summary>
	public void LevelCheckLevelData()
	{
		LevelData.InitDatas();
		AppsFlyerManager.instance.Init();
		FacebookManager.instance.Init();
		ResolutionManager.instance.Init();
		UIManager.Instance.Init();
		this.ChangeGameState(GameStates.PLAY);
	}

	/// <summary>
	/// One-based, as LevelManager and the scene names count; LevelData keeps the zero-based index.
	/// </summary>
	public int currentLevelIndex()
	{
		return LevelData.currentLevelIndex + 1;
	}

	public static GameManager Instance;

	[HideInInspector]
	public GameStates gameStates;

	[SerializeField]
	private GameObject mainHub;

	[SerializeField]
	private GameObject failScreen;

	[SerializeField]
	private GameObject successScreen;

	[SerializeField]
	private SubScreenController subScreenController;

	private Coroutine stateChangeRoutine;

	[SerializeField]
	private GameObject passLogo;

	public static LevelManager LevelManager => global::LevelManager.Instance;

	public LevelUIManager levelUIController;

	public CookieLevelController cookieLevelController;

	public FSM fSM = new FSM();
}
