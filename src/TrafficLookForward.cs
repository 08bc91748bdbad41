using UnityEngine;

public class TrafficLookForward : MonoBehaviour
{
    RaycastHit hit;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // The ray's length is not limited by the direction vector. The 6-unit line is drawn only
        // while something is hit.
        if (Physics.Raycast(transform.position, transform.forward * 6f, out hit))
        {
            Debug.DrawRay(transform.position, transform.forward * 6f, Color.green);
        }
    }
}
