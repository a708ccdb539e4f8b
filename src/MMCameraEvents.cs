using UnityEngine;

/// <summary>
/// Sits on the main camera; the marble level sends it numbered camera events.
/// Camera effects are not drawn here, so an event changes nothing.
/// </summary>
public class MMCameraEvents : MonoBehaviour
{
	public void TriggerCameraEvent(int eventId, int value)
	{
	}
}
