/*
 * At component start, binds named actions to joystick 2 axes and buttons, then combines opposite
 * action pairs into four movement and look axes.
 */
using UnityEngine;

public class cInputSystem: MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// A trailing minus or plus selects one direction of a joystick axis, so each axis gives
		// two actions.
		cInput.SetKey ("MoveUp", "Joy2 Axis 2-");
		cInput.SetKey ("MoveDown", "Joy2 Axis 2+");
		cInput.SetKey ("MoveLeft", "Joy2 Axis 1-");
		cInput.SetKey ("MoveRight", "Joy2 Axis 1+");	
		cInput.SetKey ("LookUp", "Joy2 Axis 3-");
		cInput.SetKey ("LookDown", "Joy2 Axis 3+");
		cInput.SetKey ("LookLeft", "Joy2 Axis 4-");
		cInput.SetKey ("LookRight", "Joy2 Axis 4+");
		cInput.SetKey ("Jump","Joystick2Button1");
		cInput.SetKey ("ButtonA","Joy2 Axis 5-");
		cInput.SetKey ("ButtonB","Joy2 Axis 5+");
		cInput.SetKey ("PickUp", "Joystick2Button3");	
		cInput.SetKey ("ShowGUI", "Joystick2Button2");

		// Each axis pairs two opposite actions bound above, such as MoveDown and MoveUp, which
		// read the two directions of joystick 2 axis 2.
		cInput.SetAxis ("VerticalMove", "MoveDown", "MoveUp");
		cInput.SetAxis ("HorizontalMove", "MoveLeft", "MoveRight");
		cInput.SetAxis ("VerticalLook","LookDown","LookUp");	
		cInput.SetAxis ("HorizontalLook","LookLeft","LookRight");
	}

}
