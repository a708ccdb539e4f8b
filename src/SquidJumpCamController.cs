using System;
using UnityEngine;

public class SquidJumpCamController : MonoBehaviour
{
	public void ChangeCamera(int index, Action onComplete = null)
	{
	}

	public void Swap()
	{
	}
}
