using UnityEngine;

public class CameraController : MonoBehaviour
{
	private void Awake()
	{
		CameraController.instance = this;
	}

	public void SetCameraFocusTarget(Transform target, bool focus, CameraFocusSide side, bool flip)
	{
	}

	public static CameraController instance;

	public GameObject maincam;
}
