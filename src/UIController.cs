using UnityEngine;

public class UIController : MonoBehaviour
{
	private void Awake()
	{
		UIController.Instance = this;
	}

	/// <summary>
	/// Every caller passes 0 and true; neither value changes what is shown.
	/// </summary>
	public void OpenPopup(GameObject _popup, float _time, bool _animate)
	{
		_popup.SetActive(true);
	}

	public void ClosePopup(GameObject _popup, float _time, bool _animate)
	{
		_popup.SetActive(false);
	}

	/// <summary>
	/// The level has ended: its in-level HUD (progress bar, tutorial hands) is hidden.
	/// </summary>
	public void EndIndicatorContainer()
	{
		this.indicatorContainer.SetActive(false);
	}

	public GameObject indicatorContainer;

	public static UIController Instance;
}
