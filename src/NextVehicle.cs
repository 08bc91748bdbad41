/*
 * Hands play to the next vehicle. activateNext swaps the inside cameras and untags this object.
 * After a 1.5 second delay it asks ShiftControl to activate next_vehicle with its parking zone,
 * camera targets and the object to hide.
 */
using UnityEngine;
using System.Collections;

public class NextVehicle : MonoBehaviour
{
    public ShiftControl shift_script;
    public GameObject[] next_vehicle;
    public Transform next_target;
    public Transform next_reverse;
    public GameObject next_parking, disable_object;
    public Camera current_insideCam, next_insideCam;
    // Use this for initialization
    void Start()
    {

    }

    public void activateNext()
    {
        current_insideCam.enabled = false;
        next_insideCam.enabled = true;
        gameObject.tag = "Untagged";
        StartCoroutine(Shift_Wait());

    }
    IEnumerator Shift_Wait()
    {

        yield return new WaitForSeconds(1.5f);
        shift_script.ActivateThis(next_vehicle, next_parking, next_target, next_reverse, disable_object);
        
    }

	
}
