/*
 * Plays the end of a level: after a two-second wait the door opens, the player moves into the van
 * and the door closes, each step followed by a delay from the Times settings. The outcome follows:
 * in a multiplayer level a stored "PowerUps" value below 9 gives a failure with a red light, a cry
 * sound and a failed-level report; every other case gives a success with a green light, a cheer
 * and the next level queued. The player animator's bools are set and cleared stage by stage.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class VanEndGame : MonoBehaviour
{
    [SerializeField] private Animator door;
    [SerializeField] private Animator player;

    [SerializeField] private ParticleSystem confetti;
    
    [System.Serializable]
    public struct Times
    {
        /// <summary>
        /// Each Times field is a wait in seconds after the matching step of the end sequence.
        /// </summary>
        public float doorOpen;
        public float getInTheCar;
        public float doorClose;
        public float fail;
        public float success;
    }

    public Light gameLight;

    public Times times;

    public void AnimateEndGame()
    {
        StartCoroutine(AnimateEndGameCoroutine());
    }

    private IEnumerator AnimateEndGameCoroutine()
    {
        // A fixed two-second pause comes before the door opens; it is not part of Times.
        yield return new WaitForSeconds(2f);
        OpenDoorAnimation();
        yield return new WaitForSeconds(times.doorOpen);
        GetInTheCarAnimation();
        yield return new WaitForSeconds(times.getInTheCar);
        CloseDoorAnimation();
        yield return new WaitForSeconds(times.doorClose);
        if (LevelUIManager.Instance.isLevelMultiplayer)
        {
            // A missing key reads as 3 and so fails; a stored 9 or more succeeds.
            if (PlayerPrefs.GetFloat("PowerUps", 3f) < 9f)
            {
                Fail();
                yield return new WaitForSeconds(times.fail);
                LevelManager.Instance.LevelFailed();
                yield break;
            }
            else
                Success();
        }
        else
            Success();
        
        // A success reports the win and queues the next level with the success delay; a failure
        // has left above, after the fail delay.
        LevelManager.Instance.LevelSuccess();
        GameManager.LevelManager.GoNextLevel(times.success);
        
        // Confetti plays only after a success.
        confetti.Play();
    }

    private void OpenDoorAnimation()
    {
        // Clears the flags left from play before the door opens; Fail is switched on again right
        // after the trigger.
        player.SetBool("Cheer", false);
        player.SetBool("Struggle", false);
        player.SetBool("Fail", false);
        door.SetTrigger("Open");
        player.SetBool("Fail",true);
        
    }

    private void GetInTheCarAnimation()
    {
        player.SetBool("Fail",false);
        player.SetBool("Struggle",true);
        // Moves the player to local (0, 0, 0.8) over one second while the coroutine waits
        // getInTheCar seconds, so a shorter wait lets the door close before the move ends.
        DOVirtual.Vector3(player.transform.localPosition, new Vector3(0f, 0f, 0.8f), 1f, a =>
        {
            player.transform.localPosition = a;
        });
    }
    
    private void CloseDoorAnimation()
    {
        player.SetBool("Struggle", false);
        // Sit stays set afterwards; Success then adds Cheer, or Fail adds Fail.
        player.SetBool("Sit", true);
        door.SetTrigger("Close");
    }

    /// <summary>
    /// Public, so it can also be called outside the end sequence; it sets the light, sound,
    /// animation and analytics event but reports no result to the level managers.
    /// </summary>
    public void Success()
    {
        gameLight.color = Color.green;
        SoundManager.Instance.PlayOneShotWithTransitions(SoundManager.Instance.cheer);
        player.SetBool("Cheer", true);

        var eventData =
            new FirebaseObjects.CustomFirebaseEvent("drive_ons", "good");
        FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData);
    }

    public void Fail()
    {
        gameLight.color = Color.red;
        SoundManager.Instance.PlayOneShotWithTransitions(SoundManager.Instance.cry);
        player.SetBool("Fail", true);
        
        var eventData =
            new FirebaseObjects.CustomFirebaseEvent("drive_ons", "bad");
        FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData);
    }
}
