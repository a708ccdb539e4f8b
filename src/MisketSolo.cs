using System.Collections;
using PathCreation;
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

	/// <summary>
	/// Sends the marble along its first path as the path lies now, aim included, at 15 units a
	/// second; the detector stops it where it lands.
	/// </summary>
	public void StartPath()
	{
		StartCoroutine(FollowPath(pathCreator[0].GetComponent<PathCreator>().path));
	}

	private IEnumerator FollowPath(VertexPath path)
	{
		for (float distance = 0f; distance < path.length; distance += 15f * Time.deltaTime)
		{
			transform.position = path.GetPointAtDistance(distance, EndOfPathInstruction.Stop);
			yield return null;
		}
	}
}
