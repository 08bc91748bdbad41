using UnityEngine;

/// <summary>
/// Logs the rigidbody speed every frame; dir is computed but never read.
/// </summary>
public class distance : MonoBehaviour {

    Vector3 currentpos;

	void Start()
	{
		currentpos = transform.position;
	}
	void Update () {

        Vector3 dir = transform.position - currentpos;

        Debug.Log(GetComponent<Rigidbody>().velocity.magnitude);
        
        
    }
}
