using System;
using UnityEngine;

/// <summary>
/// Drives one try: three Space presses stop the crosshair on Z, then on X, then stop the ring. Each
/// press that lands inside its window adds one to correctionCounter.
/// </summary>
[Serializable]
public partial class DdakjiGameplay : MonoBehaviour{
    /// <summary>
    /// Order of play. Update moves to the next state on each Space press, and Result ignores input.
    /// </summary>
    public enum GameState{
        MoveOnZAxis,
        MoveOnXAxis,
        MoveOnCircler,
        Result,
    }
    [Serializable]
    public class CrosshairSettings {
        public float zAxisPos;
        public float xAxisPos;

        public float travelDuration;

        public float waitDuration;


        public GameObject obj;
    }
    [Serializable]
    public class CircularSettings {
        public float rotateSpeed;

        public GameObject obj;
    }

    private bool rotateRight;

    public GameState state;

    private Coroutine movement;



    public DdakjiLevelController controller ;

    public CrosshairSettings crosshair;

    public CircularSettings circular;

    public GameObject tutorial;

    /// <summary>
    /// Counts hits in the current try. It reaches 3 only when all three checks pass, and it is set
    /// back to 0 by Init and after the ring press.
    /// </summary>
    public int correctionCounter;

    /// <summary>
    /// Set by DdakjiReset so that start transforms are captured on the first level init only.
    /// </summary>
    public bool firstClick;

    /// <summary>
    /// Starts the crosshair shuttling between local Z -0.5 and 0.5 at its current X and Y. The ring
    /// spins independently of it.
    /// </summary>
    public void Init(){
        correctionCounter = 0;
        movement = StartCoroutine(MoveAlongTwoPointsCoroutine(new Vector3(crosshair.obj.transform.localPosition.x, crosshair.obj.transform.localPosition.y, -0.5f), new Vector3(crosshair.obj.transform.localPosition.x, crosshair.obj.transform.localPosition.y, 0.5f)));
        ChooseRotation();
        StartCoroutine(RotateObjectAroundCircle());
    }

    public void Resetter(){
        SwitchStates(state);
    }

    void Update()
    {
        // Once the win sequence has begun, Space presses are ignored.
        if (controller.gameWinState) return;
        
        switch (state)
        {
            case GameState.MoveOnZAxis :
                if (Input.GetKeyDown(KeyCode.Space)) {
                    MusicManager.PlaySoundFromResources("Claps/DdakjiClap",0.3f,false);
                    // The state is switched before the check, so the next frame already listens
                    // for the X press even if this press missed.
                    SwitchStates(GameState.MoveOnXAxis);
                    // Stops the shuttle coroutine, so the crosshair stays where it was when
                    // tested, then shuttles it along X.
                    CheckZAxisCorrect();
                    MoveOnXAxis();
                }
                break;
            case GameState.MoveOnXAxis :
                if (Input.GetKeyDown(KeyCode.Space)) {   
                    MusicManager.PlaySoundFromResources("Claps/DdakjiClap",0.3f,false);
                    SwitchStates(GameState.MoveOnCircler);
                    // Stops the X shuttle that MoveOnXAxis started after the Z stop.
                    CheckXAxisCorrect();
                }
                break;
            case GameState.MoveOnCircler :
                if(Input.GetKeyDown(KeyCode.Space)) {   
                    MusicManager.PlaySoundFromResources("Claps/DdakjiClap",0.3f,false);
                    SwitchStates(GameState.Result);
                    // Unlike the axis checks, this one does not stop the ring coroutine. The
                    // rotation read here is the ring's angle at the moment of the press.
                    CheckCircularCorrect();
                    CheckPlayerWin();
                    // Reset after CheckPlayerWin has read it; Init resets it too, for a try cut
                    // short by a refresh.
                    correctionCounter = 0;
                        
            }
                break;
            case GameState.Result :

                break;
        }
    }

    void SwitchStates(GameState state) => this.state = state;

   

    void MoveOnZAxis(){

    }

    void MoveOnXAxis(){
        var pos = crosshair.obj.transform.localPosition;
        movement = StartCoroutine(MoveAlongTwoPointsCoroutine(new Vector3(-0.5f, pos.y, pos.z), new Vector3(0.5f, pos.y, pos.z)));
    }

    

    void MoveOnCirculer(){

    }

