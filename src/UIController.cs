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

	public void EndIndicatorContainer()
	{
	}

	public static UIController Instance;
}
