/*
 * Each frame, shows Bars when this object is within 15 units of heap and hides it otherwise; if
 * heap is unassigned, the check is skipped.
 */
using UnityEngine;

public class distanceActivateBar : MonoBehaviour {

	public Transform heap;
	public GameObject Bars;
	
	
	void Start()
	{
		
	}
	void Update () {

        if (heap != null && transform != null)
        {
            if (Vector3.Distance(transform.position, heap.position) < 15)
            {
                Bars.SetActive(true);
            }
            else
            {
                Bars.SetActive(false);
            }
        }
        
	}
}
