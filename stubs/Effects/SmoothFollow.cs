// Stand-in for the SmoothFollow camera script: each LateUpdate puts its object wantedDistance behind the target
// (and height above it), facing the target's way.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float wantedDistance = 3f;
    public float height;

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        transform.position = target.position - target.forward * wantedDistance + Vector3.up * height;
        transform.rotation = target.rotation;
    }
}
