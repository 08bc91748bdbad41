/*
 * Tests Toejoint hitching a trailer to a truck. The test sets up a trailer body with an anchor
 * point, cameras, back wheels and a car-anchor collider, plus a truck with a truck-anchor
 * collider. After sending a side-trigger exit and then a collision stay between the two anchors,
 * it checks that exactly one CharacterJoint with the expected anchor, axes and limits appears on
 * the truck, that the trailer body becomes dynamic with its extras hidden, and that the anchor
 * point and the Toejoint component are gone.
 */
using UnityEngine;
using Xunit;

public class TowTests : SceneTest
{
    [Fact]
    public void HitchAddsOneJointOnTheTruckAndLeavingSideHidesTheSideCamera()
    {
        Toejoint body = Make<Toejoint>("trailer");
        body.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        body.AnchorPoint = Make<Transform>("anchor", body.transform);
        body.AnchorPoint.localPosition = new Vector3(0, 0, 2);
        body.backWheels = new GameObject("back wheels");
        body.SideCamera = new GameObject("side camera");
        body.cameraPoint = new GameObject("camera point");
        BoxCollider carAnchor = Make<BoxCollider>("car anchor", body.transform);
        carAnchor.tag = "CarAnchor";
        GameObject truck = new GameObject("truck");
        BoxCollider truckAnchor = Make<BoxCollider>("truck anchor", truck.transform);
        truckAnchor.tag = "TruckAnchor";
        BoxCollider side = Make<BoxCollider>("side");
        side.tag = "side";
        // This frame runs the trailer's startup before any message arrives.
        Engine.Frame();

        body.gameObject.SendMessage("OnTriggerExit", side);
        Assert.False(body.SideCamera.activeSelf);

        // A box resting on a box touches at several points.
        ContactPoint contact = new ContactPoint { thisCollider = carAnchor, otherCollider = truckAnchor };
        // The same contact is passed twice, so Assert.Single below proves the joint is added once
        // however many contacts arrive.
        body.gameObject.SendMessage("OnCollisionStay", new Collision { collider = truckAnchor, contacts = new[] { contact, contact } });
        // Unity applies Destroy at the end of a frame, so the removals checked below need this
        // frame.
        Engine.Frame();
        CharacterJoint joint = Assert.Single(truck.GetComponentsInChildren<CharacterJoint>());
        Assert.Equal(body.GetComponent<Rigidbody>(), joint.connectedBody);
        // The joint anchor equals the anchor point's local position set above.
        Assert.Equal(new Vector3(0, 0, 2), joint.anchor);
        Assert.Equal(0f, Vector3.Dot(joint.axis, joint.swingAxis));
        Assert.Equal((-30f, 30f, 30f), (joint.lowTwistLimit.limit, joint.highTwistLimit.limit, joint.swing1Limit.limit));
        Assert.False(body.GetComponent<Rigidbody>().isKinematic || body.backWheels.activeSelf || body.cameraPoint.activeSelf);
        // A destroyed Unity object converts to false, which is what this assertion relies on.
        Assert.False(body.AnchorPoint);
        Assert.Null(body.GetComponent<Toejoint>());
    }
}
