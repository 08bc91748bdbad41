// Does the engine's part for one level: builds the scene from the game's classes as a scene file
// would, then plays it on the stand-in's player loop, sending what the player and physics would.
using System;
using UnityEngine;
using UnityEngine.UI;

GameObject manager = new GameObject("_GameManager");
manager.AddComponent<AudioSource>();
GameController game = manager.AddComponent<GameController>();
game.messages = new GameObject[4];
for (int i = 0; i < 4; i++)
{
    game.messages[i] = new GameObject("message " + i);
    game.messages[i].SetActive(false);
}

// The cameras: main and reverse chase cameras and the free camera.
ShiftControl shift = new GameObject("cameras").AddComponent<ShiftControl>();
shift.main = new GameObject("main camera").AddComponent<SmoothFollow>();
shift.reverse = new GameObject("reverse camera").AddComponent<SmoothFollow>();
shift.reverse.gameObject.SetActive(false);
shift.free = new GameObject("free camera").AddComponent<SmoothFollowOld>();

// A vehicle: body with its inside camera, four wheel colliders and four tyres, drive and input.
CarController MakeVehicle(string name, Vector3 position)
{
    GameObject vehicle = new GameObject(name);
    vehicle.transform.position = position;
    vehicle.AddComponent<Rigidbody>().mass = 1500;
    vehicle.AddComponent<AudioSource>();
    GameObject body = new GameObject(name + " body");
    body.transform.parent = vehicle.transform;
    new GameObject(name + " inside camera").AddComponent<Camera>().transform.parent = body.transform;
    GameObject wheelColliders = new GameObject(name + " wheel colliders");
    wheelColliders.transform.parent = vehicle.transform;
    CarController drive = vehicle.AddComponent<CarController>();
    drive.enginePower = 400;
    drive.brake = 900;
    drive.wheels = new Transform[4];
    AdjustCentreMass centre = vehicle.AddComponent<AdjustCentreMass>();
    centre.cc = drive;
    centre.wheels = new GameObject[4];
    centre.tyres = new GameObject[4];
    for (int i = 0; i < 4; i++)
    {
        centre.wheels[i] = new GameObject(name + " wheel " + i);
        centre.wheels[i].transform.parent = wheelColliders.transform;
        centre.wheels[i].AddComponent<WheelCollider>();
        drive.wheels[i] = centre.wheels[i].transform;
        centre.tyres[i] = new GameObject(name + " tyre " + i);
        centre.tyres[i].transform.parent = body.transform;
    }
    vehicle.AddComponent<carInputController>().carscript = drive;
    return drive;
}

CarController car = MakeVehicle("car", new Vector3(0, 0, 0));
car.tag = "activecar";
CarController truck = MakeVehicle("truck", new Vector3(10, 0, 30));
truck.enabled = false;
truck.GetComponent<Rigidbody>().isKinematic = true;
foreach (WheelCollider wheel in truck.GetComponentsInChildren<WheelCollider>())
    wheel.enabled = false;
Transform truckTarget = new GameObject("truck camera target").transform;
truckTarget.parent = truck.transform;
Transform truckReverseTarget = new GameObject("truck reverse target").transform;
truckReverseTarget.parent = truck.transform;

// The parking spot on the truck's deck, with its snap point, and the guide arrow toward it.
GameObject parking = new GameObject("parking");
parking.tag = "parking";
parking.transform.position = new Vector3(10, 1, 27);
BoxCollider parkingTrigger = parking.AddComponent<BoxCollider>();
parkingTrigger.isTrigger = true;
GameObject snap = new GameObject("snap point");
snap.transform.parent = parking.transform;
snap.transform.position = new Vector3(10, 1.5f, 26);
GameObject arrow = new GameObject("guide arrow");
arrow.AddComponent<direction>().changeArrow(parking.transform);
GameObject truckParking = new GameObject("truck parking");
truckParking.SetActive(false);
GameObject carHud = new GameObject("car hud");

