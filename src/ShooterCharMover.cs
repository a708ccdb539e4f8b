using System;
using System.Collections.Generic;
using UnityEngine;

public class ShooterCharMover : MonoBehaviour
{
	public void Init()
	{
	}
	private void Update()
	{
	}
	public void StopChars(int lightCount, bool last)
	{
	}
	private void Balance(Transform bot, ShooterCharMover.CharsData data)
	{
	}
	public void Death(Transform bot)
	{
	}
	public void MoveChar(float time)
	{
	}
	private void Moving(Transform tr, ShooterCharMover.CharsData data, float time)
	{
	}
	private int GetIndexCount(Transform bot)
	{
		return default(int);
	}
	private void OpenShooterIcon(Transform bot, ShooterCharMover.CharsData data)
	{
	}
	private int GetLastManCounts()
	{
		return default(int);
	}
	public void Refresh()
	{
	}
	[SerializeField]
	private List<ShooterCharMover.CharsData> botsData;
	[SerializeField]
	private ShooterLevelController levelController;
	[SerializeField]
	private GameObject tabTopEleminate;
	public bool isMove;
	public bool endGame;
	private int deathCount;
	private int lastManCount;
	/// <summary>
	/// Serializable, so each bot's settings can be edited as a list entry in the Inspector.
	/// </summary>
	[Serializable]
	public class CharsData
	{
		/// <summary>
		/// Each bot has its own target position and speed, so bots can advance at different rates.
		/// </summary>
		public Vector3 movePos;
		public float speed;
		public bool death;
		/// <summary>
		/// Compared against the lightCount passed to StopChars.
		/// </summary>
		public int lightCount;
		public bool success;
		public bool balance;
	}
}
