using PathCreation;
using UnityEngine;

public static class PathCreatorExtensions
{
	public static void SetNewTargetAndStart(this PathCreator pathCreator, Transform target, MarbleDetector detector)
	{
	}
}
