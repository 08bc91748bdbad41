using UnityEngine;

/// <summary>
/// Forces this object and frontBody to world identity rotation every frame, discarding any tilt or
/// turn.
/// </summary>
public class AdjustRotation : MonoBehaviour 
{
	//Rotation angles can be changed to appropriate values.
	private Quaternion rotate_angle;
	public GameObject frontBody;

	// Use this for initialization
	void Start () 
	{
		rotate_angle = Quaternion.Euler(0,0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.rotation = rotate_angle;
		// frontBody must be assigned in the Inspector; an unassigned field throws here each frame.
		frontBody.transform.rotation = rotate_angle;
	}
}
