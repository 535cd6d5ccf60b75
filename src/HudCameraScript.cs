/*
 * Runs a harvesting level's HUD. Start reads the choices stored in PlayerPrefs (vehicle, crop and
 * area, control mode, level) to activate the matching vehicle, cutter and field, set the fuel
 * countdown and apply the first camera preset. Each frame, gameCalculation spends mytime while
 * unpaused and shows it as the fuel bar; once the bar is empty it freezes time behind the fuel
 * dialogue. Paying 50 from TotalEarning or watching an ad resumes play and refills the time
 * through setLevelValues. Declining, or reaching endPosition, writes Earning, Time and GameOver
 * and loads the "Game Over" scene.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour {

	public GameObject pauseButton;
	public GameObject cameraButton;
	[HideInInspector]
	public GameObject Vehicle;
	public GameObject pauseMenu;
	[HideInInspector]
	public GameObject CameraTarget;
	public GameObject hudObj; 
	[HideInInspector]
	public bool isPause;
	[HideInInspector]
	public bool gameOver;
	[HideInInspector]
	public int cameraPosition;
	[HideInInspector]
	public bool startPosition;
	[HideInInspector]
	public bool endPosition;
	[HideInInspector]
	public float mytime;
	[HideInInspector]
	public float timeBarValue;
	[HideInInspector]
	public float totalTime;
	[HideInInspector]
	public int earning;
	[HideInInspector]
	public DriveScript driveScript;
	[HideInInspector]
	public SmoothFollowCSharp2 smoothFollowScript;
	public GameObject[] vehicles;
	public GameObject Harvester;
	public GameObject steering;
	public GameObject OutSideCamera;
	public GameObject machineControl;
	public GameObject machineControlPressed;
	public GameObject fuel;
	public GameObject fuelDialogue;
	public GameObject insufficientCash;
	public UnityEngine.UI.Text TotalEarnig;
	public GameObject Loading;
	public GameObject wheatsmallField;
	public GameObject wheatMediumField;
	public GameObject wheatLargeField;
	public GameObject cottonsmallField;
	public GameObject cottonMediumField;
	public GameObject cottonLargeField;
	public GameObject cornsmallField;
	public GameObject cornmediumField;
	public GameObject cornLargeField;
	public GameObject cutter;
	public GameObject[] cutters;
	public UnityEngine.UI.Button SteeringBtn;
	public UnityEngine.UI.Button Tilt;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject settingUI;
	/// <summary>
	/// True while the settings panel is shown by the SettingDown animation; closeBtn flips it.
	/// </summary>
	bool setting;
	public AudioClip timeAlarm;

	void OnApplicationFocus(bool focusStatus)
	{
		
	}

	void Awake()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	// Use this for initialization
	void Start () {
		AddControllerScript.hudScriptAdd();
		// checkVehicles must run first, because the later calls here and every gameCalculation
		// frame use the Vehicle, cutter and driveScript it assigns.
		checkVehicles ();
		SetFields ();
		earning = 100;
		// Tilt 0 keeps the on-screen steering wheel and shows its button at full alpha, with the
		// other button at half alpha. Tilt 1 does the reverse and hides the wheel. Any other value
		// leaves both as placed in the scene.
		if (PlayerPrefs.GetInt("Tilt")== 0)
		{
			Tilt.image.color = new Color (1, 1, 1, 0.5f);
			SteeringBtn.image.color = new Color (1, 1, 1, 1);
			SteeringControls ();
		}
		if (PlayerPrefs.GetInt("Tilt") == 1 ) 
		{
			SteeringBtn.image.color = new Color (1, 1, 1, 0.5f);
			Tilt.image.color = new Color (1,1,1,1);
			TiltControls ();
		}
		if (AudioListener.volume == 0)
		{
			soundOn.SetActive (false);
			soundOff.SetActive (true);
		}
		if (AudioListener.volume == 1)
		{
			soundOn.SetActive (true);
			soundOff.SetActive (false);
		}
		// On LeveL 1 the settings panel starts open, so setting is set to match and the next
		// closeBtn hides it.
		if(PlayerPrefs.GetInt("LeveL") == 1){
			settingUI.transform.animation.Play ("SettingDown");
			setting = true;
		}
		fuel.GetComponent<AudioSource> ().audio.clip = timeAlarm;
		// setLevelValues must run before totalTime copies mytime, so that the level's full time
		// becomes the denominator of the fuel bar.
		setLevelValues ();
		totalTime = mytime;
		timeBarValue = 1;
		smoothFollowScript = OutSideCamera.GetComponent<SmoothFollowCSharp2> ();
		// smoothFollowScript is fetched above because switchCameraFunction writes to it. Starting
		// at 1 applies preset 1 and leaves cameraPosition at 2 for the next button press.
		cameraPosition = 1;
		switchCameraFunction ();
		startFunction ();
	}
	
	// Update is called once per frame
	void Update () {
		gameCalculation ();
		// The fuel bar width is the remaining fraction. For example, level 1 starts at 200
		// seconds, so after 50 seconds mytime is 150 and the x scale is 0.75.
		fuel.transform.localScale = new Vector3 (mytime / totalTime, 1.9f, 1);
		TotalEarnig.text = "" + PlayerPrefs.GetInt ("TotalEarning");

	}

	public void gameCalculation(){
		if (!isPause) {
			// Plays the alarm clip every frame while 10 or fewer seconds remain, and stops only
			// when fuel runs out.
			if(mytime <= 10)
			{
				fuel.GetComponent<AudioSource>().audio.Play();
			}
			mytime -= Time.deltaTime;
			if(!gameOver)
			{
				// While paused, or once gameOver is set, the bar value stops changing. With
				// Time.timeScale at 0, deltaTime is 0, so mytime also stops falling.
				timeBarValue = (mytime-Time.deltaTime) / totalTime;
			}
		}
				
		if (endPosition) 
		{
			PlayerPrefs.SetInt ("Earning",earning);
			// Stores the whole remaining seconds plus 310; for example, 42.7 seconds left becomes
			// 352.
			PlayerPrefs.SetInt ("Time", (int)mytime + 310);
			PlayerPrefs.SetString ("GameOver", "LevelComplete");
			Application.LoadLevel ("Game Over");
		}

		// This check runs even when paused. Once the bar reaches zero, timeScale 0 keeps deltaTime
		// at 0, so the dialogue stays up until a button refills mytime and clears isPause.
		if(timeBarValue <= 0)
		{
			fuelDialogue.SetActive(true);
			fuel.GetComponent<AudioSource>().audio.Stop();
			hudObj.SetActive(true);
			Time.timeScale = 0;
		}
		// Engine pitch rises 0.01 per frame while raceOn until it passes 2. Otherwise it falls
		// 0.01 per frame until it is at or just below 1; for example, 1.005 drops to 0.995 and
		// then stops.
		if (Vehicle.audio.pitch <=2 && driveScript.raceOn) {
						Vehicle.audio.pitch += 0.01f;
		}
		if (Vehicle.audio.pitch > 1 && !driveScript.raceOn) {
						Vehicle.audio.pitch -= 0.01f;
		}
	}

	public void FuelYesButton()
	{
		// Refuelling costs 50 of TotalEarning, so 120 becomes 70. With less than 50, only the
		// insufficient-cash panel opens and the fuel dialogue stays up.
		if (PlayerPrefs.GetInt ("TotalEarning")>= 50) {
			PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt ("TotalEarning")- 50);
						fuelDialogue.SetActive (false);
						resumeFunction ();
						hudObj.SetActive (false);
						// resumeFunction has already cleared isPause, and setLevelValues restores
						// the level's full seconds, so the next frame recomputes a positive bar
						// value.
						setLevelValues ();
						Time.timeScale = 1;
				} else {
						insufficientCash.SetActive (true);
				}
	}

	/// <summary>
	/// Ends the run as a crash with zero earning and zero time; OkButton does the same.
	/// </summary>
	public void FuelNoButton()
	{
		PlayerPrefs.SetInt ("Earning", 0);
		PlayerPrefs.SetInt ("Time", 0);
		PlayerPrefs.SetString ("GameOver", "Crash");
		Application.LoadLevel ("Game Over");
	}

	/// <summary>
	/// Refills the same way as FuelYesButton, but without charging TotalEarning.
	/// </summary>
	public void watchAd()
	{
		AddControllerScript.ShowChartBoost ();
		fuelDialogue.SetActive (false);
		resumeFunction ();
		hudObj.SetActive (false);
		setLevelValues ();
		Time.timeScale = 1;
	}

	public void OkButton()
	{
		PlayerPrefs.SetInt ("Earning", 0);
		PlayerPrefs.SetInt ("Time", 0);
		PlayerPrefs.SetString ("GameOver", "Crash");
		Application.LoadLevel ("Game Over");
	}

	public void playCrashSound()
	{
		
	}

	public void playParkingSound()
	{
		
	}

	public void playBreakSound()
	{

	}

	public void playBusSound()
	{
		Vehicle.audio.Play ();
	}

	public void stopBusSound()
	{
		Vehicle.audio.Stop ();
	}

	public void BusStopFunction()
	{
		driveScript.applyBreak ();
	}

	void startFunction()
	{

	}

	/// <summary>
	/// Setting isPause stops the countdown in gameCalculation, and muting the fuel source silences
	/// the alarm; resumeFunction undoes each of these steps.
	/// </summary>
	public void pauseFunction()
	{
		AddControllerScript.ShowChartBoost ();
		Time.timeScale = 0;
		fuel.GetComponent<AudioSource>().mute = true;
		isPause = true;
		driveScript.applyBreak ();
		hudObj.SetActive (true);
		pauseMenu.SetActive (true);
	}

	public void resumeFunction()
	{
		fuel.GetComponent<AudioSource>().mute = false;
		Time.timeScale = 1;
		isPause = false;
		driveScript.releaseBreak ();
		hudObj.SetActive (false);
		pauseMenu.SetActive (false);
	}

	public void MenuFunction()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Main Menu");
	}

	public void Resume()
	{
		resumeFunction ();
	}

	/// <summary>
	/// Builds the scene name from the PlayerPrefs key "Level"; for example, a stored 3 loads
	/// "Level3".
	/// </summary>
	public void RestartFunction()
	{
		Time.timeScale = 1;
		Loading.SetActive (true);
		AddControllerScript.LoadLevelAds ("Level" + PlayerPrefs.GetInt ("Level"));
	}
	/// <summary>
	/// Swaps the two button images, sets DriveScript.controlBtnPressed to 1 and plays the cutter
	/// rotation; MachineDeactivation reverses all three.
	/// </summary>
	public void MachineActivation()
	{
		machineControlPressed.SetActive (true);
		machineControl.SetActive(false);
		driveScript.controlBtnPressed = 1;
		cutter.transform.animation.Play("cutterRotation");
	}

	public void MachineDeactivation()
	{
		machineControlPressed.SetActive (false);
		machineControl.SetActive(true);
		driveScript.controlBtnPressed = 0;
		cutter.transform.animation.Stop("cutterRotation");
	}
	/// <summary>
	/// Each call applies the preset for cameraPosition and then advances it, cycling from 1 through
	/// 6 and back to 1; values outside 1 to 6 change nothing. The target is looked up by tag on
	/// every call.
	/// </summary>
	public void switchCameraFunction()
	{
		CameraTarget = GameObject.FindWithTag("CameraTarget");

		switch(cameraPosition)
		{
		case 1:
			CameraTarget.transform.localRotation = Quaternion.Euler(25,0,0);
			smoothFollowScript.distance = 14;
			smoothFollowScript.height = 5;
			OutSideCamera.SetActive(true);
			cameraPosition ++;

			break;
		case 2:
			smoothFollowScript.distance = 18;
			smoothFollowScript.height = 3;
			cameraPosition ++;
			break;
		case 3:
			CameraTarget.transform.localRotation = Quaternion.Euler(0,80,0);
			smoothFollowScript.distance = 18;
			smoothFollowScript.height = 5;
			cameraPosition ++;
			break;
		case 4:
			CameraTarget.transform.localRotation = Quaternion.Euler(0,-80,0);
			smoothFollowScript.distance = 18;
			smoothFollowScript.height = 5;
			cameraPosition ++;
			break;
		case 5:
			CameraTarget.transform.localRotation = Quaternion.Euler(25,0,0);
			smoothFollowScript.distance = 21;
			smoothFollowScript.height = 10;
			cameraPosition ++;
			break;
		case 6:
			CameraTarget.transform.localRotation = Quaternion.Euler(0,0,0);
			smoothFollowScript.distance = 2;
			smoothFollowScript.height = 17;
			cameraPosition =1;
			break;
		}
	}
	/// <summary>
	/// Vehicle values 1 to 3 pick index 0 to 2 of both vehicles and cutters, so the two arrays need
	/// three entries in the same order. Any other value activates nothing and leaves Vehicle and
	/// driveScript as they were.
	/// </summary>
	public void checkVehicles()
	{
		if ((PlayerPrefs.GetInt ("Vehicle")) == 1) {
			vehicles[0].gameObject.SetActive(true);
			vehicles[1].gameObject.SetActive(false);
			vehicles[2].gameObject.SetActive(false);
			Vehicle = vehicles [0].gameObject;
			cutter = cutters[0].gameObject;
			driveScript = Vehicle.GetComponent <DriveScript>();
		}
		if ((PlayerPrefs.GetInt ("Vehicle")) == 2) {
			vehicles[0].gameObject.SetActive(false);
			vehicles[1].gameObject.SetActive(true);
			vehicles[2].gameObject.SetActive(false);
			Vehicle = vehicles [1].gameObject;
			cutter = cutters[1].gameObject;
			driveScript = Vehicle.GetComponent <DriveScript>();
		}
		if ((PlayerPrefs.GetInt ("Vehicle")) == 3) {
			vehicles[0].gameObject.SetActive(false);
			vehicles[1].gameObject.SetActive(false);
			vehicles[2].gameObject.SetActive(true);
			Vehicle = vehicles [2].gameObject;
			cutter = cutters[2].gameObject;
			driveScript = Vehicle.GetComponent <DriveScript>();
		}
	}

	/// <summary>
	/// Activates at most one field, chosen from the Crop and Area strings that LevelSelection
	/// stores; unmatched values leave every field as it is in the scene.
	/// </summary>
	public void SetFields()
	{
		if (PlayerPrefs.GetString ("Crop") == "Wheat") {
			if (PlayerPrefs.GetString ("Area") == "small") {
				wheatsmallField.SetActive(true);		
			}
			if (PlayerPrefs.GetString ("Area") == "medium") {
				wheatMediumField.SetActive(true);		
			}
			if (PlayerPrefs.GetString ("Area") == "large") {
				wheatLargeField.SetActive(true);		
			}
		}
		if (PlayerPrefs.GetString ("Crop") == "Cotton") {
			if (PlayerPrefs.GetString ("Area") == "small") {
				cottonsmallField.SetActive(true);		
			}
			if (PlayerPrefs.GetString ("Area") == "medium") {
				cottonMediumField.SetActive(true);		
			}
			if (PlayerPrefs.GetString ("Area") == "large") {
				cottonLargeField.SetActive(true);		
			}
		}
		if (PlayerPrefs.GetString ("Crop") == "Corn") {
			if (PlayerPrefs.GetString ("Area") == "small") {
				cornsmallField.SetActive(true);		
			}
			if (PlayerPrefs.GetString ("Area") == "medium") {
				cornmediumField.SetActive(true);		
			}
			if (PlayerPrefs.GetString ("Area") == "large") {
				cornLargeField.SetActive(true);		
			}
		}
	}

	/// <summary>
	/// The SoundOn button mutes: it shows the off icon and sets the global listener volume to 0.
	/// SoundOff restores the volume to 1, and Start picks the icons by these same two values.
	/// </summary>
	public void SoundOn()
	{
		soundOn.SetActive (false);
		soundOff.SetActive (true);
		AudioListener.volume = 0;
	}

	public void SoundOff()
	{
		soundOn.SetActive (true);
		soundOff.SetActive (false);
		AudioListener.volume = 1;
	}

	public void steeringButton()
	{		
		Tilt.image.color = new Color (1, 1, 1, 0.5f);
		SteeringBtn.image.color = new Color (1,1,1,1);
		PlayerPrefs.SetInt("Tilt",0);
		SteeringControls ();
	}

	public void tilt()
	{		
		Tilt.image.color = new Color (1, 1, 1, 1);
		SteeringBtn.image.color = new Color (1,1,1,0.5f);
		PlayerPrefs.SetInt("Tilt",1);
		TiltControls ();
	}

	/// <summary>
	/// Hiding the panel plays Settings and deactivates hudObj; showing it plays SettingDown and
	/// activates hudObj.
	/// </summary>
	public void closeBtn()
	{
		if (setting) {
			hudObj.SetActive(false);
			settingUI.transform.animation.Play ("Settings");
			setting = false;
		
						
				} else {
			hudObj.SetActive(true);
			settingUI.transform.animation.Play ("SettingDown");
						setting = true;
				}
	}

	public void TiltControls()
	{
		steering.SetActive (false);
	}

	public void SteeringControls()
	{
		steering.SetActive (true);
	}

	/// <summary>
	/// Maps the LeveL key to the level's seconds of fuel. LevelSelection stores 1 to 3 for wheat, 5
	/// to 7 for cotton and 9 to 11 for corn; for example, large corn is 11 and gets 400 seconds.
	/// Unlisted values leave mytime unchanged.
	/// </summary>
	void setLevelValues()
	{
		switch(PlayerPrefs.GetInt ("LeveL"))
		{
		case 0:
			mytime = 90;
			break;
		case 1:
			mytime = 200;
			break;
		case 2:
			mytime = 300;
			break;
		case 3:
			mytime = 400;
			break;
		case 4:
			mytime = 600;
			break;
		case 5:
			mytime = 250;
			break;
		case 6:
			mytime = 300;
			break;
		case 7:
			mytime = 400;
			break;
		case 8:
			mytime = 700;
			break;
		case 9:
			mytime = 250;
			break;
		case 10:
			mytime = 300;
			break;
		case 11:
			mytime = 400;
			break;
		case 12:
			mytime = 400;
			break;
		case 13:
			mytime = 150;
			break;
		case 14:
			mytime = 150;
			break;
		case 15:
			mytime = 200;
			break;
		case 16:
			mytime = 170;
			break;
		case 17:
			mytime = 170;
			break;
		case 18:
			mytime = 170;
			break;
		case 19:
			mytime = 170;
			break;
		case 20:
			mytime = 170;
			break;
		}
	}
}
