using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VanEnemyTrigger : MonoBehaviour
{
    public enum Rotations
    {
        right,
        left,
        forward
    }
    
    [SerializeField] private Rotations rot = Rotations.right;

    [SerializeField] private Image turnBarImage;

    [SerializeField] private List<VanEnemyCar> cars;

    [SerializeField] private float turnTime;
    
    /// <summary>
    /// Each direction logs under its own event name.
    /// </summary>
    private void SetBar()
    {
        switch (rot)
        {
            case Rotations.right:
            {
                var eventData =
                    new FirebaseObjects.CustomFirebaseEvent("right_turn_barrier_ons", "right");
                FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData);
                break;
            }
            case Rotations.left:
            {
                var eventData =
                    new FirebaseObjects.CustomFirebaseEvent("left_turn_barrier_ons", "left");
                FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData);
                break;
            }
            case Rotations.forward:
            {
                var eventData =
                    new FirebaseObjects.CustomFirebaseEvent("forward_barrier_ons", "forward");
                FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData);
                break;
            }
        }
    }
    
    public void Activity()
    {
        StartCoroutine(ActivityCoroutine());
    }

    private IEnumerator ActivityCoroutine()
    {
        foreach (var c in cars)
        {
            // Each van waits 0.25 seconds before it starts, so the last of three vans starts after
            // 0.75 seconds.
            yield return new WaitForSeconds(0.25f);

            c.canMove = true;

            // canMove is set first so the physics step pushes the van while the mass tween runs.
            c.Acceleration();
        }
    }

    /// <summary>
    /// Only the player's van sets off the vans.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponentInParent<VanMovement>() == null && other.GetComponentInParent<VanGasMovement>() == null) return;
        Activity();
        SetBar();
        var eventData =
            new FirebaseObjects.CustomFirebaseEvent("van_barriers_ons", "");
        FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData);
        
        // The collider is disabled after the first entry, so the vans and the events are started
        // once a try; VanResetter (van level) and VanGasResetter (gas level) turn it back on for a retry.
        gameObject.GetComponent<Collider>().enabled = false;
    }
}
