/*
 * Tests handing control from one vehicle to the next: the cameras swap at once, and the next
 * vehicle is released and driven after a delay. Other tests check that a final parking fixes the
 * car under its carrier, and that a trailer hinge is set up. Each test builds its objects, runs a
 * frame so Start has run, then triggers the step and checks the result.
 */
using UnityEngine;
using Xunit;

public class HandOverTests : SceneTest
{
    [Fact]
    public void HandOverSwapsInsideCamerasAtOnceAndDrivesTheNextVehicleAfterwards()
    {
        GameObject car = new GameObject("car");
        car.tag = "activecar";
        NextVehicle next = MakeHandOver(car);
        GameObject truck = next.next_vehicle[0];
        Engine.Frame();

        next.activateNext();
        Assert.False(next.current_insideCam.enabled);
        Assert.True(next.next_insideCam.enabled);
        Assert.Equal("Untagged", car.tag);
        // At 1.4 s the next truck is still frozen. By 1.6 s it is released, with its wheels and
        // drive on, tagged activecar, its parking shown and the cameras given new targets.
        Engine.Run(1.4f);
        Assert.True(truck.GetComponent<Rigidbody>().isKinematic);

        Engine.Run(0.2f);
        Assert.False(truck.GetComponent<Rigidbody>().isKinematic);
        Assert.True(truck.GetComponentsInChildren<WheelCollider>()[0].enabled && truck.GetComponent<CarController>().enabled);
        Assert.Equal("activecar", truck.tag);
        Assert.True(next.next_parking.activeSelf);
        Assert.False(next.disable_object.activeSelf);
        ShiftControl cameras = next.shift_script;
        // The main and free cameras follow next_target, and the reverse camera follows
        // next_reverse.
        Assert.Equal((next.next_target, next.next_target, next.next_reverse), (cameras.main.target, cameras.free.target, cameras.reverse.target));
    }

    [Fact]
    public void ParkingSnapsTheCarOnTheSpotFixesItUnderTheCarrierAndHandsOver()
    {
        CarDetection car = Make<CarDetection>("car");
        NextVehicle next = MakeHandOver(car.gameObject);
        GameObject lights = Make<Transform>("lights", Make<Transform>("body", car.transform)).gameObject;
        car.wheel_colliders = Make<Transform>("wheel colliders", car.transform).gameObject;
        car.ParentObj = new GameObject("carrier").transform;
        car.DirectionArrow = new GameObject("arrow");
        car.FrontObj = new GameObject("front body");
        car.FrontObj.AddComponent<AddHingeJoint>().enabled = false;
        car.isFinal = true;
        BoxCollider parking = Pad("parking", new Vector3(5, 0, 5));
        // The pad at (5, 0, 5), turned 90 about y, should place the car 1 above it with the same
        // heading of 90.
        parking.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Frame();

        car.gameObject.SendMessage("OnTriggerEnter", parking);
        // Engine.Frame removes due Destroys at its end, so a frame runs before the Rigidbody is
        // expected to be gone.
        Engine.Frame();
        Assert.Equal(new Vector3(5, 1, 5), car.transform.position);
        Assert.Equal(90f, Heading(car.transform), 3);
        Assert.Equal(car.ParentObj, car.transform.parent);
        // The lights sit two levels below the car, under body, and are expected to be hidden as
        // well.
        Assert.False(car.DirectionArrow.activeSelf || parking.gameObject.activeSelf || car.wheel_colliders.activeSelf || lights.activeSelf);
        Assert.False(car.GetComponent<CarController>().enabled || car.GetComponent<AudioSource>().enabled);
        Assert.Null(car.GetComponent<Rigidbody>());
        Assert.False(next.current_insideCam.enabled);
        Assert.True(car.FrontObj.GetComponent<AddHingeJoint>().enabled);
    }

    [Fact]
    public void TrailerHingeTurnsAboutUpWithinFifteenDegrees()
    {
        AddHingeJoint front = Make<AddHingeJoint>("front body");
        front.BackBody = Make<Rigidbody>("back body");
        Engine.Frame();

        HingeJoint hinge = front.GetComponent<HingeJoint>();
        Assert.Equal(front.BackBody, hinge.connectedBody);
        Assert.Equal(Vector3.up, hinge.axis);
        Assert.True(hinge.useLimits);
        Assert.Equal((-15f, 15f), (hinge.limits.min, hinge.limits.max));
        Assert.Equal((new Vector3(0, -0.07f, -0.83f), new Vector3(0.0359364f, 0.0260044f, 1.830055f)), (hinge.anchor, hinge.connectedAnchor));
    }
}
