using UnityEngine;

public class Shake : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Adds up to 1 degree per frame, so the swing size depends on frame rate.
        transform.Rotate(0f, 0, Mathf.Sin(Time.time * 3));
    }
}
