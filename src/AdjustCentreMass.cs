using UnityEngine;

public class AdjustCentreMass : MonoBehaviour
{
    public Vector3 CenterMass = new Vector3(0, -0.4F, 0);
    public CarController cc;
    public GameObject[] tyres;
    public GameObject[] wheels;
    // Use this for initialization
    void Start()
    {
        // The default lowers the centre of mass 0.4 below the pivot.
        GetComponent<Rigidbody>().centerOfMass = CenterMass;
    }

    // Update is called once per frame
    void Update()
    {
        // Follows cc.power every frame, overwriting any torque set elsewhere.
        wheels[0].GetComponent<WheelCollider>().motorTorque = cc.power;
        wheels[1].GetComponent<WheelCollider>().motorTorque = cc.power;
        wheels[2].GetComponent<WheelCollider>().motorTorque = cc.power;
        wheels[3].GetComponent<WheelCollider>().motorTorque = cc.power;
        // Each tyre spins by its own wheel's rpm, treated as degrees per frame, so the visible speed
        // depends on frame rate.
        tyres[0].transform.Rotate(wheels[0].GetComponent<WheelCollider>().rpm, 0, 0);
        tyres[1].transform.Rotate(wheels[1].GetComponent<WheelCollider>().rpm, 0, 0);
        tyres[2].transform.Rotate(wheels[2].GetComponent<WheelCollider>().rpm, 0, 0);
        tyres[3].transform.Rotate(wheels[3].GetComponent<WheelCollider>().rpm, 0, 0);
    }

    
	
}
