using UnityEngine;

/// <summary>
/// Public fields are serialized by Unity, so they can be assigned in the Inspector.
/// </summary>
public class MisketSolo : MonoBehaviour
{
	public Rigidbody rb;
	public float initialAngle;
	public Transform parentTransform;

	public void Init() { }

	public void ActivateMarble() { }

	public void ShootRubber(Vector3 Target, float Angle) { }

	public GameObject[] pathCreator;

	public void StartPath() { }
}
