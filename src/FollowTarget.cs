/*
 * Moves this object to the target's position plus a fixed offset after all Update calls. By
 * default the offset is 7.5 units straight above.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    public Transform target;
    public Vector3 offset = new Vector3(0, 7.5f, 0.0f);


    void LateUpdate()
    {
        transform.position = target.position + offset;
    }
}
