/*
 * Routes UI button events to every carInputController in CarInput, so a single press drives all
 * listed cars at once. The gear methods also swap which gear button is visible, set the direction
 * label, and switch between the main and reverse cameras. Start finds the object named
 * "_GameManager", whose AudioSource plays the brake clip. BrakePressed therefore needs Start to
 * have run and that object to exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehiclesInput : MonoBehaviour {

	public carInputController[] CarInput;
	public GameObject main_cam;
	public GameObject reverse_cam;

	public GameObject dash_board;
	public GameObject ForwardBtn;
	public GameObject ReverseBtn;
    bool is_dash_board;
    public Text direction_txt;
    public AudioClip brake;
    GameObject manager;

	void Start () {
        manager = GameObject.Find("_GameManager");
	}
	
	public void RacePressed()
	{
		foreach(carInputController a in CarInput)
		{
			a.AccelerationStart();
		}
	}
	
	public void RaceEnded()
	{
		foreach(carInputController a in CarInput)
		{
			a.AccelerationStop();
		}
	}
	
	public void BrakePressed()
	{
        manager.GetComponent<AudioSource>().PlayOneShot(brake);
		foreach (carInputController a in CarInput)
        {
            a.ApplyBreak();
        }
	}
	public void BrakeEnded()
	{
		foreach (carInputController a in CarInput)
        {
            a.RemoveBreak();
        }
	}

	public void ForwardGear()
	{
		ReverseBtn.SetActive(true);
		ForwardBtn.SetActive(false);
        direction_txt.text = "F";
		reverse_cam.SetActive(false);
		// Only y is set to 10; x and z keep the camera's current values.
		main_cam.transform.position = new Vector3(main_cam.transform.position.x,10, main_cam.transform.position.z);
		main_cam.SetActive(true);
		foreach (carInputController c in CarInput)
        {
            c.Forward();
        }
	}
	
	public void ReverseGear()
	{
		ReverseBtn.SetActive(false);
        ForwardBtn.SetActive(true);
        direction_txt.text = "R";

        reverse_cam.transform.position = new Vector3(reverse_cam.transform.position.x,10, reverse_cam.transform.position.z);
        reverse_cam.SetActive(true);
        main_cam.SetActive(false);
        foreach (carInputController c in CarInput)
        {
            c.Reverse();
        }
    }
	
}
