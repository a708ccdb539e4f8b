/*
 * Switches a character between animator control and a physics ragdoll. OnLevelInit saves the
 * starting pose and hands control to the animator. A tap whose raycast hits this object switches
 * to ragdoll, and OnLevelRefresh puts back the saved pose before switching back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class CharController : MonoBehaviour, LevelItem
{
    [SerializeField] private List<Rigidbody> rigidbodies;
    [SerializeField] private Animator m_animator;
    [SerializeField] private bool isFalling;
    [SerializeField] private Rigidbody hips;
    Vector3 startPos;
    Quaternion startRot;
    //true = rb false = anim
    
    
    
    
    
    public void SetFalling(bool isActive)
    {
        isFalling = isActive;

        ChangeRagdollStatus(isFalling);
    }
    public void OnLevelInit()
    {
        startPos = transform.position;
        startRot = transform.rotation;
        ChangeRagdollStatus(false);
    }

    Ray ray;
    RaycastHit hit;
    // Update is called once per frame
    void Update()
    {
        
        // A tap on this character turns on its ragdoll; a tap elsewhere leaves it standing.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray.origin, ray.direction, out hit) && hit.transform == transform)
            {
                SetFalling(true);
            }

        }

    }

    public void OnLevelRefresh()
    {
        // Restores the pose saved at init.
        transform.position = startPos;
        transform.rotation = startRot;
        ChangeRagdollStatus(false);
        SetFalling(false);
    }
    /// <summary>
    /// Open means ragdoll: the animator stops, each listed body stops being kinematic, and only
    /// hips gets gravity; closing reverses this. Velocities are zeroed either way, so bodies don't
    /// carry motion across a switch.
    /// </summary>
    public void ChangeRagdollStatus(bool isOpen)
    {
        hips.useGravity = isOpen;
        m_animator.enabled = !isOpen;
        foreach (var rb in rigidbodies)
        {
            rb.isKinematic = !isOpen;
            rb.velocity = Vector3.zero;
        }
        
    }

    /// <summary>
    /// Acts on the Rigidbody on this object itself, not on the listed ones, and lifts all of its
    /// constraints.
    /// </summary>
    public void ClearFreeze()
    {
        var rb = GetComponent<Rigidbody>();
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
        rb.constraints = RigidbodyConstraints.None;
    }
}
