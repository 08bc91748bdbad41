using UnityEngine;

/// <summary>
/// Logs the rigidbody speed every frame.
/// </summary>
public class distance : MonoBehaviour {

    Vector3 currentpos;

	void Start()
	{
		currentpos = transform.position;
	}
	void Update () {

        Debug.Log(GetComponent<Rigidbody>().velocity.magnitude);
        
        
    }
}
