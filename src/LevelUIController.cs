using UnityEngine;

public class LevelUIController : MonoBehaviour
{
	/// <summary>
	/// Shows again the camera button's first child, which the cookie's win hides.
	/// </summary>
	public void OnLevelInit()
	{
		cameraButton.transform.GetChild(0).gameObject.SetActive(true);
	}

	public GameObject cameraButton;
}
