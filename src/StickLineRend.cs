/*
 * Stores the object's position and rotation when the level starts and restores both on every
 * refresh.
 */
using UnityEngine;

public class StickLineRend : MonoBehaviour, LevelItem
{
    private Vector3 startPos;
    private Quaternion startRot;
    
    private Rigidbody rgbd;

    public void OnLevelInit()
    {
        startPos = transform.position;
        startRot = transform.rotation;
    }

    public void OnLevelRefresh()
    {
        transform.position = startPos;
        transform.rotation = startRot;
    }
}
