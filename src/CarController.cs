using UnityEngine;

/// <summary>
/// Drives the player's vehicle from the input flags that carInputController sets. Its traffic twin
/// is TrafficCarController.
/// </summary>
public class CarController : MonoBehaviour
{
    public Transform[] wheels;
    public float enginePower;
    public float power, brake;
    public bool isForwardGear = true;
    public bool apply_gas, apply_brakes;

    // Update is called once per frame
    void Update()
    {
        // Full power forward, or backward in reverse gear, while the gas is held.
        if (apply_gas)
            power = isForwardGear ? enginePower : -enginePower;
        else
            power = 0;
        foreach (Transform wheel in wheels)
        {
            wheel.GetComponent<WheelCollider>().motorTorque = power;
            wheel.GetComponent<WheelCollider>().brakeTorque = apply_brakes ? brake : 0.0f;
        }
    }
}
