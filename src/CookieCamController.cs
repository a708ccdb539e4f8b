/*
 * Drives a minigame camera between preset views, and each view also turns a matching set of scene
 * objects on or off. Every move first stops any running position and rotation tweens, then starts
 * new ones through the shared SimpleTween instance, so only the latest call moves the transform.
 * Level init records the fake box's local pose and refresh restores it, and both end on the
 * selection view. The crack view hands the box to physics, and a refresh makes it kinematic again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CookieCamController : MonoBehaviour, LevelItem
{
    [SerializeField] private PosRotVals cookieCrackCamPos;
    [SerializeField] private PosRotVals cookieDragCamPos;
    [SerializeField] private PosRotVals cookieSelectCamPos;
    [SerializeField] private PosRotVals cookieSitCamPos;
    [SerializeField] private GameObject mainChar;
    [SerializeField] private GameObject fakeChar;
    [SerializeField] private GameObject selectionEnv;
    [SerializeField] private GameObject sitEnv;
    [SerializeField] private GameObject stabilityBar;
    [SerializeField] private GameObject timer_BG;
    [SerializeField] private Animator mainCharAnimator;
    [SerializeField] private Animator fakeCharAnimator;
    [SerializeField] private Animator guardAnimator;
    [SerializeField] private GameObject tutorial;
    [SerializeField] private ParticleSystem successConfetti;
    [Header("Fake Box")]
    [SerializeField] private GameObject fakeBox;
    [SerializeField] private Rigidbody fakeBoxBody;
    /// <summary>
    /// Local pose of the fake box, captured by SaveFakeBox and written back by ResetFakeBox, so
    /// OnLevelInit has to run before any OnLevelRefresh.
    /// </summary>
    Vector3 localPos, localRot;
    [SerializeField] private List<GameObject> stageList;
    public int selectedLevel;
    private Coroutine movementRoutine, rotationRoutine;
    public Image redColorVignette;
    public Image blackVignette;

    /// <summary>
    /// Tweens position only, over duration seconds; because both routines are stopped, any rotation
    /// in progress halts at its current angle.
    /// </summary>
    public void CamDest(Vector3 destination, float duration)
    {
        StopRoutines();
        movementRoutine = StartCoroutine(SimpleTween.instance.TweenTo(transform.position, destination, duration, (value) => transform.position = value));
    }

    /// <summary>
    /// Puts the camera at once on the selection view, with the selection shown.
    /// </summary>
    public void InitCam()
    {
        StopRoutines();
        transform.position = cookieSelectCamPos.Position;
        transform.rotation = Quaternion.Euler(cookieSelectCamPos.Rotation);
        ShowStage(true, false);
    }

    /// <summary>
    /// The trace begins: the drag view's objects show and the camera turns through the points,
    /// one second each.
    /// </summary>
    public void ReachTheDestination(List<Vector3> points)
    {
        ShowStage(false, true);
        StopRoutines();
        rotationRoutine = StartCoroutine(TurnThrough(points));
    }

    /// <summary>
    /// Each step waits for the previous turn to end and reads its start angle afresh from
    /// eulerAngles, so three points take about three seconds in all.
    /// </summary>
    private IEnumerator TurnThrough(List<Vector3> points)
    {
        foreach (var point in points)
            yield return StartCoroutine(SimpleTween.instance.TweenTo(transform.eulerAngles, point, 1, (value) => transform.rotation = Quaternion.Euler(value)));
    }

    public void CamToCookieCrack()
    {
        MoveTo(cookieCrackCamPos);
        ShowStage(false, false);
        // With kinematic off, gravity and collisions move the box; ResetFakeBox makes it kinematic
        // again.
        fakeBoxBody.isKinematic = false;
    }

    public void CamToCookieDrag()
    {
        MoveTo(cookieDragCamPos);
        ShowStage(false, true);
    }

    public void CamToCharSuccess()
    {
        MoveTo(cookieSitCamPos);
        ShowStage(false, false);
        successConfetti.Play();
        // Both animators get the same trigger name, so each controller needs a "success" trigger,
        // and a "fail" one for CamToCharFail.
        fakeCharAnimator.SetTrigger("success");
        guardAnimator.SetTrigger("success");
    }

    public void CamToCharFail()
    {
        MoveTo(cookieSitCamPos);
        ShowStage(false, false);
        fakeCharAnimator.SetTrigger("fail");
        guardAnimator.SetTrigger("fail");
    }

    public void CamToPeopleStart()
    {
        MoveTo(cookieSelectCamPos);
        ShowStage(true, false);
    }

    public void CamToPeopleSit()
    {
        MoveTo(cookieSitCamPos);
        ShowStage(false, false);
    }

    public void CamZoomToCookieStart()
    {
        // Unlike CamToCookieCrack, this leaves the shown objects and the fake box's physics
        // unchanged.
        MoveTo(cookieCrackCamPos);
    }

    /// <summary>
    /// Tweens the camera to a preset in half a second.
    /// </summary>
    private void MoveTo(PosRotVals vals)
    {
        StopRoutines();
        movementRoutine = StartCoroutine(SimpleTween.instance.TweenTo(transform.position, vals.Position, 0.5f, (value) => transform.position = value));
        rotationRoutine = StartCoroutine(SimpleTween.instance.TweenTo(transform.eulerAngles, vals.Rotation, 0.5f, (value) => transform.rotation = Quaternion.Euler(value)));
    }

    /// <summary>
    /// The selection shows the cookies to choose; the drag shows the player's hands with the
    /// needle, the stability bar, the timer and the tutorial; the other views show the sitting
    /// characters.
    /// </summary>
    private void ShowStage(bool selection, bool drag)
    {
        selectionEnv.SetActive(selection);
        // sitEnv is always the opposite of selectionEnv, and fakeChar the opposite of mainChar, so
        // exactly one of each pair is active; ShowStage(false, true) shows sitEnv, mainChar, bar,
        // timer and tutorial.
        sitEnv.SetActive(!selection);
        mainChar.SetActive(drag);
        fakeChar.SetActive(!drag);
        stabilityBar.SetActive(drag);
        timer_BG.SetActive(drag);
        tutorial.SetActive(drag);
    }

    private void StopRoutines()
    {
        // Both fields are null until the first tween starts, so the checks cover a call before any
        // move.
        if (movementRoutine != null)
            StopCoroutine(movementRoutine);

        if (rotationRoutine != null)
            StopCoroutine(rotationRoutine);
    }

    public void OnLevelInit()
    {
        SaveFakeBox();
        InitCam();
    }

    /// <summary>
    /// Restores the box before the camera reset, so a box dropped in the crack view returns to its
    /// saved pose.
    /// </summary>
    public void OnLevelRefresh()
    {
        ResetFakeBox();
        InitCam();
    }

    void SaveFakeBox()
    {
        localPos = fakeBox.transform.localPosition;
        localRot = fakeBox.transform.localEulerAngles;
    }

    void ResetFakeBox()
    {
        fakeBox.transform.localPosition = localPos;
        fakeBox.transform.localEulerAngles = localRot;
        // Velocity is cleared so no leftover fall speed carries into the next release in
        // CamToCookieCrack.
        fakeBoxBody.velocity = Vector3.zero;
        fakeBoxBody.isKinematic = true;
    }

    /// <summary>
    /// Serializable so presets can be set in the Inspector; Rotation holds Euler angles in degrees,
    /// turned into a rotation by Quaternion.Euler.
    /// </summary>
    [Serializable]
    public struct PosRotVals
    {
        public Vector3 Position;
        public Vector3 Rotation;
    }
}
