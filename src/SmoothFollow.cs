using UnityEngine;

/// <summary>
/// The chase camera: eases toward a point behind and above its target and looks at it.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float damping = 3.0f;

    public void SetTarget(Transform t)
    {
        target = t;
    }

    void LateUpdate()
    {
        if (!target)
            return;
        Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wantedPosition, damping * Time.deltaTime);
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }
}
