/*
 * Lets a log be carried and delivered. Touching a "hook" hangs the log under the hook and starts
 * its sway. Touching a "holder" sets it upright in place, stops current_vehicle and hands over to
 * the next vehicle.
 */
using UnityEngine;

public class PickLogUP : MonoBehaviour
{
    public GameObject current_vehicle;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("hook"))
        {
            transform.SetParent(other.transform);
            transform.localPosition = new Vector3(0, -1.4f, 0);
            transform.GetComponent<Shake>().enabled = true;
            // Untagging the hook means later contacts with it no longer match the "hook" check.
            other.tag="Untagged";
        }
        if (other.CompareTag("holder"))
        {
            current_vehicle.GetComponent<CarController>().enabled=false;
            current_vehicle.GetComponent<AudioSource>().enabled = false;
            transform.SetParent(other.transform);
            transform.localPosition=new Vector3(0,0.168f,0);
            transform.localRotation = Quaternion.identity;
            transform.GetComponent<Shake>().enabled = false;
            current_vehicle.GetComponent<NextVehicle>().activateNext();
            current_vehicle.GetComponent<Rigidbody>().isKinematic = true;
        }
    }
}
