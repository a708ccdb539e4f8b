/*
 * Moves the player character forward and plays its animations. It ends the level only once, either
 * on reaching a Finish trigger or on Death.
 */
using UnityEngine;

public class RedLightMainCharController : MonoBehaviour
{
	public void Init()
	{
		charAnim = GetComponentInChildren<Animator>();
	}
	public void Move(float time)
	{
		if (finish || death)
			return;
		// Distance scales with frame time: at speed 3 and time 1, a 0.02 s frame moves the
		// character 0.06 units along forward.
		transform.position += transform.forward * speed * time * Time.deltaTime;
		charAnim.SetBool(Hashes.Running, true);
	}
	private void OnTriggerEnter(Collider collision)
	{
		if (finish || death || !collision.CompareTag("Finish"))
			return;
		finish = true;
		charAnim.SetBool(Hashes.Running, false);
		confetti.Play();
		levelController.LevelSuccess();
	}
	public void Death()
	{
		if (finish || death)
			return;
		death = true;
		charAnim.SetBool(Hashes.Diying, true);
		levelController.LevelFail();
	}
	public void Stopping()
	{
		charAnim.SetBool(Hashes.Running, false);
	}
	private void ReturnCamera()
	{
	}
	public void Refresh()
	{
		Init();
		// Rebind returns the animator to its default state, clearing the dying or running flags
		// before finish and death are unlatched.
		charAnim.Rebind();
		transform.position = firstPos;
		finish = false;
		death = false;
	}
	private Animator charAnim;
	[SerializeField]
	private float speed;
	[SerializeField]
	private Vector3 firstPos;
	[SerializeField]
	private ParticleSystem confetti;
	[SerializeField]
	private RedLightLevelController levelController;
	private bool finish;
	private bool death;
}
