/*
 * Exercises the car driving scripts. MakeCar builds one car whose four wheels and tyres are kept
 * in the class's arrays. Each test then sets inputs or calls button handlers directly, runs a
 * frame so the car scripts apply them, and checks torques, steering angles, cameras and rotations.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : SceneTest
{
    CarController car;
    /// <summary>
    /// Index i of wheels pairs with index i of tyres; the body helper test fills tyres again with
    /// its own objects.
    /// </summary>
    WheelCollider[] wheels = new WheelCollider[4];
    GameObject[] tyres = new GameObject[4];

    // The player's car as the scene joins it: drive, input, centre of mass and four wheels.
    void MakeCar()
    {
        car = Make<CarController>("car");
        car.gameObject.AddComponent<Rigidbody>();
        car.enginePower = 500;
        car.brake = 800;
        car.wheels = new Transform[4];
        AdjustCentreMass mass = car.gameObject.AddComponent<AdjustCentreMass>();
        mass.cc = car;
        mass.wheels = new GameObject[4];
        // AdjustCentreMass holds this same array, so the tyres created in the loop below are the
        // ones the spin test checks.
        mass.tyres = tyres;
        for (int i = 0; i < 4; i++)
        {
            wheels[i] = Make<WheelCollider>("wheel" + i, car.transform);
            car.wheels[i] = wheels[i].transform;
            mass.wheels[i] = wheels[i].gameObject;
            tyres[i] = new GameObject("tyre" + i);
        }
    }

    [Fact]
    public void DrivingButtonsDriveEveryCarAndSwapGearAndCamera()
    {
        MakeManager();
        MakeCar();
        VehiclesInput buttons = Make<VehiclesInput>("controls");
        CarController other = Make<CarController>("other car");
        // This car has no wheels, so its response is read from its power field instead of from
        // wheel torques.
        other.wheels = new Transform[0];
        other.enginePower = 300;
        buttons.CarInput = new[] { car.gameObject.AddComponent<carInputController>(), other.gameObject.AddComponent<carInputController>() };
        buttons.CarInput[0].carscript = car;
        buttons.CarInput[1].carscript = other;
        buttons.main_cam = new GameObject("main cam");
        buttons.reverse_cam = new GameObject("reverse cam");
        buttons.ForwardBtn = new GameObject("forward");
        buttons.ReverseBtn = new GameObject("reverse");
        buttons.direction_txt = Make<Text>("gear");
        buttons.brake = new AudioClip();
        Engine.Frame();
        // After the first frame the centre of mass is expected to be 0.4 below the body's origin.
        Assert.Equal(new Vector3(0, -0.4f, 0), car.GetComponent<Rigidbody>().centerOfMass);

        buttons.RacePressed();
        Engine.Frame();
        // Race sets every wheel's motor torque to the car's enginePower of 500.
        Assert.All(wheels, w => Assert.Equal(500, w.motorTorque));

        buttons.ReverseGear();
        Engine.Frame();
        Assert.Equal("R", buttons.direction_txt.text);
        Assert.True(buttons.reverse_cam.activeSelf && buttons.ForwardBtn.activeSelf);
        Assert.False(buttons.main_cam.activeSelf || buttons.ReverseBtn.activeSelf);
        // Reverse gear switches to the reverse camera, raised to y 10. It also turns torque to
        // -500 and the other car's power to -300, each car's enginePower negated.
        Assert.Equal(10, buttons.reverse_cam.transform.position.y);
        Assert.All(wheels, w => Assert.Equal(-500, w.motorTorque));
        Assert.Equal(-300, other.power);

        buttons.BrakePressed();
        Engine.Frame();
        Assert.Equal(buttons.brake, manager.GetComponent<AudioSource>().played[0]);
        // Braking plays the brake clip through the manager, cuts motor torque to 0 and applies the
        // car's brake of 800 to every wheel.
        Assert.All(wheels, w => Assert.Equal((0f, 800f), (w.motorTorque, w.brakeTorque)));

        buttons.BrakeEnded();
        buttons.ForwardGear();
        buttons.RacePressed();
        // Releasing the brake, choosing forward and racing within one frame bring back 500 torque,
        // no brake, and power 300 on the other car.
        Engine.Frame();
        Assert.Equal("F", buttons.direction_txt.text);
        Assert.True(buttons.main_cam.activeSelf && buttons.ReverseBtn.activeSelf);
        Assert.False(buttons.reverse_cam.activeSelf);
        Assert.All(wheels, w => Assert.Equal((500f, 0f), (w.motorTorque, w.brakeTorque)));
        Assert.Equal(300, other.power);
    }

    [Fact]
    public void EachTyreSpinsByItsOwnWheel()
    {
        MakeCar();
        for (int i = 0; i < 4; i++)
            wheels[i].rpm = 10 * (i + 1);
        Engine.Frame();
        for (int i = 0; i < 4; i++)
            Assert.Equal(Quaternion.Euler(10 * (i + 1), 0, 0).x, tyres[i].transform.rotation.x, 4);
    }

    // The wheel's area is 200 wide about (100, 100); it turns up to 200 degrees each way.
    [Fact]
    public void SteeringWheelTurnsTheFrontWheelsClampedAndCentresOnRelease()
    {
        SteeringWheel wheel = Make<SteeringWheel>("steering wheel");
        wheel.area = new Rect(0, 0, 200, 200);
        VehicleRotate steering = Make<VehicleRotate>("car");
        steering.SW = wheel;
        steering.FrontWheels = new[] { Make<WheelCollider>("front left"), Make<WheelCollider>("front right") };
        Engine.Frame();

        // The touch starts just above the centre at (100, 150) and drags a quarter turn to (150,
        // 100). That 90 degrees of wheel gives 13.5 at the tyres, a ratio of 0.15.
        Touch(1, 100, 150, TouchPhase.Began);
        Touch(1, 150, 100, TouchPhase.Moved);
        Assert.All(steering.FrontWheels, w => Assert.Equal(13.5f, w.steerAngle, 3));
        Touch(1, 100, 50, TouchPhase.Moved);
        // Going on through (100, 50) to (50, 100) makes 270 degrees, which is past the 200 limit.
        // The angle stops at 200 times 0.15, which is 30.
        Touch(1, 50, 100, TouchPhase.Moved);
        Assert.All(steering.FrontWheels, w => Assert.Equal(30f, w.steerAngle, 3));
        Touch(1, 50, 100, TouchPhase.Ended);
        // Ending the touch returns both front wheels to straight.
        Assert.All(steering.FrontWheels, w => Assert.Equal(0f, w.steerAngle));
    }

    [Fact]
    public void BodyHelpersSpinTyresAndKeepBodiesUpright()
    {
        TyreRotate spinner = Make<TyreRotate>("spinner");
        VehicleAi ai = Make<VehicleAi>("ai car");
        // The spinner holds this same array, so the new tyres put into it below are the ones it
        // spins.
        spinner.Tyres = tyres;
        ai.tyres = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            tyres[i] = new GameObject("tyre" + i);
            ai.tyres[i] = Make<Transform>("ai tyre" + i);
        }
        AdjustRotation upright = Make<AdjustRotation>("body");
        upright.frontBody = new GameObject("front body");
        upright.transform.rotation = upright.frontBody.transform.rotation = Quaternion.Euler(10, 20, 30);
        Engine.Frame();

        // One frame is expected to turn each spinner tyre 1.6 degrees and each AI tyre 3 degrees
        // about x. It is also expected to reset both bodies from (10, 20, 30) back to identity.
        Assert.All(tyres, t => Assert.Equal(Quaternion.Euler(1.6f, 0, 0).x, t.transform.rotation.x, 5));
        Assert.All(ai.tyres, t => Assert.Equal(Quaternion.Euler(3, 0, 0).x, t.rotation.x, 5));
        Assert.Equal((1f, 1f), (upright.transform.rotation.w, upright.frontBody.transform.rotation.w));
    }
}
