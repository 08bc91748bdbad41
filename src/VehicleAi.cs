/*
 * Each frame it spins four tyre transforms at a constant 150 degrees per second and draws an
 * 8-unit debug ray forward from half a unit below the pivot.
 */
using UnityEngine;

public class VehicleAi : MonoBehaviour
{
    RaycastHit hit;
    public Transform[] tyres;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        tyres[0].Rotate(Time.deltaTime * 150f, 0, 0);
        tyres[1].Rotate(Time.deltaTime * 150f, 0, 0);
        tyres[2].Rotate(Time.deltaTime * 150f, 0, 0);
        tyres[3].Rotate(Time.deltaTime * 150f, 0, 0);
        Debug.DrawRay(transform.position + new Vector3(0, -0.5f, 0), transform.forward * 8f, Color.green);
        Physics.Raycast(transform.position + new Vector3(0, -0.5f, 0), transform.forward, out hit);
    }
}
