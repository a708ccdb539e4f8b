using UnityEngine;

public class SaveManager
{
	public static SaveManager Instance { get; } = new SaveManager();

	public SaveManager.SaveData ActiveData = new SaveManager.SaveData();

	public class SaveData
	{
		/// <summary>
		/// Kept in PlayerPrefs, so the count survives a restart.
		/// </summary>
		public int first_complete_level
		{
			get
			{
				return PlayerPrefs.GetInt("first_complete_level", 0);
			}
			set
			{
				PlayerPrefs.SetInt("first_complete_level", value);
			}
		}
	}
}
