using UnityEngine;

/// <summary>
/// A ground marble of the shooting level.
/// </summary>
public class Misket : MonoBehaviour
{
	public void MarbleActive()
	{
	}

	public void MarbleDiactive()
	{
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
