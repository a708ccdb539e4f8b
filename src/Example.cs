/*
 * Keeps an on/off haptic setting in PlayerPrefs and shows it on a label and an image tint. Start
 * shows the stored state, Toggle flips and saves it, and TriggerTaptic plays a haptic only while
 * the setting is on.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;

public partial class Example : MonoBehaviour
{
	private void Start()
	{
		// A key that has never been set reads as 1, so haptics start out enabled.
		if (PlayerPrefs.GetInt(this.key, 1) == 1)
		{
			this.text.text = "TAPTIC ON";
			this.on = Color.green;
			this.off = this.on;
		}
		else
		{
			this.text.text = "TAPTIC OFF";
			this.on = Color.red;
			this.off = this.on;
		}
		this.tapticImage.color = this.on;
	}

	/// <summary>
	/// Plays the haptic named by a HapticTypes member, e.g. "LightImpact", while the setting is on.
	/// </summary>
	public void TriggerTaptic(string type)
	{
		if (PlayerPrefs.GetInt(this.key, 1) == 1)
		{
			// Case is ignored when matching the name, and a name that matches no member makes
			// Enum.Parse throw.
			MMVibrationManager.Haptic((HapticTypes)System.Enum.Parse(typeof(HapticTypes), type, true));
		}
	}

	public void Toggle()
	{
		if (PlayerPrefs.GetInt(this.key, 1) == 1)
		{
			PlayerPrefs.SetInt(this.key, 0);
			this.text.text = "TAPTIC OFF";
			this.on = Color.red;
			this.off = this.on;
		}
		else
		{
			PlayerPrefs.SetInt(this.key, 1);
			this.text.text = "TAPTIC ON";
			this.on = Color.green;
			this.off = this.on;
		}
		this.tapticImage.color = this.on;
	}

	[SerializeField]
	private Text text;

	[SerializeField]
	private Image tapticImage;

	[SerializeField]
	private Color on;

	[SerializeField]
	private Color off;
}

public partial class Example
{
	[SerializeField]
	private string key = HapticManager.Key;
}
