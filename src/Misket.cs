using UnityEngine;

/// <summary>
/// A ground marble of the shooting level.
/// </summary>
public class Misket : MonoBehaviour
{
	/// <summary>
	/// The round's target is tinted; the input manager makes its colliders triggers.
	/// </summary>
	public void MarbleActive()
	{
		GetComponent<Renderer>().material.color = Color.yellow;
	}

	/// <summary>
	/// Back to a plain marble, no longer a target: its sphere collider is solid again.
	/// </summary>
	public void MarbleDiactive()
	{
		GetComponent<Renderer>().material.color = Color.white;
		GetMarbleSphereCollider().isTrigger = false;
	}

	public SphereCollider GetMarbleSphereCollider()
	{
		return base.GetComponent<SphereCollider>();
	}

	public BoxCollider GetMarbleBoxCollider()
	{
		return base.GetComponent<BoxCollider>();
	}
}
