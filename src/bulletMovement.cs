using UnityEngine;

/// <summary>
/// Has no behaviour; it can be attached without side effects.
/// </summary>
public class bulletMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
