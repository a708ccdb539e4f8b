using UnityEngine;

/// <summary>
/// The aim's guide, drawn on this object's LineRenderer: a curve from the shot position over
/// parabolMid to parabolEnder. With no ender (after the first round) no guide is drawn.
/// </summary>
public class JumpParabolController : MonoBehaviour
{
	public void ShowTrajectory(Vector3 position, Vector3 force)
	{
		LineRenderer line = GetComponent<LineRenderer>();
		line.positionCount = parabolEnder != null ? 10 : 0;
		for (int i = 0; i < line.positionCount; i++)
		{
			float t = i / 9f;
			line.SetPosition(i, Vector3.Lerp(Vector3.Lerp(position, parabolMid.position, t), Vector3.Lerp(parabolMid.position, parabolEnder.position, t), t));
		}
	}

	public void HideTrajectory()
	{
		GetComponent<LineRenderer>().positionCount = 0;
	}

	public Transform parabolEnder;

	public Transform parabolMid;
}
