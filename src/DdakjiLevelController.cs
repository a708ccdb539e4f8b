/*
 * Runs the level around the gameplay. Init returns the gameplay and the props to the start of a
 * try and, one frame later, starts the gameplay's coroutines. PlayerOnWinState plays the win
 * sequence, which ends in LevelManager's success call. DdakjiGameplay calls PlayerOnWinState after
 * setting gameWinState, which its Update reads to ignore further presses, and Init clears it. The
 * win sequence is one coroutine timed by the WaitingTimes fields, and it starts WalkToSlapper
 * alongside itself.
 */
using System;
using System.Collections;
using UnityEngine;

public class DdakjiLevelController : MonoBehaviour {
    
    [SerializeField] private DdakjiGameplay gamePlay;
    [SerializeField] private Animator playerAnimator;
    [SerializeField] private Animator slapperAnimator;
    [SerializeField] private GameObject playerHand;
    [SerializeField] private GameObject attackDdakji;
    [SerializeField] private GameObject defenceDdakji;
    [SerializeField] private ParticleSystem smashParticle;
    [SerializeField] private ParticleSystem confettiParticle;
    public GameObject card;
    public bool gameWinState;
    public WaitingTimes times;
    public float moveForSlapTime;
    public float moveForSlapSpeed;



    private Animator camAnimator;

    public void Init()
    {   
        gamePlay.tutorial.SetActive(false);
        gamePlay.state = DdakjiGameplay.GameState.MoveOnZAxis;
        // Starts the crosshair at its target X and Z, keeping its world Y. The gameplay's first
        // shuttle keeps this X and Y and moves only Z.
        gamePlay.crosshair.obj.transform.localPosition = new Vector3(
            gamePlay.crosshair.xAxisPos,
            gamePlay.crosshair.obj.transform.position.y,
            gamePlay.crosshair.zAxisPos);
        // Each try starts the ring from this fixed rotation. The gameplay's ring check reads the
        // ring's Z angle.
        gamePlay.circular.obj.transform.localRotation = Quaternion.Euler(0,180,0);
        gameWinState = false;
        // Undoes the last try's win sequence.
        attackDdakji.SetActive(true);
        card.SetActive(false);
        smashParticle.gameObject.SetActive(false);
        confettiParticle.gameObject.SetActive(false);
        playerAnimator.SetInteger("slap", 0);
        StartCoroutine(InitCoroutine());
        
    }


    public IEnumerator InitCoroutine(){
        // Waits one frame so that gamePlay.Init starts its coroutines only after this frame's
        // resets.
        yield return 0;
        gamePlay.Init();
    }

    public void PlayerOnWinState(){
        smashParticle.gameObject.SetActive(true);
        smashParticle.Play();
        StartCoroutine(PlayerOnWinStateCoroutine());
    }
    private IEnumerator PlayerOnWinStateCoroutine(){
        // Random.Range with ints excludes the maximum, so the slap value is 1 or 2.
        playerAnimator.SetInteger("slap" , UnityEngine.Random.Range(1,3));
        MusicManager.PlaySoundFromResources("GroundClap",1,false);
        yield return new WaitForSeconds(times.pogLeave);
        attackDdakji.SetActive(false);
        yield return new WaitForSeconds(times.victory);
        playerAnimator.SetInteger("slap" , 0);
        yield return new WaitForSeconds(times.returnIdle);

        MusicManager.PlaySoundFromResources("GroundClap",1,false);
        playerAnimator.SetTrigger("success");
        
        yield return new WaitForSeconds(times.camFocus);
        CameraController.instance.SetCameraFocusTarget(playerAnimator.transform, true, CameraFocusSide.none, UnityEngine.Random.value < 0.5f);
        camAnimator = CameraController.instance.maincam.GetComponent<Animator>();
        // Picks a takip value from 1 to 6. It is set back to 0 after the camera's success trigger
        // below.
        camAnimator.SetInteger("takip",UnityEngine.Random.Range(1,7));
        camAnimator.SetTrigger("clappingReveal");
        yield return new WaitForSeconds(times.attackerBounce);
        MusicManager.PlaySoundFromResources("AttackerBounceSlide",1,false);
        
        yield return new WaitForSeconds(times.backToIdlePos);

        yield return new WaitForSeconds(times.giveCard);
        card.SetActive(true);
        yield return new WaitForSeconds(times.camSuccess);
        camAnimator.SetTrigger("success");
        camAnimator.SetInteger("takip",0);
        yield return new WaitForSeconds(times.waitForSlapWalk);

        // This is not yielded on, so the walk runs during the waitForSlap pause, and the slap
        // comes when that pause ends, whether or not the walk is done.
        StartCoroutine(WalkToSlapper());
        yield return new WaitForSeconds(times.waitForSlap);
        MusicManager.PlaySoundFromResources("GroundClap",1,false);
        // Attaches the hand to the player's animator with a fixed pose for the slap. DdakjiReset
        // moves it back under the player.
        playerHand.transform.parent = playerAnimator.transform;
        playerHand.transform.localPosition = new Vector3(-0.167f,0.779f,0.018f);
        playerHand.transform.localRotation = Quaternion.Euler(-71.274f,6.416f,86.538f);
        playerHand.transform.localScale =  new Vector3(1.2f,1.2f,1.2f);
        playerAnimator.SetInteger("slap", 1);

        yield return new WaitForSeconds(times.waitForSlapParticle);
        
        confettiParticle.gameObject.SetActive(true);
        confettiParticle.Play();
        
        yield return new WaitForSeconds(times.fail);
        LevelManager.Instance.LevelSuccess();

    }

    public IEnumerator WalkToSlapper(){

        float distance = Vector3.Distance(slapperAnimator.gameObject.transform.position, playerAnimator.gameObject.transform.position);


        playerAnimator.SetTrigger("walk");

        // Each frame closes the fraction moveForSlapSpeed * deltaTime of the gap. For example, a
        // gap of 4 at speed 2 and 0.02 s per frame closes 0.16. The gap is measured before that
        // frame's step, and the loop stops once it is no more than moveForSlapTime.
        while(distance >  moveForSlapTime) {
            
            distance = Vector3.Distance(slapperAnimator.gameObject.transform.position, playerAnimator.gameObject.transform.position);
            playerAnimator.gameObject.transform.position = Vector3.Lerp(playerAnimator.gameObject.transform.position, slapperAnimator.gameObject.transform.position, moveForSlapSpeed * Time.deltaTime);
            playerAnimator.gameObject.transform.LookAt(gamePlay.controller.slapperAnimator.gameObject.transform);

            yield return new WaitForEndOfFrame();
        }




    }
    /// <summary>
    /// Pauses in seconds, used in the order PlayerOnWinStateCoroutine waits on them.
    /// </summary>
    [Serializable]
    public class WaitingTimes {
        public float pogLeave;
        public float victory;
        public float returnIdle;
        public float camFocus;
        public float attackerBounce;
        public float backToIdlePos;
        public float fail;
        public float giveCard;
        public float camSuccess;
        public float waitForSlapWalk;
        public float waitForSlap;
        public float waitForSlapParticle;
    }
}
