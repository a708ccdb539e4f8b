using System;
using System.Collections.Generic;
using UnityEngine;

public class ShooterCharMover : MonoBehaviour
{
	public void Init()
	{
		for (int i = 0; i < bots.Length; i++)
		{
			botsData[i].firstPos = bots[i].position;
		}
	}
	private void Update()
	{
		MoveChar(1f);
	}
	public void StopChars(int lightCount, bool last)
	{
		isMove = false;
		endGame = last;
		lastManCount = deathCount;
		for (int i = 0; i < bots.Length; i++)
		{
			if (botsData[i].death == false && botsData[i].lightCount == lightCount)
			{
				Balance(bots[i], botsData[i]);
				OpenShooterIcon(bots[i], botsData[i]);
				lastManCount++;
			}
		}
		// A red that catches nobody goes on at once.
		if (lastManCount == deathCount)
			AllDown();
	}
	private void Balance(Transform bot, ShooterCharMover.CharsData data)
	{
		data.balance = true;
		MUST_Animator.GetInstance().SetBool(bot.gameObject, Hashes.Balance, true);
	}
	public void Death(Transform bot)
	{
		CharsData data = botsData[GetIndexCount(bot)];
		// Only a bot caught moving on this red can be shot.
		if (data.balance == false)
			return;
		data.balance = false;
		data.death = true;
		bot.GetChild(0).gameObject.SetActive(false);
		MUST_Animator.GetInstance().SetBool(bot.gameObject, Hashes.Diying, true);
		deathCount++;
		if (deathCount < GetLastManCounts())
			return;
		AllDown();
	}
	/// <summary>
	/// Every bot flagged on this red is down: the last red wins, any other lets the bots run again.
	/// </summary>
	private void AllDown()
	{
		tabTopEleminate.SetActive(false);
		if (endGame)
			levelController.LevelSuccess();
		else
			isMove = true;
	}
	public void MoveChar(float time)
	{
		if (isMove == false)
			return;
		for (int i = 0; i < bots.Length; i++)
		{
			if (botsData[i].death == false)
				Moving(bots[i], botsData[i], time);
		}
	}
	private void Moving(Transform tr, ShooterCharMover.CharsData data, float time)
	{
		tr.position = Vector3.MoveTowards(tr.position, data.movePos, data.speed * time * Time.deltaTime);
	}
	private int GetIndexCount(Transform bot)
	{
		return Array.IndexOf(bots, bot);
	}
	private void OpenShooterIcon(Transform bot, ShooterCharMover.CharsData data)
	{
		bot.GetChild(0).gameObject.SetActive(true);
	}
	/// <summary>
	/// The death count at which every bot flagged on this red is down.
	/// </summary>
	private int GetLastManCounts()
	{
		return lastManCount;
	}
	public void Refresh()
	{
		isMove = false;
		endGame = false;
		deathCount = 0;
		for (int i = 0; i < bots.Length; i++)
		{
			bots[i].position = botsData[i].firstPos;
			botsData[i].death = false;
			botsData[i].balance = false;
			bots[i].GetChild(0).gameObject.SetActive(false);
			bots[i].GetComponentInChildren<Animator>().Rebind();
		}
		tabTopEleminate.SetActive(false);
	}
	/// <summary>
	/// The bots, in the order of botsData: botsData[i] belongs to bots[i]. Each bot's first child is
	/// its target icon.
	/// </summary>
	[SerializeField]
	private Transform[] bots;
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
		public Vector3 firstPos;
	}
}
