using UnityEngine;

public class MarbleDetector : MonoBehaviour
{
	public MisketSubInputManager inputManager;
	private bool isGameDone;

	public void Init() { }

	/// <summary>
	/// Unity calls this when a collider enters this trigger; one side needs a Rigidbody.
	/// </summary>
	private void OnTriggerEnter(Collider other) { }

	public void Reset() { }
}
