/*
 * Drives a vehicle selection screen in which Vehicles and Specifications are parallel arrays, with
 * the pair at CurrentVehicle being the one shown. Arrow clicks hide the current pair and show the
 * neighbouring one, and Update hides any arrow that would step past either end. Select stores the
 * index in PlayerPrefs under "Vehicle" and loads the next scene in build order, while Back loads
 * the previous one.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelectionScript : MonoBehaviour {

	public GameObject[] Vehicles;
	public GameObject[] Specifications;

	public GameObject LeftArrow;
	public GameObject RightArrow;
	public AudioClip ClickSound;
	private int CurrentVehicle;
	
	public int TotalVehicles;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (CurrentVehicle == 0)
		{
			LeftArrow.SetActive(false);
		}
        else
        {
            LeftArrow.SetActive(true);
        }

		// With TotalVehicles at 3, the right arrow hides once CurrentVehicle reaches 2, because 2
		// + 1 >= 3.
		if (CurrentVehicle + 1 >= TotalVehicles)
        {
                RightArrow.SetActive(false);
        }else
        {
                RightArrow.SetActive(true);
        }

    }
	public void sound_click() {
		this.GetComponent<AudioSource>().PlayOneShot(ClickSound);
	}
	public void RightArrowClick()
	{
		Vehicles[CurrentVehicle].SetActive(false);
		// Indexes CurrentVehicle+1 without a bounds check, so this relies on Update hiding the
		// right arrow at the last index.
		Vehicles[CurrentVehicle+1].SetActive(true);

		Specifications[CurrentVehicle].SetActive(false);
		Specifications[CurrentVehicle + 1].SetActive(true);
		CurrentVehicle++;
		sound_click();
	}

	public void LeftArrowClick()
	{
		Vehicles[CurrentVehicle].SetActive(false);
		Vehicles[CurrentVehicle - 1].SetActive(true);

		Specifications[CurrentVehicle].SetActive(false);
		Specifications[CurrentVehicle - 1].SetActive(true);
		CurrentVehicle--;
		sound_click();
	}

	public void SelectBtnClick()
	{
		PlayerPrefs.SetInt("Vehicle", CurrentVehicle);
		// Writes the stored index to disk before the scene change.
		PlayerPrefs.Save();
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}

	public void BackBtnClick()
	{
		

		Application.LoadLevel(Application.loadedLevel - 1);
		sound_click();
	}

}
