/*
 * Runs the marble-shooting rounds. A press readies the current shooter marble, a vertical drag
 * aims it and previews a trajectory, and the release either cancels a weak drag or fires the
 * marble along its paths. misketCounter is the shared round index: it picks the shooter in
 * allMisket, the target in groundMarbles and the camera pose. NextMarble advances it until the
 * fifth advance ends the stage. Init must run first because it arms the first ground marble and
 * places the camera, and Update does nothing once gameDone is set.
 */
using UnityEngine;
using PathCreation;
using System.Collections.Generic;

public class MisketSubInputManager : MonoBehaviour
{

    public MisketSubLevelManager levelManager;
    public MisketSubUIManager _UImanager;
    public MarbleDetector misketDetector;
    public JumpParabolController parabolaController;

    [Header("Camera")]
    public GameObject myCam;
    public Vector3[] camPositions;
    public Vector3[] camRotations;
    public Transform parabolEnd;
    public Transform parabolMid;

    [Header("Misket Variables")]
    public MisketSolo[] allMisket;
    /// <summary>
    /// Round index used for the shooter, target, camera and gun-rotation lookups; Init sets it to 0
    /// and only NextMarble raises it.
    /// </summary>
    int misketCounter;

    [Header("Particle")]
    public ParticleSystem winParticle;
    public ParticleSystem gunParticle;

    [Header("Animator")]
    public Animator GunAnimator;
    public Animator MainAnimator;
    public Animator EnemyAnimator;

    public Vector3[] GunGuyRotations;

    [Header("_--_Marble_--_")]
    public GameObject[] groundMarbles;
    public List<Vector3> groundMarblesPos;
    public GameObject tutoHand;
    public GameObject signTuto;
    /// <summary>
    /// Handle of a tutorial coroutine; InitiateInputs stops it and each press stops it and sets it
    /// to null.
    /// </summary>
    private Coroutine Mycor;

    /// <summary>
    /// Gates all mouse handling in Update; a fired shot clears it and NextMarble sets it again when
    /// it arms the next round.
    /// </summary>
    private bool canShoot;
    bool gameDone;

    /// <summary>
    /// True only between a press seen while canShoot holds and its release, so a hold or release
    /// without such a press is ignored.
    /// </summary>
    bool isDown;
    /// <summary>
    /// StartPosX/StartPosY keep the press position and StartX/StartY the latest pointer position;
    /// their difference gives both aim and power.
    /// </summary>
    float StartPosX;
    float StartPosY;
    float StartX;
    float StartY;
    [Space]
    [Header("Limitation")]
    public float xMin, xMax, yMin, yMax;

