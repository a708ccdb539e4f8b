using UnityEngine;

public class JumpParabolController : MonoBehaviour
{
	public void ShowTrajectory(Vector3 position, Vector3 force)
	{
	}

	public void HideTrajectory()
	{
	}

	public Transform parabolEnder;

	public Transform parabolMid;
}
