using UnityEngine;

/// <summary>
/// Sits on a level's prefab and is what LevelManager calls when that level is shown, reset or failed.
/// </summary>
public class LevelSystem : MonoBehaviour
{
	public void OnLevelStart()
	{
	}

	public void OnReset()
	{
	}

	public void failed()
	{
	}

	public GameObject startPos;
}