CarDetection detection = car.gameObject.AddComponent<CarDetection>();
detection.wheel_colliders = car.transform.GetChild(1).gameObject;
detection.ParentObj = truck.transform;
detection.DirectionArrow = arrow;
NextVehicle next = car.gameObject.AddComponent<NextVehicle>();
next.shift_script = shift;
next.next_vehicle = new[] { truck.gameObject };
next.next_target = truckTarget;
next.next_reverse = truckReverseTarget;
next.next_parking = truckParking;
next.disable_object = carHud;
next.current_insideCam = car.GetComponentsInChildren<Camera>()[0];
next.next_insideCam = truck.GetComponentsInChildren<Camera>()[0];
next.next_insideCam.enabled = false;

// The driving buttons fan out to both vehicles' input.
VehiclesInput buttons = new GameObject("driving buttons").AddComponent<VehiclesInput>();
buttons.CarInput = new[] { car.GetComponent<carInputController>(), truck.GetComponent<carInputController>() };
buttons.main_cam = shift.main.gameObject;
buttons.reverse_cam = shift.reverse.gameObject;
buttons.ForwardBtn = new GameObject("forward button");
buttons.ForwardBtn.SetActive(false);
buttons.ReverseBtn = new GameObject("reverse button");
buttons.direction_txt = new GameObject("gear text").AddComponent<Text>();
buttons.direction_txt.text = "F";
buttons.brake = new AudioClip { name = "brake" };

void Show(string step)
{
    Console.WriteLine("-- " + step);
    Console.WriteLine("   car wheel motor torque " + car.wheels[0].GetComponent<WheelCollider>().motorTorque
        + ", brake torque " + car.wheels[0].GetComponent<WheelCollider>().brakeTorque
        + "; gear " + buttons.direction_txt.text + "; main camera on " + buttons.main_cam.activeSelf
        + ", reverse camera on " + buttons.reverse_cam.activeSelf);
}

Engine.Frame();
buttons.RacePressed();
Engine.Run(1);
Show("Race held for a second");
buttons.RaceEnded();
buttons.ReverseGear();
buttons.RacePressed();
Engine.Frame();
Show("Reverse pressed, Race held");
buttons.RaceEnded();
buttons.ForwardGear();
Engine.Frame();
Show("Forward pressed");
buttons.BrakePressed();
Engine.Frame();
Show("Brake pressed (clip played on _GameManager: " + manager.GetComponent<AudioSource>().played[0].name + ")");
buttons.BrakeEnded();
Engine.Frame();
Show("Brake released");

car.gameObject.SendMessage("OnTriggerEnter", parkingTrigger);
Engine.Frame();
Console.WriteLine("-- Car entered the parking trigger");
Console.WriteLine("   car at " + car.transform.position + " under " + car.transform.parent.name
    + ", drive on " + car.enabled + ", rigidbody " + (car.GetComponent<Rigidbody>() ? "kept" : "removed")
    + ", wheel colliders shown " + detection.wheel_colliders.activeSelf + ", parking shown " + parking.activeSelf);
Engine.Run(2);
Console.WriteLine("-- Two seconds later");
Console.WriteLine("   truck driven " + truck.enabled + ", tagged " + truck.tag + ", kinematic " + truck.GetComponent<Rigidbody>().isKinematic
    + "; car tagged " + car.tag + "; truck parking shown " + truckParking.activeSelf + ", car hud shown " + carHud.activeSelf);
Console.WriteLine("   main camera follows " + shift.main.target.name + ", free camera follows " + shift.free.target.name
    + ", reverse camera follows " + shift.reverse.target.name + "; inside camera: car " + next.current_insideCam.enabled + ", truck " + next.next_insideCam.enabled);
buttons.RacePressed();
Engine.Frame();
Console.WriteLine("-- Race pressed: truck wheel motor torque " + truck.wheels[0].GetComponent<WheelCollider>().motorTorque);
