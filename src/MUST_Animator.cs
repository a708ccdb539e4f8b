using UnityEngine;

/// <summary>
/// Sets animator values on the Animator of an object or of its children.
/// </summary>
public class MUST_Animator
{
	public static MUST_Animator GetInstance()
	{
		return MUST_Animator.instance;
	}

	public void SetBool(GameObject target, int hash, bool value)
	{
		target.GetComponentInChildren<Animator>().SetBool(hash, value);
	}

	/// <summary>
	/// Turns the layer fully on, sets the bool, and returns the Animator so the caller can turn the
	/// layer off again.
	/// </summary>
	public Animator SetMultipleLayer(GameObject target, int layer, int hash, bool value)
	{
		Animator animator = target.GetComponentInChildren<Animator>();
		animator.SetLayerWeight(layer, 1f);
		animator.SetBool(hash, value);
		return animator;
	}

	private static MUST_Animator instance = new MUST_Animator();
}
