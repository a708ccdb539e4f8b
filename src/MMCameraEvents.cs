using UnityEngine;

/// <summary>
/// Sits on the main camera; the marble level sends it numbered camera events.
/// </summary>
public class MMCameraEvents : MonoBehaviour
{
	public void TriggerCameraEvent(int eventId, int value)
	{
	}
}
