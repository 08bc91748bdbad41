using UnityEngine;

/// <summary>
/// The guide arrow: turns toward its target each frame.
/// </summary>
public class direction : MonoBehaviour
{
    public Transform target;

    public void changeArrow(Transform t)
    {
        target = t;
    }

    // Update is called once per frame
    void Update()
    {
        if (target)
            transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }
}
