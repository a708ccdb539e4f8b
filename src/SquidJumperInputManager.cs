/*
 * Runs the glass-bridge round: taps on the L and R buttons pick a mannequin colour, SetStageTwo
 * sets up the jumping stage, and PlayerButtonJump sends the player across rows of two glasses.
 * Each jump passes through SendNextPerson into the StartJumping coroutine. That coroutine either
 * lands the player and advances currentJumpedGlass, or hands off to PlayerButtonJumpFail and then
 * Fail. Static VariableManager flags hold the shared state: areButtonActive allows one jump at a
 * time and reopens only on landing, and gameStatus END makes Fail and Success run once per round.
 * Init must run before each round, because it resets these flags, the colours, the glasses and the
 * player's start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using MoreMountains.NiceVibrations;

public class SquidJumperInputManager : MonoBehaviour
{

    [Header("Settings")]
    [Space(5)]
    public SquidJumpLevelManager levelmanager;
    public SquidRandomGlass randomGlasses;
    public SquidJumpCamController camController;
    public People[] people;
    public People[] peopleQue;
    private bool isClicked;

    [Header("UI & VFX")]
    [Space(5)]
    public GameObject selectButton;
    public GameObject cartoonPlane;
    public Renderer[] modelRenderers;
    public Material[] modelMats;
    public Color selectedColor;
    public GameObject tutoHand_1;

    [Header("Position Management")]
    [Space(5)]
    public SkinnedMeshRenderer[] planeRenderers;
    public Material[] planeMaterials;
    public GameObject leftButton;
    public GameObject rightButton;
    public Transform jumpingPos;
    public Transform[] glasses;
    public Transform succesPos;
    public ParticleSystem succesParticle;
    public Vector3[] glassStartPos;
    public Vector3[] glassStartRot;
    /// <summary>
    /// Index into glasses, laid out two per row: an even index is a row's left glass, an odd one
    /// its right.
    /// </summary>
    private int currentJumpedGlass;
    private Coroutine myCor;
    private Coroutine myCor2;
    private Coroutine myCor3;
    private Coroutine myCor4;
    /// <summary>
    /// 0 until a side is picked, then 1 for L_button (blue) or 2 for R_button (green); ChangeColor
    /// sets it again when its fade ends.
    /// </summary>
    private int selectedButton;
    private bool isSecondStage;
    /// <summary>
    /// Cleared by the first L or R tap, so the side is picked once; only Init sets it back.
    /// </summary>
    private bool isButtonsClickable;
    private bool gameDone;





    /// <summary>
    /// Resets the round. Material colours go back to white and the glass objects that a fail hid
    /// are shown again. The player is placed at jumpingPos at y 0 with a kinematic, still body
    /// until a jump frees it.
    /// </summary>
    public void Init()
    {
        gameDone = false;
        selectedButton = 0;
        currentJumpedGlass = 0;
        isButtonsClickable = true;
        VariableManager.areButtonActive = true;
        VariableManager.gameStatus = GameStatus.PLAY;
        VariableManager.isSecondStage = false;
        foreach (var item in planeMaterials) {
            item.color = Color.white;
        }
        foreach (var item in modelMats) {
            item.color = Color.white;
        }
        foreach (var item in glasses) {
            item.gameObject.SetActive(true);
        }
        // The player starts every round from the jump start.
        people[0].stageOne_Pos = jumpingPos.position;
        PlayerJumping();
        people[0].person_rb.isKinematic = true;
        people[0].person_rb.velocity = Vector3.zero;
        selectButton.SetActive(true);
        cartoonPlane.SetActive(true);
        leftButton.SetActive(false);
        rightButton.SetActive(false);
        tutoHand_1.SetActive(false);
        UIManager.Instance.tuto2.SetActive(false);
        UIManager.Instance.tutoHand.SetActive(false);
        camController.ChangeCamera(0);
    }
    private void Update()
    {
        if (Input.GetMouseButtonDown(0) && gameDone != true) {
            if (!isClicked) {
                CheckIfHit();
            }
        }
    }
    /// <summary>
    /// Casts from the main camera through the tap. A hit on an object tagged RLButton picks a side
    /// by that object's name: R_button gives 2 and L_button gives 1. Any hit at all shows
    /// tutoHand_1.
    /// </summary>
    void CheckIfHit() {
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray.origin, ray.direction, out var hit)) {
            Debug.Log("Y");
            tutoHand_1.SetActive(true);
            Debug.Log(hit.transform.name);

            if (hit.collider.gameObject.tag == "RLButton" && isButtonsClickable == true) {
                isButtonsClickable = false;
                if (hit.collider.gameObject.name == "R_button") {

                    OpenButtons(2);
                    VariableManager.buttonPressed = true;
                }
                else if (hit.collider.gameObject.name == "L_button") {

                    OpenButtons(1);
                    VariableManager.buttonPressed = true;

                }
            }
        }
    }

    /// <summary>
    /// Records the side at once, starts the colour fade, swaps the cartoon plane for the left and
    /// right jump buttons, and toggles the tutorial hand.
    /// </summary>
    private void OpenButtons(int buttonNumber) {
        selectedButton = buttonNumber;
        StartCoroutine(ChangeColor(buttonNumber));
        leftButton.SetActive(true);
        rightButton.SetActive(true);
        cartoonPlane.SetActive(false);
        UIManager.Instance.ChangeTutoHandStatus();

    }

    IEnumerator ChangeColor(int buttonNumber) {
        if (buttonNumber == 2) {
            // i steps by 0.05 while it stays under 1, with about twenty waits of 0.04 s, so the
            // fade takes roughly 0.8 s and its last colour falls just short of full green.
            for (float i = 0; i < 1; i += 0.05f) {
                foreach (var item in planeMaterials) {
                    item.color = Color.Lerp(Color.white, Color.green, i);
                }
                foreach (var item in modelMats) {
                    item.color = Color.Lerp(Color.white, Color.green, i);
                }
                yield return new WaitForSeconds(0.04f);

            }
            yield return new WaitForEndOfFrame();
            selectedButton = 2;

        }
        else {
            for (float i = 0; i < 1; i += 0.05f) {
                foreach (var item in planeMaterials) {
                    item.color = Color.Lerp(Color.white, Color.blue, i);
                }
                foreach (var item in modelMats) {
                    item.color = Color.Lerp(Color.white, Color.blue, i);
                }
                yield return new WaitForSeconds(0.04f);

            }
            yield return new WaitForEndOfFrame();
            selectedButton = 1;
        }
    }
    /// <summary>
    /// Loads the animator controller for the picked side onto the player and the other side's
    /// controller onto people[1]. With selectedButton 2, the player's path is
    /// Manequin_2/Animators/Manequin_2 and people[1] gets Manequin_1.
    /// </summary>
    public void SelectedMannequin() {

        if (selectedButton == 2) {



            people[0].person_Animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Manequin_" + selectedButton + "/" + "Animators/Manequin_" + selectedButton);

            people[1].person_Animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Manequin_1" + "/" + "Animators/Manequin_1");
        }
        else {
            people[0].person_Animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Manequin_" + selectedButton + "/" + "Animators/Manequin_" + selectedButton);

            people[1].person_Animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Manequin_2" + "/" + "Animators/Manequin_2");
        }


    }
    public void SetStageTwo() {
        UIManager.Instance.ChangeTutoHandStatus();
        SelectedMannequin();

        selectButton.SetActive(false);

        foreach (var item in modelRenderers) {
            item.material.color = Color.white;
        }
        jumpingPos.transform.position = new Vector3(jumpingPos.transform.position.x, 0, jumpingPos.transform.position.z);
        // The two queued bots take the spots of people[1] and people[2], with their rotation reset
        // relative to their parent.
        peopleQue[0].person.transform.position = people[1].person.transform.position;

        peopleQue[0].person.transform.localEulerAngles = Vector3.zero;

        peopleQue[1].person.transform.position = people[2].person.transform.position;

        peopleQue[1].person.transform.localEulerAngles = Vector3.zero;


        gameDone = false;
        // With more than one pane, the cameras run a chain. First comes the camera indexed by the
        // pane count, then camera 0; then every glass shakes, and the end of each shake switches
        // to camera 1, once per glass.
        if (randomGlasses.glasses.Length != 1) {
            UIManager.Instance.tuto2.SetActive(true);
            camController.ChangeCamera(randomGlasses.glasses.Length,()=> {
                camController.ChangeCamera(0, () => {
                    for (int i = 0; i < glasses.Length; i++) {
                        glasses[i].DOShakeScale(0.25f, 1f, 25, 90).OnComplete(() => {
                            camController.ChangeCamera(1);
                        }); ;
                    }
                });
                  

            });
           
         
        }
        VariableManager.isSecondStage = true;
    }

    void SendNextPerson(People person, int queVal) {
        Debug.Log(person);
        Debug.Log(queVal);
        StartCoroutine(StartJumping(person, queVal));
    }
    void PlayerJumping() {
        people[0].person.transform.position = new Vector3(jumpingPos.position.x, 0, jumpingPos.position.z);
    }

    void BotJumping(People person, int queVal) {
        StartCoroutine(StartJumping(person, queVal));
    }
    /// <summary>
    /// Runs one jump and decides its outcome. The jumper is placed at its start, made physical and
    /// set walking. After 0.9 s for queue slot 0, or 1 s otherwise, it gets an impulse toward the
    /// target glass.
    /// </summary>
    IEnumerator StartJumping(People person, int queVal) {

        string name = person.name;
        GameObject obj = person.person;
        // Bots start from their queue slot's stored pose; the player starts from its own pose,
        // which Init and each landing update.
        if (name != "Player") {
            obj.transform.position = peopleQue[queVal].stageOne_Pos;
            obj.transform.rotation = Quaternion.Euler(peopleQue[queVal].stageOne_Rot);
        }
        else {
            obj.transform.position = person.stageOne_Pos;
            obj.transform.rotation = Quaternion.Euler(person.stageOne_Rot);
        }
        Rigidbody curRb = person.person_rb;
        Collider curCl = person.person_cl;

        Animator curAnim = person.person_Animator;

        curRb.isKinematic = false;
        curCl.enabled = true;
        curAnim.SetTrigger("Walk");

        if (queVal == 0) {

            yield return new WaitForSeconds(0.9f);

        }
        else {
            yield return new WaitForSeconds(1f);

        }
        Vector3 jumpPos = glasses[currentJumpedGlass].transform.position;


        // VelocityChange ignores mass, so the velocity gained is the offset to the glass times
        // 4.2. A glass 2 units away adds 8.4 toward it, plus 3.5 along this object's up axis.
        curRb.AddForce((jumpPos - obj.transform.position) * 4.2f, ForceMode.VelocityChange);
        curRb.AddForce(transform.up * 3.5f, ForceMode.VelocityChange);
        curAnim.SetTrigger("Jump");
        Debug.Log("Why Not Working ?");
        yield return new WaitForSeconds(0.35f);
        // The glass whose pane SquidRandomGlass left active breaks; any other one holds.
        if (randomGlasses.glasses[currentJumpedGlass].activeSelf) {
            StartCoroutine(PlayerButtonJumpFail(person, glasses[currentJumpedGlass], false));
            yield break;
        }
        // On a hold, the jumper snaps onto the glass, its body freezes, and that glass becomes the
        // start of the next jump.
        curRb.isKinematic = true;
        curRb.velocity = Vector3.zero;
        obj.transform.position = jumpPos;
        person.stageOne_Pos = jumpPos;
        // glasses holds two per row, left then right: on to the next row's left glass.
        currentJumpedGlass += 2 - currentJumpedGlass % 2;
        // Example with six glasses: landing on 4 or 5 moves the index to 6, which ends the round
        // in Success; any earlier landing reopens the buttons.
        if (currentJumpedGlass >= glasses.Length)
            Success();
        else
            VariableManager.areButtonActive = true;
    }

    /// <summary>
    /// Entry for the left and right jump buttons. It refuses while a jump is running or after the
    /// round has ended, then blocks further presses until StartJumping lands.
    /// </summary>
    public void PlayerButtonJump(int direction) {

        if (VariableManager.areButtonActive == false || VariableManager.gameStatus == GameStatus.END)
            return;
        VariableManager.areButtonActive = false;

        if (direction >= 0)
            SFXController.instance.Play("Jump");

        var curPerson = people[0];

        Animator animator = curPerson.person_Animator;
        animator.SetTrigger("Walk");
        // direction 0 is the left glass of the row, 1 the right one.
        currentJumpedGlass += direction;
        SendNextPerson(curPerson, 0);
    }

    /// <summary>
    /// Fail runs last: its StopAllCoroutines would end this coroutine at its next yield.
    /// </summary>
    IEnumerator PlayerButtonJumpFail(People person, Transform glass, bool isFall) {
        MMVibrationManager.Vibrate();
        yield return new WaitForSeconds(0.05f);
        Transform curPersonTransform = person.person.transform;

        float journey = 0;
        Vector3 currentpos = new Vector3(glass.position.x, glass.position.y, glass.position.z);

        // The end point lies 4.2 units past the glass, along the line from the jumper's current
        // position through the glass.
        Vector3 jumpedPos = currentpos + (currentpos - curPersonTransform.position).normalized * 4.2f;

        Vector3 middlePos = new Vector3(currentpos.x, currentpos.y, currentpos.z);
        middlePos.y += 4f;

        while (journey <= 1 && !isFall) {

            journey += Time.deltaTime * 2.5f;

            // Nested Lerps trace a quadratic Bezier from the glass to that end point, pulled
            // toward a point 4 units above the glass; journey grows 2.5 per second, so the arc
            // lasts about 0.4 s.
            Vector3 targetPos = Vector3.Lerp(Vector3.Lerp(currentpos, middlePos, journey), Vector3.Lerp(middlePos, jumpedPos, journey), journey);

            person.person.transform.position = targetPos;
            yield return null;

        }
        yield return new WaitForSeconds(0.05f);
        // Hides every glass object, which Init shows again, and hands the shatter to
        // SquidRandomGlass at the broken glass.
        foreach (var item in glasses) {

            item.gameObject.SetActive(false);
        }

        randomGlasses.ExplodeGlass(glass.position);

        if (person.name == "Player") {

            cartoonPlane.SetActive(false);
        }
        Fail();
    }

    void Fail() {
        if (VariableManager.gameStatus == GameStatus.END || isClicked)
            return;
        VariableManager.gameStatus = GameStatus.END;
        camController.Swap();
        // Ends every coroutine on this object, including a running colour fade or jump.
        StopAllCoroutines();
        Debug.Log("myCor 1 Stopped !!!");
        UIManager.Instance.FailGame(0f, ()=> {
            if (myCor != null) {
                StopCoroutine(myCor);
            }
            else
                Debug.Log("myCor 1 Already Stopped !!!");
            UIManager.Instance.ChangeProgressBarActive(false);
            // The tutorial hand is toggled only when the select button is already hidden, which is
            // the case after SetStageTwo.
            if (selectButton.activeSelf == false) {
                UIManager.Instance.ChangeTutoHandStatus();
            }
        });

    }

    /// <summary>
    /// Ends a won round once: it flags the win, plays the sound, blocks taps, stops other
    /// coroutines and starts the dance, then shows the win screen, whose callback refreshes colours
    /// again.
    /// </summary>
    void Success() {
        if (VariableManager.gameStatus != GameStatus.END) {
            VariableManager.gameStatus = GameStatus.END;
            VariableManager.isWinSquid = true;
            VariableManager.RefreshColor();
            SFXController.instance.Play("Win");
            gameDone = true;
            Debug.Log(VariableManager.curProhressStatus);
            Debug.Log(people[0].person.transform.position);
            StopAllCoroutines();
            people[0].person_Animator.SetTrigger("Dance2");
            UIManager.Instance.WinGame(0f, () => VariableManager.RefreshColor());
            VariableManager.isSecondStage = false;
        }
    }

    [System.Serializable]
    public class People
    {
        public string name;
        public Transform mark_lookAt;
        public Transform mark_Position;
        public GameObject person;
        public Rigidbody person_rb;
        public Collider person_cl;
        public Animator person_Animator;
        /// <summary>
        /// Start pose for the next jump; for the player, Init and each landing overwrite it.
        /// </summary>
        public Vector3 stageOne_Pos;
        public Vector3 stageOne_Rot;
    }

}
