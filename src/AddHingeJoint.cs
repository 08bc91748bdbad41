/*
 * Adds a hinge joint at start that ties this object to BackBody, so it can swing about its
 * vertical axis within fixed limits.
 */
using UnityEngine;

public class AddHingeJoint : MonoBehaviour
{

    public Rigidbody BackBody;
    // Use this for initialization
    private HingeJoint hj;
    private JointLimits jl;
    void Start()
    {
        gameObject.AddComponent<HingeJoint>();
        hj = transform.GetComponent<HingeJoint>();
        hj.connectedBody = BackBody;
        hj.anchor = new Vector3(0.0f, -0.07f, -0.83f);
        hj.axis = Vector3.up;
        hj.connectedAnchor = new Vector3(0.0359364f, 0.0260044f, 1.830055f);
        hj.useLimits = true;
        // Joint limits are in degrees, so the hinge swings at most 15 degrees each way.
        jl.max = 15;
        jl.min = -15;
        hj.limits = jl;

    }
}
