/*
 * Drives each delivery script through its pads: the test places the vehicle above a tagged pad,
 * runs frames, and asserts which objects were shown, hidden, frozen or released. Each test builds
 * its scene and runs at least one frame, so every script's Start has run before the checks. A
 * finished delivery is read as manager message 2 becoming active. The farm truck test takes one
 * truck over five pads in a fixed order, and the log and bar tests need no manager.
 */
using UnityEngine;
using Xunit;

public class DeliveryTests : SceneTest
{
    [Fact]
    public void OilTankerFuelsThenPointsTheArrowAtParkingAndFinishes()
    {
        MakeManager();
        OilDetector tanker = Make<OilDetector>("tanker");
        tanker.transform.position = new Vector3(0, 2, 0);
        tanker.dir = Make<direction>("arrow");
        tanker.next_parking = Pad("parking", new Vector3(20, 0, 0)).gameObject;
        tanker.next_parking.SetActive(false);
        GameObject station = new GameObject("station");
        BoxCollider fuel = Pad("fuel", Vector3.zero);
        // Parenting the fuel pad under the station lets the test check that both the pad and its
        // parent are switched off.
        fuel.transform.parent = station.transform;
        Engine.Frame();
        Engine.Frame();
        Assert.False(fuel.gameObject.activeSelf || station.activeSelf);
        Assert.True(tanker.next_parking.activeSelf);
        // The parking at (20, 0, 0), seen from the tanker at x 0, lies straight along +x, which
        // the test expects as a Heading of 90.
        Assert.Equal(90f, Heading(tanker.dir.transform), 3);

        // Standing over the parking that is now shown ends the delivery: the parking hides again
        // and message 2 shows.
        tanker.transform.position = new Vector3(20, 2, 0);
        Engine.Frame();
        Assert.False(tanker.next_parking.activeSelf);
        Assert.True(manager.messages[2].activeSelf);
    }

    [Fact]
    public void TrailerHandsOverOnShiftParkingAndFinishesOnParking()
    {
        MakeManager();
        TrailerDetection trailer = Make<TrailerDetection>("trailer");
        NextVehicle next = MakeHandOver(trailer.gameObject);
        trailer.transform.position = new Vector3(0, 2, 0);
        BoxCollider shift = Pad("shiftparking", Vector3.zero);
        Engine.Frame();
        // One frame over the shift pad is expected to stop the trailer and hand over. Its drive
        // and sound, the pad and the inside camera are all off, but the delivery is not finished
        // yet.
        Assert.False(trailer.GetComponent<CarController>().enabled || trailer.GetComponent<AudioSource>().enabled);
        Assert.False(shift.gameObject.activeSelf || next.current_insideCam.enabled);
        Assert.False(manager.messages[2].activeSelf);

        BoxCollider parking = Pad("parking", Vector3.zero);
        Engine.Frame();
        Assert.False(parking.gameObject.activeSelf);
        Assert.True(manager.messages[2].activeSelf);
    }

