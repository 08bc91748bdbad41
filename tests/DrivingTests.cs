using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : SceneTest
{
    CarController car;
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
        carInputController input = car.gameObject.AddComponent<carInputController>();
        input.carscript = car;
        buttons.CarInput = new[] { input };
        buttons.main_cam = new GameObject("main cam");
        buttons.reverse_cam = new GameObject("reverse cam");
        buttons.ForwardBtn = new GameObject("forward");
        buttons.ReverseBtn = new GameObject("reverse");
        buttons.direction_txt = Make<Text>("gear");
        buttons.brake = new AudioClip();
        Engine.Frame();
        Assert.Equal(new Vector3(0, -0.4f, 0), car.GetComponent<Rigidbody>().centerOfMass);

        buttons.RacePressed();
        Engine.Frame();
        Assert.All(wheels, w => Assert.Equal(500, w.motorTorque));

        buttons.ReverseGear();
        Engine.Frame();
        Assert.Equal("R", buttons.direction_txt.text);
        Assert.True(buttons.reverse_cam.activeSelf && buttons.ForwardBtn.activeSelf);
        Assert.False(buttons.main_cam.activeSelf || buttons.ReverseBtn.activeSelf);
        Assert.Equal(10, buttons.reverse_cam.transform.position.y);
        Assert.All(wheels, w => Assert.Equal(-500, w.motorTorque));

        buttons.BrakePressed();
        Engine.Frame();
        Assert.Equal(buttons.brake, manager.GetComponent<AudioSource>().played[0]);
        Assert.All(wheels, w => Assert.Equal((0f, 800f), (w.motorTorque, w.brakeTorque)));

        buttons.BrakeEnded();
        buttons.ForwardGear();
        buttons.RacePressed();
        Engine.Frame();
        Assert.Equal("F", buttons.direction_txt.text);
        Assert.True(buttons.main_cam.activeSelf && buttons.ReverseBtn.activeSelf);
        Assert.False(buttons.reverse_cam.activeSelf);
        Assert.All(wheels, w => Assert.Equal((500f, 0f), (w.motorTorque, w.brakeTorque)));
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
}
