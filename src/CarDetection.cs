/*
 * When this car's trigger enters a "parking" zone, the car hides its direction arrow, snaps to the
 * pose of the zone's first child and starts the handover through NextVehicle. Its controller,
 * audio and wheel colliders are then switched off, its rigidbody is removed, and it is re-parented
 * under ParentObj. When isFinal is set, it also enables the AddHingeJoint on FrontObj.
 */
using UnityEngine;

public class CarDetection : MonoBehaviour
{
    RaycastHit hit;
    public GameObject wheel_colliders;
    public Transform ParentObj;
    public GameObject DirectionArrow;
    public GameObject FrontObj;
    public bool isFinal;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("parking"))
        {
            DirectionArrow.SetActive(false);
            Debug.Log("car parked");
            GetComponent<Rigidbody>().isKinematic = true;
            transform.position = other.gameObject.transform.GetChild(0).position;
            transform.rotation = other.gameObject.transform.GetChild(0).rotation;
            GetComponent<NextVehicle>().activateNext();
            if (isFinal)
            {
                FrontObj.GetComponent<AddHingeJoint>().enabled = true;
            }
            other.gameObject.SetActive(true);
            GetComponent<CarController>().enabled = false;
            GetComponent<AudioSource>().enabled = false;
            wheel_colliders.SetActive(false);
            Destroy(GetComponent<Rigidbody>());
            transform.parent = ParentObj;
            transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            // The zone ends up hidden, so the parked car cannot trigger it a second time.
            other.gameObject.SetActive(false);


        }
    }
}
