using UnityEngine;

public class CameraController : MonoBehaviour
{
	private void Awake()
	{
		CameraController.instance = this;
	}

	/// <summary>
	/// Turns the main camera to the target while focus is asked; side and flip are not used here.
	/// </summary>
	public void SetCameraFocusTarget(Transform target, bool focus, CameraFocusSide side, bool flip)
	{
		if (focus)
		{
			this.maincam.transform.LookAt(target);
		}
	}

	public static CameraController instance;

	public GameObject maincam;
}
