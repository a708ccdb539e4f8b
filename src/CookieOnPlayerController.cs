/*
 * Component with empty Start and Update, holding no state.
 */
using UnityEngine;

public class CookieOnPlayerController : MonoBehaviour
{
	private void Start()
	{ }

	private void Update()
	{ }
}
