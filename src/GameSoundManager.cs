/*
 * Holds two cookie-crack sound sources; Awake publishes the latest instance as instance.
 */
using UnityEngine;

public class GameSoundManager : MonoBehaviour
{
	private void Awake()
	{
		GameSoundManager.instance = this;
	}

	public static GameSoundManager instance;

	public AudioSource cookieCrack_SFX1;

	public AudioSource cookieCrack_SFX2;
}
