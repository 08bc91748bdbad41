/*
 * Tests the traffic car and the path followers. MakeTrafficCar builds a car with four wheel
 * colliders, four tyre transforms and one transform per waypoint. Tests then run frames and read
 * wheel torques, the car's heading and its waypoint index. The follower test sends tagged trigger
 * entries and reads which path point each follower turns to face.
 */
using UnityEngine;
using Xunit;

public class TrafficTests : SceneTest
{
    /// <summary>
    /// Set by MakeTrafficCar, which each car test calls before anything else.
    /// </summary>
    TrafficCarController car;

    void MakeTrafficCar(params Vector3[] waypoints)
    {
        car = Make<TrafficCarController>("traffic car");
        car.gameObject.AddComponent<Rigidbody>().mass = 1500;
        car.enginePower = 500;
        car.AreaforChangePAth = 2;
        car.Rayheight = 0.5f;
        car.RightSensorlength = car.LeftSensorlength = 1;
        car.distancrFromBody = 2;
        car.RightAngle = car.LeftAngle = 30;
        car.wheels = new Transform[4];
        car.tyre = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            car.wheels[i] = Make<WheelCollider>("wheel" + i, car.transform).transform;
            car.tyre[i] = Make<Transform>("tyre" + i, car.transform);
        }
        // ConvertAll only creates one transform per waypoint. The positions are set in the loop
        // that follows.
        car.target = System.Array.ConvertAll(waypoints, p => Make<Transform>("waypoint", null));
        for (int i = 0; i < waypoints.Length; i++)
            car.target[i].position = waypoints[i];
    }

    WheelCollider Wheel(int n)
    {
        return car.wheels[n].GetComponent<WheelCollider>();
    }

    [Fact]
    public void DrivesTowardItsWaypointAndWrapsAfterTheLast()
    {
        MakeTrafficCar(new Vector3(20, 0, 20), new Vector3(-20, 0, 20));
        Engine.Frame();
        // With enginePower 500, a car driving freely shows 300 motor torque (0.6 of the power) and
        // no brake.
        Assert.Equal((300f, 0f), (Wheel(3).motorTorque, Wheel(3).brakeTorque));
        // The first waypoint lies at 45 degrees. After one frame the car should have turned toward
        // it without passing it.
        Assert.InRange(Heading(car.transform), 0.5f, 45);

        // This spot is 1 unit from the waypoint on the ground plane but 3 units above it. The
        // advance to index 1 is expected anyway.
        car.transform.position = new Vector3(20, 3, 19);
        Engine.Frame();
        Assert.Equal(1, car.waypoint);
        // Within 1 unit of the last waypoint, the index wraps back to 0.
        car.transform.position = new Vector3(-19, 0, 20);
        Engine.Frame();
        Assert.Equal(0, car.waypoint);
    }

    [Fact]
    public void BrakesForAnythingAheadButNotForGrassOrStreetAside()
    {
        // A single waypoint straight ahead keeps the car facing +Z, so the sensor rays point where
        // the table expects.
        MakeTrafficCar(new Vector3(0, 0, 100));
        BoxCollider box = Make<BoxCollider>("obstacle");

        // (Position, tag, brakes): ahead within 10, ahead beyond 10, on the right ray, on the left ray.
        foreach ((Vector3 at, string tag, bool brakes) in new[] {
            (new Vector3(0, 0.5f, 8), "Street", true), (new Vector3(0, 0.5f, 12), "Untagged", false),
            (new Vector3(3.5f, 0.5f, 6.3f), "Grass", false), (new Vector3(3.5f, 0.5f, 6.3f), "Untagged", true),
            (new Vector3(-3.5f, 0.5f, 6.3f), "Street", false), (new Vector3(-3.5f, 0.5f, 6.3f), "Untagged", true) })
        {
            box.transform.position = at;
            box.tag = tag;
            // One box is moved and retagged for each row, and the frame sees only that placement.
            Engine.Frame();
            // Braking reads as 0 motor torque and 750 brake torque, 1.5 times enginePower 500.
            Assert.Equal(brakes ? (0f, 750f) : (300f, 0f), (Wheel(0).motorTorque, Wheel(0).brakeTorque));
        }
    }

    [Fact]
    public void FollowersStepOnlyOnTheirOwnPathTags()
    {
        GameObject path = new GameObject("path");
        Make<Transform>("point0", path.transform).position = new Vector3(10, 0, 0);
        Make<Transform>("point1", path.transform).position = new Vector3(0, 0, -10);
        TrafficPathHandler bike = Make<TrafficPathHandler>("bike");
        TrafficPathHandler prisoner = Make<TrafficPathHandler>("prisoner");
        bike.isForBike1 = prisoner.isForPrisoner = true;
        bike.path = prisoner.path = path;
        // The arrays are empty slots of length 2, matching the path's two points.
        bike.waypoints = new Transform[2];
        prisoner.waypoints = new Transform[2];

        void Send(string tag, TrafficPathHandler follower, float heading)
        {
            BoxCollider trigger = Make<BoxCollider>(tag);
            trigger.tag = tag;
            follower.gameObject.SendMessage("OnTriggerEnter", trigger);
            Engine.Run(3);
            // Both followers stay at the origin, so 90 means facing point0 and 180 means facing
            // point1. A precision of 0 compares whole degrees.
            Assert.Equal(heading, Heading(follower.transform), 0);
        }

        Send("waypoint", bike, 90);
        Send("bike1path", prisoner, 90);
        Send("bike1path", bike, 180);
        Send("waypoint", prisoner, 180);
        // Each follower's last-point tag sends it back to face point0.
        Send("bike1last", bike, 90);
        Send("LastWaypoint", prisoner, 90);
    }
}
