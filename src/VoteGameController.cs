/*
 * Runs a vote level in which two crowds show equal vote counts and the player taps a button on
 * either side. ButtonPressed locks all buttons, hides the tutorial hints, turns the character
 * toward the chosen side and opens a confirm panel. USurePanelChoosie then either adds one vote to
 * that side and reports success to LevelManager, or turns the character back and unlocks the
 * buttons. OnLevelRefresh undoes the tween and the panel, then runs OnLevelInit again.
 */
using System.Collections.Generic;
using DG.Tweening;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

[Token(Token = "0x2000072")]
public class VoteGameController : MonoBehaviour, LevelItem
{
	[Token(Token = "0x6000477")]
	[Address(RVA = "0x5AC804", Offset = "0x5AC804", VA = "0x5AC804", Slot = "4")]
	public void OnLevelInit()
	{
		// Captured on each init. OnLevelRefresh puts the rotation back first, so this reads the
		// original angle and not one left by a rotate tween.
		this.startRot = this.charAnimator.transform.localEulerAngles;
		// Both sides start level, so the player's vote decides.
		int peopleCount = Random.Range(90, 100);
		// The int overload excludes 100, so each side starts at a value from 90 to 99.
		this.SetTextSide(peopleCount, this.okeyText);
		this.SetTextSide(peopleCount, this.xText);
		this.RandomizeAnims();
		this.tutorialText.SetActive(true);
		this.tutorialLeft.SetActive(true);
		this.tutorialRight.SetActive(true);
		// Opening the buttons lets VoteLevelButtonController pass clicks on.
		foreach (VoteLevelButtonController button in this.voteLevelButtons)
			button.isOpen = true;
	}

	[Token(Token = "0x6000478")]
	[Address(RVA = "0x5ACFF0", Offset = "0x5ACFF0", VA = "0x5ACFF0", Slot = "5")]
	public void OnLevelRefresh()
	{
		// Stops any running rotate tween so it cannot overwrite the reset angle.
		this.charAnimator.transform.DOKill();
		this.charAnimator.transform.localEulerAngles = this.startRot;
		this.uIAnimator.gameObject.SetActive(false);
		this.OnLevelInit();
	}

	[Token(Token = "0x6000479")]
	[Address(RVA = "0x5AD270", Offset = "0x5AD270", VA = "0x5AD270")]
	public void SetSideNumberUp(bool isLeftSide)
	{
		List<TextMesh> texts = isLeftSide ? this.okeyText : this.xText;
		// Only the first text is read, so the list must not be empty; SetTextSide keeps all of a
		// side's texts equal. For example, with "95" shown, every text on that side becomes "96".
		this.SetTextSide(this.GetOneUP(texts[0].text), texts);
	}

	[Token(Token = "0x600047A")]
	[Address(RVA = "0x5AD444", Offset = "0x5AD444", VA = "0x5AD444")]
	public void OpenPanelSure()
	{
		// Activating the panel plays its opening state.
		this.uIAnimator.gameObject.SetActive(true);
		this.SetPanelText();
	}

	[Token(Token = "0x600047B")]
	[Address(RVA = "0x5AD6DC", Offset = "0x5AD6DC", VA = "0x5AD6DC")]
	public void USurePanelChoosie(bool isYes)
	{
		this.uIAnimator.gameObject.SetActive(false);
		if (isYes)
		{
			// O is the left side, X (terminate) the right.
			this.SetSideNumberUp(!this.pendingTerminate);
			// Success is reported only on a yes; a no leaves the level running.
			LevelManager.Instance.LevelSuccess();
			return;
		}
		this.charAnimator.transform.DOLocalRotate(this.startRot, 0.5f);
		// Reopening the buttons lets the player choose again.
		foreach (VoteLevelButtonController button in this.voteLevelButtons)
			button.isOpen = true;
	}

	[Token(Token = "0x600047C")]
	[Address(RVA = "0x5AD8B4", Offset = "0x5AD8B4", VA = "0x5AD8B4")]
	public void ButtonPressed(bool isTerminate)
	{
		// Must be set before OpenPanelSure, since SetPanelText and USurePanelChoosie both read it.
		this.pendingTerminate = isTerminate;
		foreach (VoteLevelButtonController button in this.voteLevelButtons)
			button.isOpen = false;
		this.tutorialText.SetActive(false);
		this.tutorialLeft.SetActive(false);
		this.tutorialRight.SetActive(false);
		// Terminate turns toward rightRot, the X side; continue turns toward leftRot.
		this.charAnimator.transform.DOLocalRotate(isTerminate ? this.rightRot : this.leftRot, 0.5f);
		this.OpenPanelSure();
	}

