/*
 * Forwards a click on this object to VoteGameController with this button's side, but only while
 * isOpen is set. The game controller sets isOpen on every button and clears it while the confirm
 * panel is up.
 */
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000073")]
public class VoteLevelButtonController : MonoBehaviour
{
	[Token(Token = "0x6000487")]
	[Address(RVA = "0x5AE1E0", Offset = "0x5AE1E0", VA = "0x5AE1E0")]
	private void OnMouseDown()
	{
		if (this.isOpen)
			this.gameController.ButtonPressed(this.isTerminate);
	}

	[Token(Token = "0x400035A")]
	[FieldOffset(Offset = "0xC")]
	[SerializeField]
	private VoteGameController gameController;

	[Token(Token = "0x400035B")]
	[FieldOffset(Offset = "0x10")]
	[SerializeField]
	private bool isTerminate;

	[Token(Token = "0x400035C")]
	[FieldOffset(Offset = "0x11")]
	public bool isOpen;
}
