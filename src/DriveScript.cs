using UnityEngine;

/// <summary>
/// On each vehicle: raceOn is true while it drives, and controlBtnPressed is 1 while the HUD runs
/// the cutter.
/// </summary>
public class DriveScript : MonoBehaviour {

	public bool raceOn;
	public int controlBtnPressed;

	public void applyBreak()
	{
		raceOn = false;
	}

	public void releaseBreak()
	{
		raceOn = true;
	}
}
