/*
 * Drives a physics van backwards each physics step with a speed that grows up to a limit, spinning
 * its tire objects to match. canMove gates the whole update, and Acceleration tweens the Rigidbody
 * mass from 0 to 15. Once no camera sees its renderer, the van is frozen and its collider turned
 * off, and ResetCar undoes that for a replay.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class VanEnemyCar : MonoBehaviour
{
    [SerializeField] private float moveSpeed;

    [SerializeField] private float maxSpeed;

    [SerializeField] private float accelerationValue;

    public bool canMove;
    
    public List<GameObject> tires;

    void FixedUpdate()
    {
        if (!canMove) return;

        // Speed rises by accelerationValue on each physics step until it reaches maxSpeed.
        if (moveSpeed < maxSpeed)
            moveSpeed = Mathf.Min(moveSpeed + accelerationValue, maxSpeed);

        foreach (var t in tires)
        {
            // Each tire turns 5 degrees per unit of speed on each step, so a speed of 3 gives 15
            // degrees.
            t.transform.Rotate(5 * moveSpeed, 0, 0);
        }

        // The force is speed times mass along world -z, so with the default force mode the van's
        // own acceleration equals moveSpeed whatever its mass, while a larger mass pushes harder
        // in collisions.
        GetComponent<Rigidbody>().AddForce(Vector3.back * (moveSpeed) * GetComponent<Rigidbody>().mass);
    }

    /// <summary>
    /// Unity calls this when no camera sees this object's renderer any more, the editor's scene
    /// view included.
    /// </summary>
    private void OnBecameInvisible()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Collider>().enabled = false;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    private void OnCollisionEnter(Collision collision)
    {
        foreach (var t in tires)
        {
            // A collision gives the tires a one-off extra turn of 50 degrees per unit of speed.
            t.transform.Rotate(50 * moveSpeed, 0, 0);
        }
    }

    public void Acceleration()
    {
        // The mass is set on each tween update, rising from 0 to 15 over 1.5 seconds.
        DOVirtual.Float(0, 15, 1.5f, a => GetComponent<Rigidbody>().mass = a);
    }

    /// <summary>
    /// Puts the van back to rest for a replay and undoes the freeze of OnBecameInvisible.
    /// </summary>
    public void ResetCar()
    {
        canMove = false;
        moveSpeed = 0;
        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Collider>().enabled = true;
    }

}
