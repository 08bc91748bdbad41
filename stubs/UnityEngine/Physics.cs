// Stand-in for the Unity engine's physics types. There is no simulation: the host sends the
// trigger and collision messages, sets WheelCollider.rpm and CharacterController.isGrounded, and
// Physics.Raycast tests the scene's box colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    // An axis-aligned box of the given size about the transform's position plus center.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;

        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        // The nearest enabled box of an active object that the ray enters within maxDistance. As in
        // Unity, a box that holds the ray's origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            foreach (GameObject obj in GameObject.scene.Where(o => o.activeInHierarchy))
            {
                foreach (BoxCollider box in obj.components.OfType<BoxCollider>().Where(b => b.enabled))
                {
                    Vector3 centre = box.transform.position + box.center;
                    float near = float.NegativeInfinity, far = float.PositiveInfinity;
                    for (int i = 0; i < 3; i++)
                    {
                        float low = (centre[i] - box.size[i] / 2 - origin[i]) / dir[i];
                        float high = (centre[i] + box.size[i] / 2 - origin[i]) / dir[i];
                        near = Math.Max(near, Math.Min(low, high));
                        far = Math.Min(far, Math.Max(low, high));
                    }
                    if (near > 0 && near <= far && near <= maxDistance)
                    {
                        maxDistance = near;
                        hitInfo.collider = box;
                        hitInfo.point = origin + dir * near;
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }

    public struct ContactPoint
    {
        public Collider thisCollider, otherCollider;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public enum ForceMode { Force }

    public enum RigidbodyConstraints { None }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
        public Vector3 centerOfMass, velocity;

        // A force acts for one physics step on a body that is not kinematic.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic)
                velocity = velocity + force * (Time.fixedDeltaTime / mass);
        }
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor, axis, connectedAnchor;
        public bool autoConfigureConnectedAnchor;
    }

    public struct JointLimits
    {
        public float min, max;
    }

    public class HingeJoint : Joint
    {
        public bool useLimits;
        public JointLimits limits;
    }

    public struct SoftJointLimit
    {
        public float limit;
    }

    public class CharacterJoint : Joint
    {
        public Vector3 swingAxis;
        public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit;
    }
}
