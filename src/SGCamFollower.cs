/*
 * Keeps a camera at a fixed offset from its target, taking that offset from firstPos. LateUpdate
 * moves the camera after targets move in Update, and cameraStop freezes it.
 */
using UnityEngine;

public class SGCamFollower : MonoBehaviour
{
	public void Init()
	{
		this.distance = this.firstPos - this.target.position;
	}
	private void LateUpdate()
	{
		if (!this.cameraStop)
			this.transform.position = this.target.position + this.distance;
	}
	public void Refresh()
	{
		this.transform.position = this.firstPos;
		this.transform.rotation = this.firstRotation;
		this.distance = this.firstPos - this.target.position;
	}
	[SerializeField]
	private Transform target;
	[SerializeField]
	private Vector3 firstPos;
	[SerializeField]
	private Quaternion firstRotation;
	private Vector3 distance;
	public bool cameraStop;
}