    /// <summary>
    /// Shuttles the crosshair A→B→A forever by restarting itself. It reassigns `movement` each
    /// cycle so that StopCoroutine always targets the live instance.
    /// </summary>
    System.Collections.IEnumerator MoveAlongTwoPointsCoroutine(Vector3 posA, Vector3 posB)
    {
        // One full cycle is two travels and two waits, plus frame overshoot.
        float travelDuration = crosshair.travelDuration;
        float waitDuration = crosshair.waitDuration;

        float timer = 0f;

        //# Move towards position "A"
        while (timer < travelDuration)
        {
            // The points come from localPosition but are written to the world position. The two
            // coincide only when the parent has an identity transform.
            crosshair.obj.transform.position = Vector3.Lerp(posB, posA, timer / travelDuration);
            yield return null;
            timer += Time.deltaTime;
        }
        yield return new WaitForSeconds(waitDuration);
        
        timer = 0f;

        //# Move towards position "B"
        while (timer < travelDuration)
        {
            crosshair.obj.transform.position = Vector3.Lerp(posA, posB, timer / travelDuration);
            yield return null;
            timer += Time.deltaTime;
        }
        yield return new WaitForSeconds(waitDuration);
        timer = 0f;

        movement = StartCoroutine(MoveAlongTwoPointsCoroutine(posA, posB));
    }

    /// <summary>
    /// Spins the ring in the direction picked by ChooseRotation. It stops once about 0.75 of a turn
    /// (270°) has accumulated. Only one of the two loops runs, because rotateRight is read once.
    /// </summary>
    System.Collections.IEnumerator RotateObjectAroundCircle(){

        var angle = 0f;
        var lastAngle = 0f;
        var currentAngle = 0f;
        var halfRotation = false;

        while(rotateRight == true && halfRotation == false) {

            if (currentAngle >= 0.75f) halfRotation = true;

            circular.obj.transform.Rotate(0,0,circular.rotateSpeed * Time.deltaTime,Space.Self);
            angle = circular.obj.transform.eulerAngles.z;

            // eulerAngles.z wraps from 359 to 0; DeltaAngle below takes the short way across the
            // wrap, whether or not an angle under 10° has been lifted by 360.
            if(angle < 180f && angle < 10f){
                angle += 360f;
            }

            // Skips the first frame, when lastAngle is still 0 and the delta would be the full
            // absolute angle.
            if(lastAngle != 0){
                // Accumulates in fractions of a turn. For example, a 36° step adds 0.1.
                currentAngle += Mathf.Abs(Mathf.DeltaAngle(lastAngle, angle)) / 360;

            }
            
            yield return new WaitForEndOfFrame();

            lastAngle = angle;

        }
        while(rotateRight == false && halfRotation == false) {

            if (currentAngle >= 0.75f) halfRotation = true;

            circular.obj.transform.Rotate(0,0,circular.rotateSpeed * Time.deltaTime * -1,Space.Self);
            angle = circular.obj.transform.eulerAngles.z;

            if(angle < 180f && angle < 10f){
                angle += 360f;
            }

            if(lastAngle != 0){
                // Spinning left turns the same way, so the step's size counts, not its sign.
                currentAngle += Mathf.Abs(Mathf.DeltaAngle(lastAngle, angle)) / 360;

            }
            
            yield return new WaitForEndOfFrame();

            lastAngle = angle;

        }


    }

    void ChooseRotation(){
        // Clockwise (positive Z) is chosen with probability 0.55.
        if(UnityEngine.Random.value <= 0.55f){
            rotateRight = true;
        }
        else{
            rotateRight = false;
        }
    }


    void CheckXAxisCorrect(){
        StopCoroutine(movement);

        var correctPosXMin = crosshair.xAxisPos - 0.2f;
        var correctPosXMax = crosshair.xAxisPos + 0.2f;

        Debug.Log(correctPosXMin + " " + correctPosXMax + " " + crosshair.obj.transform.position.x);

        if(correctPosXMin <= crosshair.obj.transform.position.x && crosshair.obj.transform.position.x <= correctPosXMax){
            correctionCounter++;
            Debug.Log(correctPosXMin + " " + correctPosXMax + " " + crosshair.obj.transform.position.x);
        }
        
    }

    void CheckZAxisCorrect(){
        StopCoroutine(movement);
        
        var correctPosZMin = crosshair.zAxisPos - 0.075f;
        var correctPosZMax = crosshair.zAxisPos + 0.075f;

        Debug.Log(correctPosZMin + " " + correctPosZMax + " " + crosshair.obj.transform.position.z);

        if(correctPosZMin <= crosshair.obj.transform.position.z && crosshair.obj.transform.position.z <= correctPosZMax){
            correctionCounter++;
            Debug.Log(correctPosZMin + " " + correctPosZMax + " " + crosshair.obj.transform.position.z);
        }

    }

    void CheckCircularCorrect(){
        // Hit window on the ring's world Z euler angle, 200° to 210° inclusive.
        if(circular.obj.transform.rotation.eulerAngles.z <= 210 && circular.obj.transform.rotation.eulerAngles.z >= 200){
            correctionCounter++;
        }
        
    }

    void CheckPlayerWin(){

        // A win needs all three stops inside their windows. Any miss hides the card, plays the
        // fail sound and fails the level.
        if(correctionCounter == 3){
            controller.gameWinState = true;
            controller.PlayerOnWinState();        
        }
        else{
            controller.card.SetActive(false);
            MusicManager.PlaySoundFromResources("Fail_Short",0.3f,false);
            LevelManager.Instance.LevelFailed();
        }

    }

    
}
