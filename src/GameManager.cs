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
		// Fail state is set at once, while the fail screen popup is closed only after a 0.2 second
		// delay.
		HapticManager.LightFeedback();
		base.StartCoroutine(this.RunAfter(0.2f, delegate
		{
			UIController.Instance.ClosePopup(this.failScreen, 0f, true);
			Debug.Log("a");
		}));
		this.ChangeGameState(GameStates.FAIL);
	}

	/// <summary>
	/// Screen opening and state change both wait for the delay, so the state stays unchanged until
	/// then; isSubEnded is ignored.
	/// </summary>
	public void SetLevelFailed(float _waitBeforeFailScreen, bool isSubEnded = false)
	{
		base.StartCoroutine(this.RunAfter(_waitBeforeFailScreen, delegate
		{
			UIController.Instance.OpenPopup(this.failScreen, 0f, true);
			this.ChangeGameState(GameStates.FAIL);
		}));
	}

	public void SetLevelSuccess(float _waitBeforeFailScreen, bool isSubEnded = false)
	{
		base.StartCoroutine(this.RunAfter(_waitBeforeFailScreen, delegate
		{
			UIController.Instance.OpenPopup(this.successScreen, 0f, true);
			this.ChangeGameState(GameStates.SUCCESS);
		}));
	}

	/// <summary>
	/// Unlike SetLevelSuccess, haptics fire immediately, before the delayed popup.
	/// </summary>
	public void SetLevelSuccessUI(float _waitBeforeFailScreen)
	{
		HapticManager.HeavyFeedback();
		base.StartCoroutine(this.RunAfter(_waitBeforeFailScreen, delegate
		{
			UIController.Instance.OpenPopup(this.successScreen, 0f, true);
			this.ChangeGameState(GameStates.SUCCESS);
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

	public void ResetGame()
	{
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

	public void ChangeGameState(GameStates _newState)
	{
		this.gameStates = _newState;
		switch (this.gameStates)
		{
		// Both end states close the indicator and request an interstitial; UIController may be
		// null here, AdsManager is not checked.
		case GameStates.FAIL:
		case GameStates.SUCCESS:
		{
			UIController instance = UIController.Instance;
			if (instance != null)
			{
				instance.EndIndicatorContainer();
			}
			AdsManager.Instance.ShowFullAdsWithDelay(AdsManager.Instance.intertistialAdLowerLimit, null);
			return;
		}
		default:
			return;
		}
	}

	/// <summary>
	/// Action runs after the wait in scaled time, so a zero timeScale holds it.
	/// </summary>
	private IEnumerator RunAfter(float _time, Action action)
	{
		yield return new WaitForSeconds(_time);
		action();
		yield break;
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

	public void LevelCheckLevelData()
	{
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

	public LevelUIController levelUIController;

	public CookieLevelController cookieLevelController;

	public FSM fSM = new FSM();
}
