/*
 * Turns mouse input into needle actions while input is unlocked. A press starts
 * NeedleDropController's stability bar and, 0.25 s later, the needle animation. A hold lowers the
 * needle and draws a line to it, and a release stops the bar and hides the line.
 * Lock_AnimateCookie locks input and hands off to the cookie's stage 3.
 */
using UnityEngine;

public class NeedleController : MonoBehaviour, LevelItem
{
	[HideInInspector] public Animator m_Animator;
	[HideInInspector] public bool isInputLocked;

	[SerializeField] private CookieController cookieController;
	[SerializeField] private NeedleDropController needleDropController;
	[SerializeField] private ParticleSystem particleSystem;
	[SerializeField] private DrawLine drawLine;
	private Vector3 startPosition;

	/*
	 * NeedleController SETUP
	 */
	public void OnLevelInit()
	{
		m_Animator = GetComponent<Animator>();
		m_Animator.SetInteger("NeedleCount", 0);
		startPosition = transform.localPosition;
	}

	public void OnLevelRefresh()
	{
		// Unlocks input after a fail and puts back the needle that holding lowered.
		isInputLocked = false;
		m_Animator.SetInteger("NeedleCount", 0);
		transform.localPosition = startPosition;
	}

	/* 
	 * NeedleController INPUT
	 */
	public void Update()
	{
		// The lock is checked first, so after a fail or the final stage every button is ignored
		// until refresh.
		if (isInputLocked)
			return;

		// The else-if chain handles one case per frame, so the press frame does not also count as
		// a hold.
		if (Input.GetMouseButtonDown(0))
			OnInputDown();

		else if (Input.GetMouseButton(0))
			OnInputHold();

		else if (Input.GetMouseButtonUp(0))
			OnInputUp();
	}

	private void OnInputDown()
	{
		needleDropController.OnInputDown();

		SimpleTimer.instance.CreateTimer(0.25f, () => StartNeedleAnimation());
	}

	private void OnInputHold()
	{
		// Moves down 10 units per second in local space, which is about 0.17 units per frame at 60
		// fps.
		transform.Translate(-Vector3.up * 10 * Time.deltaTime);
		drawLine.UpdateLine(transform.position);
	}
	
	public void OnInputUp()
	{
		needleDropController.OnInputUp();

		drawLine.ResetLineRend();
	}
	/*
	 * NeedleController FUNCTIONS
	 */
	public void SetLockedState(bool _isLocked)
	{
		isInputLocked = _isLocked;
	}

	public void StartNeedleAnimation()
	{
		m_Animator.SetInteger("NeedleCount", 1);
	}

	/*
	 * NeedleController ANIMATOR
	 */
	public void Lock_AnimateCookie(int partnumber)
	{
		isInputLocked = true;
		GameManager.Instance.levelUIController.cameraButton.transform.GetChild(0).gameObject.SetActive(false);
		// Only part 1 starts a cookie stage. Any other value just locks input and hides the camera
		// button's child.
		switch (partnumber)
		{
			case 1:
				cookieController.AnimateCookie(3);
			break;
		}
	}

	public void OnLevelEnd()
	{
		// Advances the game state machine two seconds after the level ends.
		SimpleTimer.instance.CreateTimer(2, () =>
		{
			GameManager.Instance.fSM.Next();
		});
	}
}
