/*
 * Steers an object along a path whose waypoints are the children of path, collected at start.
 * Update eases the heading toward waypoints[target]. Trigger entries advance target or reset it to
 * 0, depending on which tags the isForBike1 and isForPrisoner flags enable.
 */
using UnityEngine;

public class TrafficPathHandler : MonoBehaviour
{

    // Use this for initialization
    int target;
    public GameObject path;
    public Transform[] waypoints;
    int totalchild;
    public int startpoint;
    public bool isForPrisoner;
    public bool isForBike1;
    public bool isForBike2;
    void Start()
    {
        // startpoint chooses which waypoint the object aims at first.
        target = startpoint;
        totalchild = path.transform.childCount;
        for (int i = 0; i < totalchild; i++)
        {
            // waypoints must already hold at least as many slots as path has children, since this
            // fills existing slots.
            waypoints[i] = path.transform.GetChild(i);
        }

    }

    // Update is called once per frame
    void Update()
    {
        Quaternion look_rotation = Quaternion.LookRotation(waypoints[target].position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, look_rotation, Time.deltaTime * 4.5f);
    }
    void OnTriggerEnter(Collider other)
    {
        if (isForBike1)
        {
            if (other.gameObject.tag == "bike1path")
            {
                target = target + 1;
            }
            if (other.gameObject.tag == "bike1last")
            {
                target = 0;
            }
        }
        if (isForPrisoner)
        {
            if (other.gameObject.tag == "waypoint")
            {
                target = target + 1;
            }
            if (other.gameObject.tag == "LastWaypoint")
            {
                target = 0;
            }
        }



    }
}
