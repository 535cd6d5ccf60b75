/*
 * Runs the main menu. It shows the settings panel on first launch and sets the control-mode and
 * sound button images from the stored Tilt key and the global volume. On Android it opens the exit
 * dialogue while Escape is held. Choosing steering or tilt here only stores the Tilt key, which
 * the level HUD reads at its start.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public UnityEngine.UI.Button Steering;
	public UnityEngine.UI.Button Tilt;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject settingBtn;
	public GameObject settingUI;
	public GameObject loading;
	bool setting;
	public GameObject ExitDialogue;
	void Awake()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	// Use this for initialization
	void Start () {
		AddControllerScript.MainMenuAdds ();
		// The "setting" key marks that the first-launch panel has been shown, and "stop" 0 lets
		// the next closeBtn close it once.
		if (PlayerPrefs.GetInt ("setting") == 0) {
			settingUI.transform.animation.Play ("SettingDown");
			PlayerPrefs.SetInt ("setting",1);
			PlayerPrefs.SetInt ("stop",0);
		}
		if (PlayerPrefs.GetInt ("Tilt") == 0) {
			Tilt.image.color = new Color (1, 1, 1, 0.5f);
			Steering.image.color = new Color (1, 1, 1, 1);		
		}
		if (PlayerPrefs.GetInt ("Tilt") == 1) {
			Steering.image.color = new Color (1, 1, 1, 0.5f);
			Tilt.image.color = new Color (1, 1, 1, 1);		
		}
		if (AudioListener.volume == 0) {
						soundOn.SetActive (false);
						soundOff.SetActive (true);				
				}
		if (AudioListener.volume == 1) {
						soundOn.SetActive (true);
						soundOff.SetActive (false);		
				}
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform ==RuntimePlatform.Android) {
						// GetKey is true on every frame the key is held, so the dialogue is
						// activated again each frame; ExitNo hides it.
						if (Input.GetKey (KeyCode.Escape)) {
								ExitDialogue.SetActive (true);
						}
				}
	}

	public void Play()
	{
		loading.SetActive (true);
		AddControllerScript.LoadLevelAds ("Vehicle Selection");
	}

	public void MoreApps()
	{
		Application.OpenURL(AdsIDScript._AndroidMoreApps);
	}

	public void facebook(){
	}

	public void playStore(){
		Application.OpenURL("market://details?id=com.example.farmgame");
	}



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

	public void steering()
	{		
		Tilt.image.color = new Color (1, 1, 1, 0.5f);
		Steering.image.color = new Color (1,1,1,1);
		PlayerPrefs.SetInt("Tilt",0);
	}
	
	public void tilt()
	{		
		Tilt.image.color = new Color (1, 1, 1, 1);
		Steering.image.color = new Color (1,1,1,0.5f);
		PlayerPrefs.SetInt("Tilt",1);
		
	}

	public void closeBtn()
	{
		// While stop is 0, a call hides the panel and sets stop to 1. After that, the local
		// setting flag toggles the panel; it is false on each scene load, so the first such call
		// plays SettingDown and shows the panel.
		if (PlayerPrefs.GetInt ("stop")==0) {
						settingUI.transform.animation.Play ("Settings");
						PlayerPrefs.SetInt ("stop", 1);
				} else {
						if (setting) {
								settingUI.transform.animation.Play ("Settings");
								setting = false;						
						} else {
								settingUI.transform.animation.Play ("SettingDown");
								setting = true;
						}
				}
	}

	public void SettingsButton()
	{
		settingUI.SetActive (true);
	}

	public void ExitYes()
	{
		if (Application.platform ==RuntimePlatform.Android) {
						Application.Quit ();
				} else {
						Application.Quit ();
				}
	}

	public void ExitNo()
	{
		ExitDialogue.SetActive (false);
	}
}
