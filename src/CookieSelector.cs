/*
 * Clicking this object's collider makes the level controller aim the camera at entry selectionN.
 */
using UnityEngine;

public class CookieSelector : MonoBehaviour
{
	[SerializeField] private CookieLevelController levelController;
	[SerializeField] private int selectionN;

	/*
	 *  CookieSelector FUNCTION
	 */
	private void OnMouseDown()
	{
		levelController.SelectionCookie(selectionN);
	}
}
