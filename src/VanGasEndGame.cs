/*
 * Plays the gas level's win sequence: confetti, a camera animation and a one-second fade of the
 * scene light to green. It then reports success to LevelManager and passes the success value to
 * GameManager's level manager to move on.
 */
using System.Collections;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200006F")]
public class VanGasEndGame : MonoBehaviour
{
	[Token(Token = "0x6000468")]
	[Address(RVA = "0x5AA198", Offset = "0x5AA198", VA = "0x5AA198")]
	public void Success()
	{
		this.confetti.Play();
		base.StartCoroutine(this.LightChanger());
		this.camAnimator.Play("CameraSuccess");
		LevelManager.Instance.LevelSuccess();
		GameManager.LevelManager.GoNextLevel(this.success);
	}

	[Token(Token = "0x6000469")]
	[Address(RVA = "0x5AA274", Offset = "0x5AA274", VA = "0x5AA274")]
	public IEnumerator LightChanger()
	{
		Color start = this.gameLight.color;
		// t grows by frame time, so the fade lasts about one second at any frame rate. Because the
		// loop exits with t just under 1, the line after it sets exact green.
		for (float t = 0f; t < 1f; t += Time.deltaTime)
		{
			this.gameLight.color = Color.Lerp(start, Color.green, t);
			yield return null;
		}
		this.gameLight.color = Color.green;
	}

	[Token(Token = "0x4000328")]
	[FieldOffset(Offset = "0xC")]
	public Light gameLight;

	[Token(Token = "0x4000329")]
	[FieldOffset(Offset = "0x10")]
	[SerializeField]
	private ParticleSystem confetti;

	[Token(Token = "0x400032A")]
	[FieldOffset(Offset = "0x14")]
	[SerializeField]
	private Animator camAnimator;

	/// <summary>
	/// Passed unchanged to GoNextLevel.
	/// </summary>
	[Token(Token = "0x400032B")]
	[FieldOffset(Offset = "0x18")]
	public float success;
}
