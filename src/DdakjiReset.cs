/*
 * Restores the level's objects between tries. On the first init it records the local position,
 * rotation and scale of each listed object. On each init or refresh it puts those back, reattaches
 * both hands with fixed poses, restarts the gameplay object and calls the level controller's Init.
 */
using System;
using UnityEngine;

public class DdakjiReset : MonoBehaviour, LevelItem
{

    [Serializable]
    public class GameObjectTransforms
    {
        public GameObject obj;
        /// <summary>
        /// Filled by SetTransform at runtime rather than set in the inspector.
        /// </summary>
        [HideInInspector] public Vector3 pos;
        [HideInInspector] public Quaternion rot;
        [HideInInspector] public Vector3 scale;

        public void SetTransform() {
            pos = obj.transform.localPosition;
            rot = obj.transform.localRotation;
            scale = obj.transform.localScale;
        }
        public Vector3 GetPos(){return pos;}

        public Quaternion GetRot() {return rot;}
        public Vector3 GetScale() {return scale;}


    }
    public GameObjectTransforms attackPog;
    public GameObjectTransforms defendPog;
    public GameObjectTransforms player;
    public GameObjectTransforms slapper;
    public GameObjectTransforms crosshair;
    public GameObjectTransforms circular;
    public GameObjectTransforms cam;
    public GameObject playerHand;
    public GameObject slapperHand;
    public DdakjiGameplay gameplay;
    public DdakjiLevelController levelController;
   
    private void GetAllStartData() {
        attackPog.SetTransform();
        defendPog.SetTransform();
        player.SetTransform();
        slapper.SetTransform();
        crosshair.SetTransform();
        circular.SetTransform();
        cam.SetTransform();
    }

    void SetObjectTransforms(GameObjectTransforms myObj) {
        if(myObj.obj == null) {
            return;
        }
        myObj.obj.transform.localPosition = myObj.GetPos();
        myObj.obj.transform.localRotation = myObj.GetRot();
        myObj.obj.transform.localScale = myObj.GetScale();
    }

    void ResetAllData() {
        SetObjectTransforms(attackPog);
        SetObjectTransforms(defendPog);
        SetObjectTransforms(player);
        SetObjectTransforms(slapper);
        SetObjectTransforms(crosshair);
        SetObjectTransforms(circular);
        SetObjectTransforms(cam);

        // The win sequence moves the player's hand under the player's animator, so it is put back
        // under the player here.
        playerHand.transform.parent = player.obj.transform;
        playerHand.transform.localPosition = new Vector3(-0.005f,0.009f,-0.003f);
        playerHand.transform.localRotation = Quaternion.Euler(-45,-90,90);
        playerHand.transform.localScale = new Vector3(1f,1f,1f);

        slapperHand.transform.parent = slapper.obj.transform;
        slapperHand.transform.localPosition = new Vector3(0.368f,-0.011f,0.148f);
        slapperHand.transform.localRotation = Quaternion.Euler(86.538f,81.068f,69.645f);
        slapperHand.transform.localScale = new Vector3(1f,1f,1f);

    }

    /// <summary>
    /// Deactivating the object stops every coroutine on its components. This ends the last try's
    /// shuttle and ring coroutines before levelController.Init starts new ones.
    /// </summary>
    void GameObjectDisableAndEnable(GameObject obj) {
        obj.SetActive(false);
        obj.SetActive(true);
    }
    public void OnLevelInit()
    {

        gameplay.gameObject.SetActive(true);

        // firstClick lives on the gameplay object, so the start poses are captured once. Later
        // inits restore those, not the poses a try left behind.
        if(!gameplay.firstClick){
            GetAllStartData() ;
            gameplay.firstClick = true;
        }
        // This restore runs before levelController.Init, which then sets the crosshair position
        // and ring rotation on top of it.
        ResetAllData() ;
        GameObjectDisableAndEnable(gameplay.gameObject);
        gameplay.tutorial.SetActive(false);
        levelController.Init();

    }
    public void OnLevelRefresh()
    {
        gameplay.tutorial.SetActive(false);
        ResetAllData();
        GameObjectDisableAndEnable(gameplay.gameObject);
        levelController.Init();


    }
}
