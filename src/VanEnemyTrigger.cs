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
    /// Every direction logs under the same event name; only the parameter tells right, left and
    /// forward apart.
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
                    new FirebaseObjects.CustomFirebaseEvent("right_turn_barrier_ons", "left");
                FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData);
                break;
            }
            case Rotations.forward:
            {
                var eventData =
                    new FirebaseObjects.CustomFirebaseEvent("right_turn_barrier_ons", "");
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
    /// Any collider that enters sets off the vans, whatever object it belongs to.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Activity();
        var eventData =
            new FirebaseObjects.CustomFirebaseEvent("van_barriers_ons", "");
        FirebaseObjects.CustomEventLogger.LogCustomEvent(eventData);
        
        // The collider is disabled after the first entry, so the vans and the events are started
        // only once.
        gameObject.GetComponent<Collider>().enabled = false;
    }
}
