using UnityEngine;

public class NextLevelManager : MonoBehaviour
{
	public void Hit()
	{
	}
}