    public void Init()
    {
        gameDone = false;
        misketCounter = 0;
        InitiateInputs();
    }
    void InitiateInputs()
    {
        for (int i = 0; i < allMisket.Length; i++)
        {
            // Shooter marbles start kinematic, so physics does not move them before a press.
            allMisket[i].GetComponent<Rigidbody>().isKinematic = true;
        }
        // Every start allows shooting at once, and only a roll of 0 shows the sign tutorial.
        int rndm = Random.Range(0, 10);
        if (Mycor != null)
            StopCoroutine(Mycor);
        if (rndm < 8)
        {
            canShoot = true;
            signTuto.SetActive(rndm == 0);
            tutoHand.SetActive(false);
            Mycor = null;
        }
        else
        {
            tutoHand.SetActive(false);
            canShoot = true;
            signTuto.SetActive(false);
        }
        parabolaController.parabolEnder = parabolEnd;
        parabolaController.parabolMid = parabolMid;
        // The list is cleared and refilled on every Init, so it holds one position per ground
        // marble, in array order.
        groundMarblesPos.Clear();
        for (int i = 0; i < groundMarbles.Length; i++)
        {
            groundMarbles[i].SetActive(true);
            groundMarblesPos.Add(groundMarbles[i].transform.position);
            // Every ground marble is deactivated first; then only the one at misketCounter, which
            // is 0 here, is activated with trigger colliders.
            groundMarbles[i].GetComponent<Misket>().MarbleDiactive();
        }
        groundMarbles[misketCounter].GetComponent<Misket>().GetMarbleSphereCollider().isTrigger = true;
        groundMarbles[misketCounter].GetComponent<Misket>().MarbleActive();
        groundMarbles[misketCounter].GetComponent<Misket>().GetMarbleBoxCollider().isTrigger = true;

        // camPositions and camRotations are indexed by round, so each round reached needs an entry
        // in both.
        myCam.transform.position = camPositions[misketCounter];
        myCam.transform.rotation = Quaternion.Euler(camRotations[misketCounter]);
        misketDetector.Init();
        gunParticle.Play();
        GunAnimator.Play("svisket", -1, 0);
    }
    void Update()
    {
        if (gameDone)
            return;
        
        // The rotation index is capped at 4, so any counter above 4 reuses GunGuyRotations[4].
        int z = misketCounter;
        if (z > 4)
            z = 4;
        GunAnimator.gameObject.transform.localRotation = Quaternion.Euler(GunGuyRotations[z]);
        if (canShoot)
        {
            if (Input.GetMouseButtonDown(0))
            {
                StartPosX = Input.mousePosition.x;
                StartPosY = Input.mousePosition.y;

                StartX = Input.mousePosition.x;
                StartY = Input.mousePosition.y;

                isDown = true;
                if (Mycor != null)
                {
                    StopCoroutine(Mycor);
                    Mycor = null;
                }
                // A press shows the current shooter and hands it to physics; a weak release hides
                // it again later.
                allMisket[misketCounter].gameObject.SetActive(true);
                Rigidbody misketRidit = allMisket[misketCounter].GetComponent<Rigidbody>();
                misketRidit.isKinematic = false;
            }
            if (Input.GetMouseButton(0))
            {
                if (!isDown) return;

                StartX = Input.mousePosition.x;
                StartY = Input.mousePosition.y;

                // Only vertical drag aims. For example, dragging down 200 px gives -(-200) * 0.085
                // = 17 degrees of pitch, which is then clamped to yMin..yMax.
                float _dataY = StartY - StartPosY;

                float angle = -_dataY * 0.085f;

                if (angle > yMax)
                    angle = yMax;
                else if (angle < yMin)
                    angle = yMin;

                // While aiming, the shooter is pinned to x = 0, z = 0 at its current height, and
                // the gun particle and every path object take the same pitch.
                allMisket[misketCounter].gameObject.GetComponent<Rigidbody>().MovePosition(new Vector3(0, allMisket[misketCounter].transform.position.y, 0));
                allMisket[misketCounter].gameObject.GetComponent<Rigidbody>().MoveRotation(Quaternion.Euler(new Vector3(angle, 0, 0)));
                gunParticle.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(angle, 0, 0));
                foreach (var misket in allMisket[misketCounter].pathCreator)
                {
                    misket.transform.localRotation = Quaternion.Euler(new Vector3(angle, 0, 0));
                }

                // The preview force is the constant (0, 0, 10); the length of the drag does not
                // change it.
                Vector3 dirForce2 = new Vector3(0, 0, 9 + 1);
                parabolaController.ShowTrajectory(gunParticle.transform.position, dirForce2);
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (isDown)
                {
                    StartX = Input.mousePosition.x;
                    StartY = Input.mousePosition.y;

                    float _dataX = StartX - StartPosX;
                    float _dataY = StartY - StartPosY;
                    // Power is the drag distance scaled by 0.055. For example, a 30 by 40 px drag
                    // is 50 px long and gives power 2.75, which is below 3 and so counts as a
                    // cancel.
                    float power = Mathf.Sqrt((_dataX * _dataX + _dataY * _dataY)) * 0.055f;
                    parabolaController.HideTrajectory();
                    if (power < 3)
                    {
                        // A cancel undoes the press: rotations are reset, the shooter is made
                        // kinematic, hidden and moved back to this object's position, and canShoot
                        // stays true so the player can try again.
                        isDown = false;
                        gunParticle.gameObject.transform.rotation = Quaternion.identity;
                        allMisket[misketCounter].gameObject.GetComponent<Rigidbody>().MoveRotation(Quaternion.identity);
                        allMisket[misketCounter].GetComponent<Rigidbody>().isKinematic = true;
                        allMisket[misketCounter].gameObject.SetActive(false);
                        allMisket[misketCounter].gameObject.transform.position = this.gameObject.transform.position;

                        foreach (var misket in allMisket[misketCounter].pathCreator)
                        {
                            misket.transform.localRotation = Quaternion.identity;
                        }
                        return;
                    }
                    EnemyAnimator.SetTrigger("Dance");
                    MainAnimator.SetTrigger("Dance");

                    gunParticle.Stop();
                    // Firing clears canShoot, so no second shot starts until NextMarble runs;
                    // power is read only for the cancel check.
                    canShoot = false;

                    allMisket[misketCounter].gameObject.SetActive(true);
                    allMisket[misketCounter].GetComponent<Rigidbody>().isKinematic = false;

                    GunAnimator.Play("svisket");
                    gunParticle.gameObject.transform.rotation = Quaternion.identity;
                    allMisket[misketCounter].gameObject.GetComponent<Rigidbody>().MoveRotation(Quaternion.identity);

                    // The shooter follows its paths from here; the pitch on the path objects is
                    // reset after StartPath is called.
                    allMisket[misketCounter].StartPath();

                    foreach (var misket in allMisket[misketCounter].pathCreator)
                    {
                        misket.transform.localRotation = Quaternion.identity;
                    }

                    isDown = false;

                }
            }
        }
    }
    /// <summary>
    /// Moves on to the next round. It clears the parabola end and turns the current ground marble's
    /// sphere collider back into a solid collider before the index is increased, then arms the next
    /// ground marble and lets the player shoot again.
    /// </summary>
    void NextMarble()
    {
        parabolaController.parabolEnder = null;
        // If the counter is already past the array, nothing is re-armed.
        if (misketCounter >= this.groundMarbles.Length)
        {
            return;
        }
        groundMarbles[misketCounter].GetComponent<Misket>().GetMarbleSphereCollider().isTrigger = false;
        misketCounter++;
        // On the fourth advance the shared UI switches from the carrot bar to the path display.
        if (misketCounter == 4)
        {
            UIHandler.Instance.ShowPath();
            UIHandler.Instance.HideCarrotBar();
        }
        _UImanager.CloseMarbleUI();
        // Counter 5 ends the stage, so five rounds (0 to 4) are played and groundMarbles is
        // indexed up to 4 below.
        if (misketCounter >= 5)
        {
            StageSuccess();
            return;
        }

        myCam.transform.position = camPositions[misketCounter];
        myCam.transform.rotation = Quaternion.Euler(camRotations[misketCounter]);
        groundMarbles[misketCounter].GetComponent<Misket>().GetMarbleSphereCollider().isTrigger = true;
        groundMarbles[misketCounter].GetComponent<Misket>().MarbleActive();
        groundMarbles[misketCounter].GetComponent<Misket>().GetMarbleBoxCollider().isTrigger = true;
        canShoot = true;
    }
    public void StageFailed()
    {
        _UImanager.CloseAllUI();
        LevelManager.Instance.LevelFailed();
    }
    public void StageSuccess()
    {
        // gameDone stops Update before the level manager is told of the success.
        gameDone = true;
        UIHandler.Instance.HidePath();
        UIHandler.Instance.HideCarrotBar();
        _UImanager.CloseAllUI();
        LevelManager.Instance.LevelSuccess();
    }
    private void StartPathCallback()
    {
        EnemyAnimator.SetTrigger("Dance");
        MainAnimator.SetTrigger("Dance");
        for (int i = 0; i < allMisket[misketCounter].pathCreator.Length; i++)
        {
            // Every path object of the current shooter is retargeted at the next round's ground
            // marble, index misketCounter + 1, and the detector is passed along.
            allMisket[misketCounter].pathCreator[i].GetComponent<PathCreator>()
                .SetNewTargetAndStart(groundMarbles[misketCounter + 1].transform, misketDetector);
        }
    }
    private void SuccessFirstCallback()
    {
        misketDetector.Reset();
    }
    private void SuccessSecondCallback()
    {
        misketDetector.Reset();
    }
    private void StartGunner()
    {
        GunAnimator.Play("startvisket");
        GunAnimator.gameObject.transform.localRotation = Quaternion.Euler(GunGuyRotations[misketCounter]);
        MainAnimator.Play("sadmisket");
    }
    private void ContinuePath()
    {
        NextMarble();
    }
    private void FailPath()
    {
        _UImanager.CloseAllUI();
        StageFailed();
    }
}