	[Token(Token = "0x600047D")]
	[Address(RVA = "0x5ACD50", Offset = "0x5ACD50", VA = "0x5ACD50")]
	private void SetTextSide(int peopleCount, List<TextMesh> texts)
	{
		foreach (TextMesh text in texts)
			text.text = peopleCount.ToString();
	}

	[Token(Token = "0x600047E")]
	[Address(RVA = "0x5AD4B8", Offset = "0x5AD4B8", VA = "0x5AD4B8")]
	private void SetPanelText()
	{
		this.uIQuestion.text = this.pendingTerminate ? "ARE YOU SURE YOU WANT TO END THE GAME?" : "ARE YOU SURE YOU WANT TO CONTINUE THE GAME?";
	}

	[Token(Token = "0x600047F")]
	[Address(RVA = "0x5ACB3C", Offset = "0x5ACB3C", VA = "0x5ACB3C")]
	private void RandomizeAnims()
	{
		// A random speed per character, so the crowd does not move in step.
		foreach (Animator animator in this.leftSideChars)
			animator.speed = Random.Range(0.8f, 1.2f);
		foreach (Animator animator in this.rightSideChars)
			animator.speed = Random.Range(0.8f, 1.2f);
	}

	[Token(Token = "0x6000480")]
	[Address(RVA = "0x5AD3C8", Offset = "0x5AD3C8", VA = "0x5AD3C8")]
	private int GetOneUP(string str)
	{
		// A text that does not parse counts as 0.
		int.TryParse(str, out int peopleCount);
		// For example, "97" gives 98, and a text that does not parse gives 1.
		return peopleCount + 1;
	}

	[Token(Token = "0x400034B")]
	[FieldOffset(Offset = "0xC")]
	[SerializeField]
	private Animator camAnimator;

	[Token(Token = "0x400034C")]
	[FieldOffset(Offset = "0x10")]
	[SerializeField]
	private Animator charAnimator;

	[Token(Token = "0x400034D")]
	[FieldOffset(Offset = "0x14")]
	[SerializeField]
	private Animator uIAnimator;

	[Token(Token = "0x400034E")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private List<TextMesh> okeyText;

	[Token(Token = "0x400034F")]
	[FieldOffset(Offset = "0x1C")]
	[SerializeField]
	private List<TextMesh> xText;

	[Token(Token = "0x4000350")]
	[FieldOffset(Offset = "0x20")]
	[SerializeField]
	private List<Animator> leftSideChars;

	[Token(Token = "0x4000351")]
	[FieldOffset(Offset = "0x24")]
	[SerializeField]
	private List<Animator> rightSideChars;

	[Token(Token = "0x4000352")]
	[FieldOffset(Offset = "0x28")]
	[SerializeField]
	private Text uIQuestion;

	[Token(Token = "0x4000353")]
	[FieldOffset(Offset = "0x2C")]
	[SerializeField]
	private List<VoteLevelButtonController> voteLevelButtons;

	[Token(Token = "0x4000354")]
	[FieldOffset(Offset = "0x30")]
	[SerializeField]
	private Vector3 leftRot;

	[Token(Token = "0x4000355")]
	[FieldOffset(Offset = "0x3C")]
	[SerializeField]
	private Vector3 rightRot;

	/// <summary>
	/// The angle that USurePanelChoosie and OnLevelRefresh return the character to.
	/// </summary>
	[Token(Token = "0x4000356")]
	[FieldOffset(Offset = "0x48")]
	private Vector3 startRot;

	[Token(Token = "0x4000357")]
	[FieldOffset(Offset = "0x54")]
	[SerializeField]
	private GameObject tutorialText;

	[Token(Token = "0x4000358")]
	[FieldOffset(Offset = "0x58")]
	[SerializeField]
	private GameObject tutorialLeft;

	[Token(Token = "0x4000359")]
	[FieldOffset(Offset = "0x5C")]
	[SerializeField]
	private GameObject tutorialRight;

	/// <summary>
	/// The side ButtonPressed chose, kept until the confirm panel's answer.
	/// </summary>
	private bool pendingTerminate;
}
