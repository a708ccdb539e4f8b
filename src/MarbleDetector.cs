using UnityEngine;

/// <summary>
/// Rides on the shot marble as a trigger. The first thing the marble reaches decides the shot: the
/// armed ground marble (its sphere collider is a trigger) is a hit, the ground is a miss; other
/// ground marbles are passed. The outcome then plays out on the input manager's callbacks.
/// </summary>
public class MarbleDetector : MonoBehaviour
{
	public MisketSubInputManager inputManager;
	private bool isGameDone;

	public void Init()
	{
		isGameDone = false;
	}

	/// <summary>
	/// Unity calls this when a collider enters this trigger; one side needs a Rigidbody.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		Misket misket = other.GetComponent<Misket>();
		if (isGameDone || (misket != null && !misket.GetMarbleSphereCollider().isTrigger))
			return;
		isGameDone = true;
		GetComponentInParent<MisketSolo>().StopAllCoroutines();
		if (misket != null)
		{
			inputManager.Invoke("SuccessFirstCallback", 0.3f);
			inputManager.Invoke("StartPathCallback", 0.5f);
			inputManager.Invoke("ContinuePath", 1f);
		}
		else
		{
			inputManager.Invoke("StartGunner", 0.5f);
			inputManager.Invoke("FailPath", 1f);
		}
	}

	public void Reset()
	{
		isGameDone = false;
	}
}
