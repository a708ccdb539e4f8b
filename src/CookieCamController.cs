using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CookieCamController : MonoBehaviour, LevelItem
{
    /// <summary>
    /// Unity can serialize these four Inspector values only because PosRotVals is marked
    /// Serializable; without that attribute the fields vanish from the Inspector and stay at zero.
    /// </summary>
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
    /// These carry no SerializeField, so Unity never saves them with the scene; both start as
    /// Vector3.zero at runtime.
    /// </summary>
    Vector3 localPos, localRot;
    [SerializeField] private List<GameObject> stageList;
    /// <summary>
    /// A public field is serialized too, so a value set in the Inspector overrides the default of
    /// 0.
    /// </summary>
    public int selectedLevel;
    private Coroutine movementRoutine, rotationRoutine;
    public Image redColorVignette;
    public Image blackVignette;

    public void CamDest(Vector3 destination, float duration)
    {
    }

    public void InitCam()
    {
    }

    public void ReachTheDestination(List<Vector3> points)
    {
    }

    public void CamToCookieCrack()
    {
    }

    public void CamToCookieDrag()
    {
    }

    public void CamToCharSuccess()
    {
    }

    public void CamToCharFail()
    {
    }

    public void CamToPeopleStart()
    {
    }

    public void CamToPeopleSit()
    {
    }

    public void CamZoomToCookieStart()
    {
    }

    private void StopRoutines()
    {
    }

    public void OnLevelInit()
    {
    }

    public void OnLevelRefresh()
    {
    }

    void SaveFakeBox()
    {
    }

    void ResetFakeBox()
    {
    }

    [Serializable]
    public struct PosRotVals
    {
        public Vector3 Position;
        public Vector3 Rotation;
    }
}
