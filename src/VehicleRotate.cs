/*
 * Each frame it sets both front wheels' steer angle to SW's clamped value times Smoothness, so 0.5
 * and 30 give 15 degrees.
 */
using UnityEngine;

public class VehicleRotate : MonoBehaviour
{
    public WheelCollider[] FrontWheels;
    float RotateValue;
    public float Smoothness = 30;
    public SteeringWheel SW;


    // Update is called once per frame
    void Update()
    {
        RotateValue = SW.GetClampedValue();
        FrontWheels[0].steerAngle = RotateValue * Smoothness;
        FrontWheels[1].steerAngle = RotateValue * Smoothness;
    }
    
	
}