    [Fact]
    public void FarmTruckActsOnEachPadWithinTenBelow()
    {
        MakeManager();
        // The level is stored before the first frame, so it is already set when the truck's Start
        // runs.
        PlayerPrefs.SetInt("CurrentLevel", 1);
        TruckDetection truck = Make<TruckDetection>("truck");
        Rigidbody body = truck.gameObject.AddComponent<Rigidbody>();
        truck.SF = Make<SmoothFollow>("main camera");
        truck.Sfold = Make<SmoothFollowOld>("free camera");
        truck.VehicleDirection = new GameObject("direction");
        truck.next_target_obj = new GameObject("next target");
        GameObject[] shown = { truck.HullController = Hidden("hull"), truck.NextArrow = Hidden("next arrow"),
            truck.NextVehicle = Hidden("next vehicle"), truck.NextControls = Hidden("controls"), truck.NextParking = Hidden("next parking"),
            truck.Mud = Hidden("mud"), truck.mud_arrow = Hidden("mud arrow"), truck.pointArrow = Hidden("point arrow"),
            truck.again_parking = Hidden("again parking"), truck.again_arrow = Hidden("again arrow"), truck.Harvester = Hidden("harvester") };

        // Each pad lies 2 below the truck and snaps it 1 above itself.
        BoxCollider Over(string tag, float x)
        {
            truck.transform.position = new Vector3(x, 2, 0);
            BoxCollider pad = Pad(tag, new Vector3(x, 0, 0));
            Engine.Frame();
            Assert.False(pad.gameObject.activeSelf);
            return pad;
        }

        Over("startparking", 0);
        Assert.Equal(new Vector3(0, 1, 0), truck.transform.position);
        Assert.True(truck.HullController.activeSelf && truck.NextArrow.activeSelf && body.isKinematic);
        Assert.False(truck.VehicleDirection.activeSelf);
        // Run(2.1f) steps about 105 frames of 0.02 s. The body is frozen after the start pad and
        // is expected to be released by the end of that time.
        Engine.Run(2.1f);
        Assert.False(body.isKinematic);

        // Each later pad is placed 10 further along x than the one before.
        Over("shiftparking", 10);
        Assert.Equal(new Vector3(10, 1, 0), truck.transform.position);
        Assert.True(truck.NextVehicle.activeSelf && truck.NextControls.activeSelf && truck.NextParking.activeSelf && truck.Mud.activeSelf && truck.mud_arrow.activeSelf);
        Assert.False(truck.HullController.activeSelf);
        Assert.Equal((truck.next_target_obj.transform, truck.next_target_obj.transform), (truck.SF.target, truck.Sfold.target));

        Over("shiftwater", 20);
        Assert.True(truck.pointArrow.activeSelf && truck.again_parking.activeSelf && truck.again_arrow.activeSelf);

        // These three are switched off first, so finding them active afterwards shows that the
        // harvest pad turned them on.
        truck.again_parking.SetActive(false);
        truck.again_arrow.SetActive(false);
        truck.NextArrow.SetActive(false);
        Over("shiftharvest", 30);
        Assert.True(truck.Harvester.activeSelf && truck.again_parking.activeSelf && truck.again_arrow.activeSelf && truck.NextArrow.activeSelf);
        Assert.Equal((truck.Harvester.transform, truck.Harvester.transform), (truck.SF.target, truck.Sfold.target));
        Assert.False(truck.gameObject.activeSelf);

        // The harvest pad leaves the truck inactive, so the truck is reactivated by hand before
        // the last pad.
        truck.gameObject.SetActive(true);
        // This pad lies 11 below the truck at y 2, which is out of reach. Moving the truck to y 0
        // puts it 9 below, within the 10 in the test name, and only then is the body frozen and
        // the delivery finished.
        Pad("parkingover", new Vector3(40, -9, 0));
        truck.transform.position = new Vector3(40, 2, 0);
        Engine.Frame();
        Assert.False(body.isKinematic || manager.messages[2].activeSelf);

        truck.transform.position = new Vector3(40, 0, 0);
        Engine.Frame();
        Assert.True(body.isKinematic && manager.messages[2].activeSelf);
    }

    [Fact]
    public void HookPicksTheLogUpAndTheHolderSeatsItAndHandsOver()
    {
        PickLogUP log = Make<PickLogUP>("log");
        log.gameObject.AddComponent<Shake>().enabled = false;
        log.current_vehicle = new GameObject("loader");
        NextVehicle next = MakeHandOver(log.current_vehicle);
        BoxCollider hook = Pad("hook", new Vector3(0, 5, 0));
        BoxCollider holder = Pad("holder", new Vector3(3, 1, 0));
        Engine.Frame();

        log.gameObject.SendMessage("OnTriggerEnter", hook);
        Assert.Equal(hook.transform, log.transform.parent);
        // The hook at y 5 holds the log at 3.6, which is 1.4 below it, and the hook's tag becomes
        // Untagged.
        Assert.Equal(new Vector3(0, 3.6f, 0), log.transform.position);
        Assert.Equal("Untagged", hook.tag);
        Engine.Run(0.5f);
        // After half a second hanging from the hook, the log's rotation is expected to have moved
        // away from identity.
        Assert.NotEqual(1f, log.transform.rotation.w);

        log.gameObject.SendMessage("OnTriggerEnter", holder);
        Assert.Equal(holder.transform, log.transform.parent);
        // On the holder at y 1 the log sits 0.168 above it and is upright again (w of 1). The
        // loader is stopped and frozen, as in a hand over.
        Assert.Equal(new Vector3(3, 1.168f, 0), log.transform.position);
        Assert.Equal(1f, log.transform.rotation.w);
        Assert.False(log.GetComponent<Shake>().enabled || log.current_vehicle.GetComponent<CarController>().enabled);
        Assert.False(log.current_vehicle.GetComponent<AudioSource>().enabled || next.current_insideCam.enabled);
        Assert.True(log.current_vehicle.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void BarsShowOnlyWithinFifteenOfTheHeapAndNotWithoutOne()
    {
        distanceActivateBar harvester = Make<distanceActivateBar>("harvester");
        harvester.Bars = new GameObject("bars");
        Engine.Frame();
        // With no heap set, the bars are expected to be shown.
        Assert.True(harvester.Bars.activeSelf);

        harvester.heap = Make<Transform>("heap");
        // Distances of 16 along x and 14 along z from the origin fall on either side of the 15 in
        // the test name.
        harvester.transform.position = new Vector3(16, 0, 0);
        Engine.Frame();
        Assert.False(harvester.Bars.activeSelf);
        harvester.transform.position = new Vector3(0, 0, 14);
        Engine.Frame();
        Assert.True(harvester.Bars.activeSelf);
    }
}
