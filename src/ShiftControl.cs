/*
 * Brings the next group of vehicles into play after NextVehicle's delay. ActivateThis shows
 * dependObj and makes each vehicle in obj physical again with its wheel colliders enabled. Only
 * the first vehicle gets driving control and the "activecar" tag. The cameras are then retargeted
 * and disableObj is hidden.
 */
using UnityEngine;

public class ShiftControl : MonoBehaviour
{
    public SmoothFollow main, reverse;
    public SmoothFollowOld free;
    RigidbodyConstraints none_constraints;
    WheelCollider[] w_collider;
    // Use this for initialization
    void Start()
    {
        none_constraints = RigidbodyConstraints.None;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ActivateThis(GameObject[] obj, GameObject dependObj, Transform mainTarget, Transform reverseTarget, GameObject disableObj)
    {
        dependObj.SetActive(true);
        foreach (GameObject carr in obj)
        {

            carr.GetComponent<Rigidbody>().isKinematic = false;

            w_collider = carr.GetComponentsInChildren<WheelCollider>();
            foreach (WheelCollider wheel in w_collider)
            {
                wheel.enabled = true;
            }

        }
        // obj must hold at least one vehicle, and only its first entry becomes drivable.
        obj[0].GetComponent<CarController>().enabled = true;
        obj[0].tag = "activecar";
        // The chase cameras follow mainTarget, and the reverse camera follows reverseTarget.
        main.SetTarget(mainTarget);
        free.SetTarget(mainTarget);
        reverse.SetTarget(reverseTarget);
        disableObj.SetActive(false);

    }
}
