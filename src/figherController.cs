/*
 * Moves a first-person character with an on-screen joystick through a CharacterController. Update
 * builds one frame's displacement from the joystick, adds gravity, moves, then clears it.
 * FixedUpdate eases InsideCamera toward its starting local position plus a head bob. Triggers
 * tagged fence push that fence away and destroy it after 3 seconds, while vent and vent2 swap in a
 * broken door, show smoke, enable the fire collider and hide pauseBtn 6 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class figherController : MonoBehaviour {

	public Joystick myjoystick;
	CharacterController cc;
	Vector3 position;
	public float speed;
	float runningSpeed;
	Quaternion TempRotation;
	Vector3 TempPosition;
	Vector3 pos;
	public Transform InsideCamera;
	public GameObject ventDoor;
	public GameObject woodDoor;
	public GameObject smoke;
	public GameObject fire;
	public GameObject pauseBtn;

	
	void Start () {
		
		cc = transform.GetComponent<CharacterController>();
		// runningSpeed is fixed once in Start, so later changes to speed affect only walking.
		runningSpeed = speed * 2;
		TempRotation = transform.rotation;
		TempPosition = InsideCamera.localPosition;
		
	}
	
	void FixedUpdate () {
		float verticalEffectPower = 0.4f;
		float horizontalEffectPower = 0.4f;
		// Vertical bob swings by 0.3 * 0.4 = 0.12 units at twice the horizontal frequency,
		// horizontal by 0.2 * 0.4 = 0.08.
		float verticalEffect = Mathf.Cos (Time.time*10) * 0.3f *verticalEffectPower;
		float horizontalEffect = Mathf.Sin (Time.time*5) * 0.2f *horizontalEffectPower;
		InsideCamera.localPosition = Vector3.Lerp(InsideCamera.localPosition, TempPosition + new Vector3(horizontalEffect,verticalEffect,0) , Time.fixedDeltaTime * 4f);
	}
	void Update () {
		// A y from 0 to 0.2, or exactly 0.9, matches none of these branches, so position stays
		// zero and only gravity moves the character.
		if(myjoystick.position.y>0.2f && myjoystick.position.y<0.9f)
		{
			position= transform.forward*speed* Time.deltaTime;
			
		}
		if (myjoystick.position.y > 0.9f ) {
			position= transform.forward * runningSpeed* Time.deltaTime;
		}
		
		if(myjoystick.position.y<0f)
		{
			
			position= -transform.forward*speed*Time.deltaTime;   
		}
		if (myjoystick.position.y == 0f) {
			
		}
		
		
		// Turning right needs x above 0.9, and turning left x below -0.9.
		if(myjoystick.position.x>0.9f)
		{
			transform.Rotate(0,2,0);
		}
		if(myjoystick.position.x<-0.9f)
		{
			transform.Rotate(0,-2,0);   
		}
		
		Addgravity();
		
		
		cc.Move(position);
		
        position = Vector3.zero;
    }
	void Addgravity()
	{
		if (!cc.isGrounded)
		{
			// Since position is cleared every frame, the fall speed stays constant at 10 units per
			// second rather than accelerating.
			position.y-=Time.deltaTime*10;
			
		}
	}
	void ForDesktop()
	{
		
		pos= new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical"));
	}
	private void OnTriggerEnter(Collider col){
		
		if (col.gameObject.tag == "fence") {

			// Clearing the trigger and kinematic flags lets physics push the fence with the force
			// below.
			col.gameObject.GetComponent<BoxCollider>().isTrigger=false;
		
			col.gameObject.GetComponent<Rigidbody>().isKinematic=false;
			col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward*2000, ForceMode.Force);
		
			Destroy (col.gameObject , 3);
		
		
		}
		if (col.gameObject.tag == "vent") {

			Instantiate(Resources.Load("brokenDoor"));
			ventDoor.SetActive (false);
			smoke.SetActive (true);
			fire.GetComponent<BoxCollider>().enabled=true;
			StartCoroutine (waitfortime());
			col.gameObject.SetActive (false);
		
		}
		if (col.gameObject.tag == "vent2") {
			
			GameObject brokenDoor= (GameObject) Instantiate(Resources.Load("woodenDoor"));
			woodDoor.SetActive (false);
			smoke.SetActive (true);
			fire.GetComponent<BoxCollider>().enabled=true;
			StartCoroutine (waitfortime());
			Destroy (brokenDoor,2);
			col.gameObject.SetActive (false);
			
		}
		
		
	}
	IEnumerator waitfortime(){
		yield return new WaitForSeconds (6);
		pauseBtn.SetActive (false);
	}
}
