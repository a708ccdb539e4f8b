/*
 * Makes the camera follow the doll at a fixed offset taken from the input manager. The camera
 * moves only while its z is at or behind the target's z plus that offset, so following never
 * lowers its z. Refresh puts it back at firstPos and reads the offset and target again.
 */
using UnityEngine;

public class RLGNCameraFollower : MonoBehaviour
{

    [SerializeField]
    private Transform target;
    [SerializeField]
    private float smoothSpeed;
    [SerializeField]
    private Vector3 firstPos;
    [SerializeField]
    private RedLightInputManager InputManager;

    private Vector3 distance;

    public void Init()
    {

        distance = InputManager.Distance;
        target = InputManager.Doll.gameObject.transform;
    }


    private void LateUpdate()
    {
        if (this.transform.position.z <= target.position.z + distance.z)
            this.transform.position = target.position + distance;

    }
    public void Refresh()
    {
        this.transform.position = firstPos;
        distance = InputManager.Distance;
        target = InputManager.Doll.gameObject.transform;
    }
}
