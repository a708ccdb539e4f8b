using UnityEngine;

/// <summary>
/// The level's UI: GameManager holds it as levelUIController, and the van's ending asks it through Instance.
/// </summary>
public class LevelUIManager : MonoBehaviour
{
	private void Awake()
	{
		LevelUIManager.Instance = this;
	}

	/// <summary>
	/// Shows again the camera button's first child, which the cookie's win hides.
	/// </summary>
	public void OnLevelInit()
	{
		cameraButton.transform.GetChild(0).gameObject.SetActive(true);
	}

	public static LevelUIManager Instance;

	public GameObject cameraButton;

	public bool isLevelMultiplayer;
}
