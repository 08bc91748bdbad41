/*
 * Drives an AI traffic car around a loop of target waypoints. Each frame it casts a forward ray
 * and, if that misses, right and then left angled rays. An obstacle cuts the gas and brakes all
 * four wheel colliders; otherwise they get motor torque. Steering turns the whole transform toward
 * the current waypoint rather than the wheels.
 */
using UnityEngine;
public class TrafficCarController : MonoBehaviour
{
    // Use this for initialization
    public Transform[] wheels;
    public float maxSteer = 30f;
    public Transform[] frdisks;
    public float divider = 30f;
    public Transform[] tyre;
    public float enginePower;
    public float power, brake;
    public float steer;
    public bool isForwardGear;
    bool apply_gas, apply_brakes;
    public Vector3 CenterOfMAss;
    [HideInInspector]
    public int waypoint;
    public Transform[] target;
    public Quaternion rotation;
    public Transform temp;
    RaycastHit hit;
    public float AreaforChangePAth;
    public float Rayheight, RightSensorlength, distancrFromBody, LeftSensorlength, RightAngle, LeftAngle;
    void Start()
    {
        apply_gas = true; apply_brakes = false;
        // The saved "steer" setting defaults to 15, so divider becomes 270 / 15 = 18.
        divider = 270f / PlayerPrefs.GetInt("steer", 15);
        GetComponent<Rigidbody>().centerOfMass = CenterOfMAss;

    }
    // Update is called once per frame
    void Update()
    {


        // The forward sensor reaches 10 units from a point Rayheight above the pivot, and any hit
        // at all stops the car.
        if (Physics.Raycast(transform.position + transform.up * Rayheight, transform.forward, out hit, 10))
        {
            Debug.DrawLine(transform.position + transform.up * Rayheight, hit.point, Color.red);
            if (hit.collider.gameObject)
                apply_gas = false;
        }



        else if (Physics.Raycast(transform.position + transform.right * RightSensorlength +
                                 transform.forward * distancrFromBody + transform.up * Rayheight,
                                 Quaternion.AngleAxis(RightAngle, transform.up) * transform.forward, out hit, 10))
        {
            Debug.DrawLine(transform.position + transform.right * RightSensorlength +
                           transform.forward * distancrFromBody + transform.up * Rayheight, hit.point, Color.red);
            // Side sensors ignore colliders tagged Grass or Street, so only other objects make the
            // car brake.
            if (hit.collider.tag != "Grass" && hit.collider.tag != "Street")
                apply_gas = false;
        }



        else if (Physics.Raycast(transform.position + -transform.right * LeftSensorlength +
                                 transform.forward * distancrFromBody + transform.up * Rayheight,
                                 Quaternion.AngleAxis(-LeftAngle, transform.up) * transform.forward, out hit, 10))
        {
            Debug.DrawLine(transform.position + -transform.right * LeftSensorlength +
                           transform.forward * distancrFromBody + transform.up * Rayheight, hit.point, Color.red);
            if (hit.collider.tag != "Grass" && hit.collider.tag != "Street")
                apply_gas = false;
        }
        if (!apply_gas)
            BrakesTheCar();
        if (apply_gas)
        {
            // power is reset to 0.6 each frame before CollidersPower multiplies it, so an
            // enginePower of 500 gives 300 motor torque per wheel.
            power = 0.6f;
            CollidersPower();
            WheelRotation();
            temp = target[waypoint];
        }
        // Resetting apply_gas each frame lets the car drive again as soon as no sensor sees an
        // obstacle.
        apply_gas = true;
        SteerTheCar();

    }

    /// <summary>
    /// Indices 0 to 3 are used, so wheels needs at least four entries.
    /// </summary>
    WheelCollider GetCollider(int n)
    {
        return wheels[n].gameObject.GetComponent<WheelCollider>();

    }
    void SteerTheCar()
    {

        Vector3 relativeWaypointPosition =
            new Vector3(target[waypoint].position.x, transform.position.y, target[waypoint].position.z);
        Vector3 relativeVector = transform.InverseTransformPoint(relativeWaypointPosition);
        // The waypoint is flattened to the car's height before measuring distance. Within
        // AreaforChangePAth the index advances and wraps after the last target, so three targets
        // run 0, 1, 2, 0.
        if (relativeVector.magnitude < AreaforChangePAth)
        {
            if (waypoint < target.Length)
                waypoint++;
            if (waypoint == target.Length)
                waypoint = 0;
        }
        Quaternion look_rotation = Quaternion.LookRotation(target[waypoint].position - transform.position);
        // Slerp by deltaTime * 2 eases the heading toward the waypoint instead of snapping to it.
        transform.rotation = Quaternion.Slerp(transform.rotation, look_rotation, Time.deltaTime * 2);
    }
    void CollidersPower()
    {
        power = power * enginePower;
        GetCollider(0).brakeTorque = 0.0f;
        GetCollider(1).brakeTorque = 0.0f;
        GetCollider(2).brakeTorque = 0.0f;
        GetCollider(3).brakeTorque = 0.0f;
        GetCollider(0).motorTorque = power;
        GetCollider(1).motorTorque = power;
        GetCollider(2).motorTorque = power;
        GetCollider(3).motorTorque = power;

    }
    void BrakesTheCar()
    {
        GetCollider(0).motorTorque = 0.0f;
        GetCollider(1).motorTorque = 0.0f;
        GetCollider(2).motorTorque = 0.0f;
        GetCollider(3).motorTorque = 0.0f;

        // Brake torque scales with mass, so a 1500 kg car gets 750 on each wheel.
        GetCollider(0).brakeTorque = GetComponent<Rigidbody>().mass * 0.5f;
        GetCollider(1).brakeTorque = GetComponent<Rigidbody>().mass * 0.5f;
        GetCollider(2).brakeTorque = GetComponent<Rigidbody>().mass * 0.5f;
        GetCollider(3).brakeTorque = GetComponent<Rigidbody>().mass * 0.5f;
    }
    void WheelRotation()
    {
        // rpm * 6 turns revolutions per minute into degrees per second (360 / 60), and deltaTime
        // makes the spin independent of frame rate.
        tyre[0].Rotate(GetCollider(0).rpm * 6f * Time.deltaTime, 0, 0);
        tyre[1].Rotate(GetCollider(1).rpm * 6f * Time.deltaTime, 0, 0);
        tyre[2].Rotate(GetCollider(2).rpm * 6f * Time.deltaTime, 0, 0);
        tyre[3].Rotate(GetCollider(3).rpm * 6f * Time.deltaTime, 0, 0);
    }
}
