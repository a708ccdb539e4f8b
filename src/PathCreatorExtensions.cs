using PathCreation;
using UnityEngine;

public static class PathCreatorExtensions
{
	/// <summary>
	/// Turns the path's holder on the level to face the new target and arms the detector for the
	/// shot at it.
	/// </summary>
	public static void SetNewTargetAndStart(this PathCreator pathCreator, Transform target, MarbleDetector detector)
	{
		Transform holder = pathCreator.transform.parent;
		holder.rotation = Quaternion.LookRotation(new Vector3(target.position.x - holder.position.x, 0f, target.position.z - holder.position.z));
		detector.Reset();
	}
}
