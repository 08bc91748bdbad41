using UnityEngine;

/// <summary>
/// Hitches this body to a truck. On contact between a CarAnchor collider here and a TruckAnchor
/// collider, it adds a CharacterJoint to the truck's parent and then removes itself.
/// </summary>
public class Toejoint : MonoBehaviour
{

    public Transform AnchorPoint;
    public GameObject backWheels;
    public GameObject SideCamera;
    public GameObject cameraPoint;
    public static bool isHitched;
    private GameObject arrow;
    // Use this for initialization
    void Start()
    {
        // isHitched is static, so all instances share it. Every instance that starts resets it to
        // false.
        isHitched = false;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "side")
        {
            SideCamera.SetActive(false);
        }

    }
    void OnCollisionStay(Collision collision)
    {
        foreach (var hit in collision.contacts)
        {
            if (hit.thisCollider.tag == "CarAnchor" && hit.otherCollider.tag == "TruckAnchor")
            {

                isHitched = true;
                Debug.Log(isHitched);
                // The joint lives on the truck's parent object and pulls on this rigidbody.
                CharacterJoint joint = hit.otherCollider.transform.parent.gameObject.AddComponent<CharacterJoint>();
                joint.anchor = AnchorPoint.localPosition;
                joint.connectedBody = transform.GetComponent<Rigidbody>();
                joint.autoConfigureConnectedAnchor = true;
				transform.GetComponent<Rigidbody>().isKinematic=false;

                // Twist is about the local up axis: 30 degrees each way, with a 30 degree swing1
                // limit about the side axis.
                joint.axis = Vector3.up;
                joint.swingAxis = Vector3.right;
                SoftJointLimit highTwistlimit = joint.highTwistLimit;
                highTwistlimit.limit = 30.0f;
                joint.highTwistLimit = highTwistlimit;

                SoftJointLimit lowTwistlimit = joint.lowTwistLimit;
				lowTwistlimit.limit = -30.0f;
				joint.lowTwistLimit = lowTwistlimit;

				SoftJointLimit swinglimit = joint.swing1Limit;
				swinglimit.limit = 30.0f;
				joint.swing1Limit = swinglimit;

                backWheels.SetActive(false);
                Destroy(AnchorPoint.gameObject);
                SideCamera.SetActive(false);
                cameraPoint.SetActive(false);
                // Destroy takes effect after this frame. From then on, later physics steps no
                // longer reach this handler.
                Destroy(this);
                break;

            }
        }
    }
}
