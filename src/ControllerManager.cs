using UnityEngine;

/// <summary>
/// Shows and hides the on-screen joystick; a hidden joystick takes no finger.
/// </summary>
public class ControllerManager : MonoBehaviour {

	public CNAbstractController joystick;

	public void showController()
	{
		joystick.enabled = true;
	}

	public void hideController()
	{
		joystick.enabled = false;
	}
}
