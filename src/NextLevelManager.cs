using UnityEngine;

/// <summary>
/// On each level root: Hit ends that level as won.
/// </summary>
public class NextLevelManager : MonoBehaviour
{
	public void Hit()
	{
		GameManager.Instance.SetLevelSuccessUI(0f);
	}
}
