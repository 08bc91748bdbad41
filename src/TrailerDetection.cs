/*
 * Each frame it casts a ray down from this vehicle. A "parking" zone is hidden and the game ends
 * with code 2. A "shiftparking" zone stops this vehicle's driving and engine audio, hands over
 * through NextVehicle, and is hidden so the handover runs only once.
 */
using UnityEngine;

public class TrailerDetection : MonoBehaviour
{
    RaycastHit hit;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Physics.Raycast(transform.position, -transform.up * 2f, out hit))
        {
            if (hit.collider.CompareTag("parking"))
            {

                hit.collider.gameObject.SetActive(false);
                GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);

            }
            if (hit.collider.CompareTag("shiftparking"))
            {
                GetComponent<CarController>().enabled = false;
                GetComponent<AudioSource>().enabled = false;
                GetComponent<NextVehicle>().activateNext();


                hit.collider.gameObject.SetActive(false);

            }
        }
    }
}
