/*
 * Turns input calls into changes to the apply_gas, apply_brakes and isForwardGear flags of the
 * assigned CarController.
 */
using UnityEngine;

public class carInputController : MonoBehaviour {

	public CarController carscript;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ApplyBreak()
	{
       // Braking clears gas and AccelerationStart clears braking, and no method here sets both
       // flags true.
       carscript.apply_brakes = true;
       carscript.apply_gas = false;
	}

	public void RemoveBreak()
	{
		carscript.apply_brakes = false;
	}
	public void ReverseStop()
	{
		carscript.apply_gas = false;
		carscript.isForwardGear = false;
	}
	
	public void AccelerationStart()
	{
		carscript.apply_gas = true;
		carscript.apply_brakes = false;
	}
	
	public void AccelerationStop()
	{
		carscript.apply_gas = false;
	}
	
	public void Forward()
	{
       carscript.isForwardGear = true;
       carscript.apply_brakes = false;
	}
	
	public void Reverse()
	{
        carscript.isForwardGear = false;
        carscript.apply_brakes = false;
	}
}
