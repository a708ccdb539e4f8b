/*
 * Runs the cookie's staged animation. A tap during play schedules AnimateCookie(1) after animTime
 * seconds. Stage 1 then calls ReturnToStart(2), which snaps the cookie into place after 0.7 s and
 * starts stage 2 after 2 s more. Stage 2 shows the countdown, steps the player, needle and cookie
 * animators, sends the camera along rotationPoints and tweens the pose. Stage 3 comes from
 * NeedleController.Lock_AnimateCookie and advances the game state machine. The three coroutine
 * handles are shared, and StopRoutines clears them before each stage and on reset. OnLevelInit
 * must run first, because it fetches the animator and records the start pose.
 */
using System.Collections.Generic;
using GarviLio;
using UnityEngine;

public class CookieController : MonoBehaviour, LevelItem
{
	[SerializeField] private CookieCamController cookieCamController;
	[SerializeField] private List<Vector3> rotationPoints;
	[SerializeField] private Vector3 movePoint;
	[SerializeField] private float animTime;
	[SerializeField] private Animator playerAnimator;
	[SerializeField] private NeedleController needleController;
	[SerializeField] private GameObject cookie_TimeCounter;

	/// <summary>
	/// Fetched in OnLevelInit, so every method here needs OnLevelInit to have run first.
	/// </summary>
	private Animator m_Animator;
	private Coroutine movementRoutine;
	private Coroutine rotationRoutine;
	/// <summary>
	/// Holds the pending SimpleTimer delay of the current stage. That coroutine runs on
	/// SimpleTimer, so StopRoutines stops it there and not on this component.
	/// </summary>
	private Coroutine stageRoutine;
	private Vector3 startPoint;
	private Vector3 startRotation;

	/*
	* CookieController SETUP
	*/
	public void OnLevelInit()
	{
		m_Animator = GetComponent<Animator>();
		m_Animator.SetInteger("AnimCount", 0);

		cookie_TimeCounter.SetActive(false);

		// Recorded here so that CookieReset can put the cookie back in this pose.
		startPoint = transform.position;
		startRotation = transform.rotation.eulerAngles;
	}

	/*
	 *  CookieController FUNCTIONS
	 */

	public void CrackCookie()
	{
		// Taps made while the game is not in the PLAY state are ignored.
		if (GameManager.Instance.gameStates == GameStates.PLAY)
		{
			GameSoundManager.instance.cookieCrack_SFX1.Play();

			// Stops any tween or stage timer still running from an earlier tap, so two tweens never
			// write the transform at once and the stages run once.
			StopRoutines();
			m_Animator.SetInteger("AnimCount", 0);
			stageRoutine = SimpleTimer.instance.CreateTimer(animTime, () =>
			{
				AnimateCookie(1);
			});
		}
	}
	public void LevelFailed()
	{
		playerAnimator.SetTrigger("level_failed");
	}
	public void CookieReset()
	{
		StopRoutines();
		cookieCamController.InitCam();

		playerAnimator.SetInteger("ObjCount", 0);
		needleController.m_Animator.SetInteger("NeedleCount", 0);
		m_Animator.SetInteger("AnimCount", 0);

		transform.position = startPoint;
		transform.rotation = Quaternion.Euler(startRotation);
	}
	/// <summary>
	/// CookieReset first restores the recorded pose and zeroes the animator counters, and then
	/// OnLevelInit records that restored pose again.
	/// </summary>
	public void OnLevelRefresh()
	{
		CookieReset();
		OnLevelInit();
	}

	/*
	 *  CookieController ANIMATION
	 */
	public void AnimateCookie(int partnumber)
	{
		// Each stage first cancels the previous stage's tweens and pending timer.
		StopRoutines();
		switch (partnumber)
		{
			case 1:
				m_Animator.SetInteger("AnimCount", 1);
					// The next step is stored in stageRoutine, so a new tap or a reset cancels it.
					// It reaches stage 2 about animTime + 0.7 + 2 s after this point.
					stageRoutine = SimpleTimer.instance.CreateTimer(animTime, () =>
					{
						ReturnToStart(2);
					});
			break;
			case 2:
				cookie_TimeCounter.SetActive(true);

				playerAnimator.SetInteger("ObjCount", 2);
				needleController.m_Animator.SetInteger("NeedleCount", 2);
				m_Animator.SetInteger("AnimCount", 2);
				cookieCamController.ReachTheDestination(rotationPoints);

				// Both tweens start from the current pose. Position goes to movePoint and the
				// Euler angles go to zero. Their handles are kept so that StopRoutines can halt
				// them.
				movementRoutine = StartCoroutine(SimpleTween.instance.TweenTo(transform.position, movePoint, 30, (value) =>
				{
					transform.position = value;
				}));

				rotationRoutine = StartCoroutine(SimpleTween.instance.TweenTo(transform.rotation.eulerAngles, Vector3.zero, 30, (value) =>
				{
					transform.rotation = Quaternion.Euler(value);
				}));
						
			break;
			case 3:
				cookie_TimeCounter.SetActive(false);

				// These two timers are not stored in stageRoutine, so StopRoutines does not cancel
				// them. The second one keeps the current height and moves the cookie to x 0, z 22.
				SimpleTimer.instance.CreateTimer(0.25f, () =>
				{
					GameSoundManager.instance.cookieCrack_SFX2.Play();
					GameManager.Instance.fSM.Next();
				});
				SimpleTimer.instance.CreateTimer(1f, () =>
				{
					transform.position = new Vector3(0, transform.position.y, 22);
				});
						
				playerAnimator.SetInteger("ObjCount", 3);
				needleController.m_Animator.SetInteger("NeedleCount", 3);
				m_Animator.SetInteger("AnimCount", 3);
			break;
		}
	}

	public void ReturnToStart(int partnumber)
	{
		// The inner timer is created first and replaces stageRoutine, so a stop after the 0.7 s
		// mark still cancels the pending stage. After that the pose is snapped to x 0, z 22 facing
		// 180°, with player and needle counters at 0 and the cookie counter at 2.
		stageRoutine = SimpleTimer.instance.CreateTimer(0.7f, () =>
		{
			stageRoutine = SimpleTimer.instance.CreateTimer(2f, () =>
			{
				AnimateCookie(partnumber);
			});

			transform.position = new Vector3(0, transform.position.y, 22);
			transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
			playerAnimator.SetInteger("ObjCount", 0);
			needleController.m_Animator.SetInteger("NeedleCount", 0);
			m_Animator.SetInteger("AnimCount", 2);
		});
	}

	private void StopRoutines()
	{
		// The handles stay null until their first start, so the checks skip stopping anything that
		// never ran.
		if (movementRoutine != null)
			StopCoroutine(movementRoutine);

		if (rotationRoutine != null)
			StopCoroutine(rotationRoutine);

		if (stageRoutine != null)
			SimpleTimer.instance.StopCoroutine(stageRoutine);
	}

}
