using UnityEngine;

public class LevelUIController : MonoBehaviour
{
	public void OnLevelInit()
	{
	}

	public GameObject cameraButton;
}
