using UnityEngine;

/// <summary>
/// Animator parameter hashes, each from the parameter of the same name.
/// </summary>
public static class Hashes
{
	public static readonly int RedLightDancing = Animator.StringToHash("RedLightDancing");

	public static readonly int Diying = Animator.StringToHash("Diying");

	public static readonly int Running = Animator.StringToHash("Running");

	public static readonly int Balance = Animator.StringToHash("Balance");
}
