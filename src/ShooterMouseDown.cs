/*
 * Clicking this bot's collider asks the mover to shoot it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShooterMouseDown : MonoBehaviour
{
	private void OnMouseDown()
	{
		charMover.Death(transform);
	}
	[SerializeField]
	private ShooterCharMover charMover;
}
