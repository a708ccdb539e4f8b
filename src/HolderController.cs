/*
 * Makes a holder follow the pointer after a good bubble tap and drives an animator blend value
 * from a power amount. SetActive shows the player's pair of objects on a good tap or the enemy's
 * pair on a bad one, then informs the camera system; while animActive is set, Update moves the
 * holder with the mouse. OnLevelInit stores the start position, which OnLevelRefresh restores
 * while hiding all four objects and stopping the follow.
 */
using DG.Tweening;
using UnityEngine;

public class HolderController : MonoBehaviour, LevelItem
{
    [SerializeField] private Vector3 movePoint;

    [SerializeField] private float animTimer;

    [SerializeField] private RandomBubbleSpawner spawner;

    [SerializeField] private CamMovementSystem camMovementSystem;
    
    [SerializeField] private GameObject dropEnemy;
    [SerializeField] private GameObject enemySide;
    [SerializeField] private GameObject dropmy;
    [SerializeField] private GameObject myside;

    [SerializeField] private Animator gyotinAnimator;

    public bool animActive = false;
    
    private float currentPowerup = 0;

    private Coroutine cor;

    public void SetActive(bool isactive)
    {
        if (isactive)
        {
            // Stops any tween registered under the id "PowerUpObject" before the holder starts
            // following the pointer.
            DOTween.Kill("PowerUpObject");
            animActive = true;
            dropmy.SetActive(true);
            myside.SetActive(true);
        }
        else
        {
            animActive = false;
            dropEnemy.SetActive(true);
            enemySide.SetActive(true);
        }

        camMovementSystem.AllPressed();
    }

    private void Update()
    {
        if (animActive)
        {
            // The pointer is projected 15 units in front of the main camera; only x and z are
            // copied, so the holder keeps its height.
            Vector3 pointerPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, 15));
            transform.position = new Vector3(pointerPos.x,transform.position.y, pointerPos.z);
        }
    }

    public void GetPowerUp(float powerAmount)
    {
        // Clamps the amount to the range 0 to 9, e.g. 12 gives 9, -2 gives 0 and 4.5 stays 4.5.
        currentPowerup = (powerAmount > 0) ? ((powerAmount > 9f) ? 9f : powerAmount) : 0;

        // Tweens from 0.5 to the clamped amount over 2 seconds, and the blend receives a tenth of
        // it, so 9 moves the blend from 0.05 to 0.9.
        DOVirtual.Float(0.5f, currentPowerup, 2f, a =>
        {
            gyotinAnimator.SetFloat("Blend", (a / 10f));     
        }).SetEase(Ease.OutSine).SetId("GyotinSizing");
    }

    public void OnLevelInit()
    {
        // Replaces any serialized value, so refresh returns the holder to where it stood when the
        // level started.
        movePoint = transform.position;
    }

    public void OnLevelRefresh()
    {
        transform.position = movePoint;
        animActive = false;
        dropmy.SetActive(false);
        myside.SetActive(false);
        dropEnemy.SetActive(false);
        enemySide.SetActive(false);
    }
}
