/*
 * A tappable UI bubble that shows a good or a bad icon when opened, plays a pop animation and
 * hides itself after deathTimer unless a good tap stops the countdown. A tap tells
 * HolderController whether it was good, plays a success or failure particle and logs two analytics
 * events; a bad tap shrinks the bubble to nothing and then hides it. Both the clickable flag and
 * the Button's interactable flag block further taps until OpenBubble reopens the bubble.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PowerUpBubbles : MonoBehaviour, IPointerDownHandler
{
    public enum PowerType
    {
        PowerUP,
        PowerDOWN
    }

    PowerType _powerType;

    [SerializeField] private float deathTimer;

    [SerializeField] private GameObject powerUp, powerDown;

    [SerializeField] private Animator m_animator;

    [SerializeField] private RectTransform rectTransform;

    [SerializeField] private ParticleSystem succesC;
    [SerializeField] private ParticleSystem failC;

    [SerializeField] private HolderController holderController;

    private Coroutine countDownRoutine;
    private bool clickable = false;

    public void StopCountdown()
    {
        // Stops every coroutine on this component, which here means the CountDown started by
        // OpenBubble.
        StopAllCoroutines();
    }

    public void OpenBubble(Vector2 pos, PowerType powerType)
    {
        // The scale is restored because a bad tap tweens it to zero before the bubble closes.
        rectTransform.localScale = Vector3.one;
        
        rectTransform.localPosition = pos;
        _powerType = powerType;

        // Exactly one of the two icons is visible, matching the chosen type.
        powerUp.SetActive(_powerType.Equals(PowerType.PowerUP));
        powerDown.SetActive(!_powerType.Equals(PowerType.PowerUP));

        // The object must be active before StartCoroutine below, since Unity cannot start a
        // coroutine on an inactive GameObject.
        gameObject.SetActive(true);

        m_animator.SetTrigger("Pop");

        clickable = true;
        GetComponent<Button>().interactable = true;

        countDownRoutine = StartCoroutine(CountDown());
    }

    /// <summary>
    /// A bubble left untapped closes after deathTimer seconds; a good tap stops this countdown.
    /// </summary>
    private IEnumerator CountDown()
    {
        yield return new WaitForSeconds(deathTimer);
        CloseObject();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!clickable) return;

        // A good bubble passes true and shows the player's side; a bad one passes false and shows
        // the enemy's side.
        holderController.SetActive(_powerType == PowerType.PowerUP);
        
        clickable = false;
        
        if (_powerType == PowerType.PowerUP)
        {
            succesC.Play();
            // After a good tap the bubble stays open, because its countdown no longer runs.
            StopCountdown();
        }
        else
        {
            failC.Play();
            // The bad bubble shrinks over 0.25 seconds and is hidden when the tween completes.
            rectTransform.DOScale(Vector3.zero, 0.25f).OnComplete(CloseObject);
        }

        // The button is disabled after one tap, until OpenBubble enables it again.
        GetComponent<Button>().interactable = false;

        var eventData1 =
            new FirebaseObjects.CustomFirebaseEvent("power_clicked", _powerType.Equals(PowerType.PowerUP) ? "good" : "bad");
        FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData1);

        var eventData2 = new FirebaseObjects.CustomFirebaseEvent("pop_ons", "");
        FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData2);
    }

    public void CloseObject()
    {
        // Deactivating the object also halts any coroutine still running on it, including the
        // countdown.
        gameObject.SetActive(false);
    }
}
