/*
 * Runs a multi-stage task by casting a ray 10 units straight down each frame and reacting to the
 * tag of the zone beneath. Every zone except "parkingover" is hidden on hit, so its actions run
 * once, and some zones snap the vehicle to the zone's first child. Stages change which objects,
 * arrows and controls are visible and retarget the follow cameras SF and Sfold. A "parkingover"
 * zone freezes the vehicle and ends the game with code 2.
 */
using UnityEngine;
using System.Collections;

public class TruckDetection : MonoBehaviour
{
    RaycastHit hit;
    public GameObject HullController;
    public GameObject VehicleDirection;
    public GameObject NextArrow;
    public SmoothFollow SF;
    public SmoothFollowOld Sfold;
    private Component[] MeshRenderers;
    private Component[] BoxColliders;
    public GameObject NextVehicle;
    public GameObject NextControls;
    public GameObject NextParking;
    public GameObject Mud;
    public GameObject next_target_obj;
    public GameObject mud_arrow;
    public GameObject pointArrow;
    public bool isForWatering;
    public GameObject again_parking;
    public GameObject again_arrow;
    public GameObject Harvester;
    private int totalchild;
    private bool[] isHarvestComplete = new bool[4] { true, true, true, true };
    public GameObject TractorPostion;
    private bool done = true;
    public GameObject WaterParticles;
    public Material BeforeMat;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       


        if (Physics.Raycast(transform.position, Vector3.down, out hit, 10f))
        {


            if (hit.collider.tag == "startparking")
            {
                hit.collider.gameObject.SetActive(false);
                // The zone's first child supplies the exact position and rotation to snap to.
                transform.position = hit.collider.transform.GetChild(0).position;
                transform.rotation = hit.collider.transform.GetChild(0).rotation;

                // A missing CurrentLevel key reads as 0, so HullController is also shown on a
                // fresh save.
                if (PlayerPrefs.GetInt("CurrentLevel") == 0 || PlayerPrefs.GetInt("CurrentLevel") == 1)
                    HullController.SetActive(true);
                VehicleDirection.SetActive(false);
                hit.collider.gameObject.SetActive(false);
                NextArrow.SetActive(true);
                // Keeps the vehicle kinematic for 2 seconds so physics cannot move it from the
                // snapped pose.
                StartCoroutine(isKinematicForTime());

            }
            if (hit.collider.tag == "shiftparking")
            {
                Debug.Log("shift Parking Entered");
                hit.collider.gameObject.SetActive(false);
                transform.position = hit.collider.transform.GetChild(0).position;
                transform.rotation = hit.collider.transform.GetChild(0).rotation;

                // SF ends up following next_target_obj, because it is retargeted again below.
                SF.SetTarget(NextVehicle.transform);
                NextVehicle.SetActive(true);
                NextControls.SetActive(true);
                NextParking.SetActive(true);
                Mud.SetActive(true);
                HullController.SetActive(false);
                Sfold.SetTarget(next_target_obj.transform);
                SF.SetTarget(next_target_obj.transform);
                Sfold.SetTarget(next_target_obj.transform);
                mud_arrow.SetActive(true);


            }
            if (hit.collider.CompareTag("shiftwater"))
            {

                pointArrow.SetActive(true);
                again_parking.SetActive(true);
                again_arrow.SetActive(true);
                hit.collider.gameObject.SetActive(false);


            }
            // Switches both follow cameras to Harvester and reopens again_parking with its arrow.
            if (hit.collider.CompareTag("shiftharvest"))
            {
                hit.collider.gameObject.SetActive(false);
                Harvester.SetActive(true);
                SF.SetTarget(Harvester.transform);
                Sfold.SetTarget(Harvester.transform);
                again_parking.SetActive(true);
                again_arrow.SetActive(true);
                Debug.Log("shiftfor harvest");


                //Activation of harvest
                //Why we Disable here
                //Beacouse here is no use of this now
                NextArrow.SetActive(true);
                // Disabling this object stops its Update, so this vehicle checks no further zones.
                gameObject.SetActive(false);
            }
            if (hit.collider.CompareTag("parkingover"))
            {
                // A kinematic rigidbody keeps the vehicle frozen where it stands.
                GetComponent<Rigidbody>().isKinematic = true;
				GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
            }
        }
    }

    IEnumerator isKinematicForTime()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(2f);
        GetComponent<Rigidbody>().isKinematic = false;
    }
}
