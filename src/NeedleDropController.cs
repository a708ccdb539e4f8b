using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NeedleDropController : MonoBehaviour, LevelItem
{
	private Animator m_Animator;

	[SerializeField] private CookieCamController cookieCamController;
	[SerializeField] private NeedleController needleController;
	[SerializeField] private CookieController cookieController;
	[SerializeField] private Image fillBar;
	public GameObject fillBarParent;
	/// <summary>
	/// Seconds of one press that fill the stability bar and crack the cookie.
	/// </summary>
	[SerializeField] private float stabilityTime = 2f;

	/// <summary>
	/// Started on press, stopped on release and refresh.
	/// </summary>
	private Coroutine stabilityRoutine;

	/*
	 * NeedleDropController SETUP
	 */
	public void OnLevelInit()
	{
		m_Animator = GetComponent<Animator>();
	}

	public void OnLevelRefresh()
	{
		if (stabilityRoutine != null)
			StopCoroutine(stabilityRoutine);
		// Resets the bar to empty and green, same as on release.
		fillBar.transform.localScale = new Vector3(0, 1, 1);
		fillBar.color = Color.green;
		fillBarParent.SetActive(false);
		m_Animator.SetInteger("DropCount", 0);
		needleController.OnLevelRefresh();

		// Re-fetches the Animator after it has already been used, so init must have run once
		// before a refresh.
		OnLevelInit();
	}
	/*
	 * NeedleDropController INPUT
	 */
	public void OnInputDown()
	{
		// Shows the pressure bar and starts the drop animation for the press.
		fillBarParent.SetActive(true);
		m_Animator.SetInteger("DropCount", 1);
		stabilityRoutine = StartCoroutine(Stability());
	}

	private IEnumerator Stability()
	{
		// Fills the bar while the needle is held, red in its last third; a full bar fails.
		for (float time = 0; time < stabilityTime; time += Time.deltaTime)
		{
			if (needleController.isInputLocked)
				yield break;
			fillBar.transform.localScale = new Vector3(time / stabilityTime, 1, 1);
			fillBar.color = time > stabilityTime * 2 / 3 ? Color.red : Color.green;
			yield return null;
		}
		LevelFailed();
	}

	public void OnInputUp()
	{
		if (stabilityRoutine != null)
			StopCoroutine(stabilityRoutine);

		fillBar.transform.localScale = new Vector3(0, 1, 1);
		fillBar.color = Color.green;
		fillBarParent.SetActive(false);
		m_Animator.SetInteger("DropCount", 0);
	}

	public void LevelFailed()
	{
		// Locks needle input on failure; NeedleController.OnLevelRefresh unlocks it.
		needleController.isInputLocked = true;
		Debug.Log("HATA");
		cookieController.LevelFailed();
		cookieCamController.CamToCharFail();
		LevelManager.Instance.LevelFailed();
	}
}
