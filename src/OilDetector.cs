/*
 * Each frame it casts an unlimited ray straight down from this object. A "parking" hit hides that
 * zone and ends the game with code 2. A "fuel" hit hides the pickup and its parent, then points
 * dir's arrow at next_parking and shows that zone.
 */
using UnityEngine;

public class OilDetector : MonoBehaviour
{
    RaycastHit hit;
    public GameObject next_parking;
    public direction dir;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (Physics.Raycast(transform.position,-transform.up,out hit))
        {
            if (hit.collider.CompareTag("parking"))
            {
                hit.transform.gameObject.SetActive(false);
                GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);

            }
            if (hit.collider.CompareTag("fuel"))
            {
                hit.transform.gameObject.SetActive(false);
                hit.transform.parent.gameObject.SetActive(false);
                dir.changeArrow(next_parking.transform);
                next_parking.SetActive(true);


            }
        }
    }
}
