using UnityEngine;

public class RedLightMainCharController : MonoBehaviour
{
	public void Init()
	{
	}
	public void Move(float time)
	{
	}
	/// <summary>
	/// Unity calls this only when the other collider is a trigger or this collider is one, and at
	/// least one of them has a Rigidbody.
	/// </summary>
	private void OnTriggerEnter(Collider collision)
	{
	}
	public void Death()
	{
	}
	public void Stopping()
	{
	}
	private void ReturnCamera()
	{
	}
	public void Refresh()
	{
	}
	private Animator charAnim;
	[SerializeField]
	private float speed;
	/// <summary>
	/// Start position kept from the Inspector, so the character can be put back there on refresh.
	/// </summary>
	[SerializeField]
	private Vector3 firstPos;
	[SerializeField]
	private ParticleSystem confetti;
	[SerializeField]
	private RedLightLevelController levelController;
	/// <summary>
	/// Two separate flags, so reaching the finish and being caught are tracked independently.
	/// </summary>
	private bool finish;
	private bool death;
}
