/*
 * Drives the crop and field-size menus. Picking a crop stores Crop and a base LeveL of 0, 4 or 8.
 * Picking a size then stores Area, adds 1, 2 or 3 to LeveL and loads the "Level1" scene, where
 * HudCameraScript reads all three keys. Start also unlocks the level buttons up to NextLevel.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public GameObject crops;
	public GameObject WheatfieldSize;
	public GameObject CottonfieldSize;
	public GameObject CornfieldSize;
	public UnityEngine.UI.Button[] levelButton;
	public GameObject backCropButton;
	int unlockLevelNum;
	public GameObject loading;

	void Awake()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	// Use this for initialization
	void Start () {
		// At start, a stored 0, 4 or 8 is moved up by one before the buttons are unlocked; for
		// example, 4 becomes 5.
		if(PlayerPrefs.GetInt("NextLevel") == 0 || PlayerPrefs.GetInt("NextLevel") == 4 || PlayerPrefs.GetInt("NextLevel") == 8)
		{
			PlayerPrefs.SetInt("NextLevel",PlayerPrefs.GetInt("NextLevel")+1);
		}
		setLevels ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	void setLevels()
	{
		int nextLevel = PlayerPrefs.GetInt ("NextLevel");
		// The bound is inclusive, so NextLevel 5 unlocks buttons 0 to 5, and levelButton needs
		// more than NextLevel entries. Each unlocked button is enabled and its first child is
		// hidden.
		for (int i = 0; i <= nextLevel; i++)
		{
			levelButton[i].enabled = true;
			levelButton[i].transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	public void Wheat()
	{
		PlayerPrefs.SetString ("Crop", "Wheat");
		PlayerPrefs.SetInt ("LeveL",0);
		crops.SetActive (false);
		WheatfieldSize.SetActive (true);
		backCropButton.SetActive (true);
	}

	public void Corn()
	{
		PlayerPrefs.SetInt ("LeveL",8);
		PlayerPrefs.SetString ("Crop", "Corn");
		crops.SetActive (false);
		CornfieldSize.SetActive (true);
		backCropButton.SetActive (true);
	}

	public void Cotton()
	{

		PlayerPrefs.SetString ("Crop", "Cotton");
		PlayerPrefs.SetInt ("LeveL",4);
		crops.SetActive (false);
		CottonfieldSize.SetActive (true);
		backCropButton.SetActive (true);
	}

	public void smallField()
	{
		// The checks run in order on the freshly read value, so one match cannot trigger the next:
		// 4 becomes 5, and 5 then fails the check for 8. If no crop was picked, the stored LeveL
		// is kept.
		if (PlayerPrefs.GetInt ("LeveL") == 0) {
			PlayerPrefs.SetInt ("LeveL",1);
				}
		if (PlayerPrefs.GetInt ("LeveL") == 4) {
			PlayerPrefs.SetInt ("LeveL",5);
				}
		if (PlayerPrefs.GetInt ("LeveL") == 8) {
			PlayerPrefs.SetInt ("LeveL",9);
				}
		PlayerPrefs.SetString ("Area", "small");
		// Every field size loads the same scene; the size reaches that scene only through Area and
		// LeveL.
		Application.LoadLevel ("Level1");
		loading.SetActive (true);
		print("LeveL ="+PlayerPrefs.GetInt ("LeveL"));
	}

	public void mediumField()
	{
		if (PlayerPrefs.GetInt ("LeveL") == 0) {
			PlayerPrefs.SetInt ("LeveL",2);
				}
		if (PlayerPrefs.GetInt ("LeveL") == 4) {
			PlayerPrefs.SetInt ("LeveL",6);
				}
		if (PlayerPrefs.GetInt ("LeveL") == 8) {
			PlayerPrefs.SetInt ("LeveL",10);
				}
		PlayerPrefs.SetString ("Area", "medium");
		Application.LoadLevel ("Level1");
		loading.SetActive (true);
		print("LeveL ="+PlayerPrefs.GetInt ("LeveL"));
	}

	public void largeField()
	{
		if (PlayerPrefs.GetInt ("LeveL") == 0) {
			PlayerPrefs.SetInt ("LeveL",3);
				}
		if (PlayerPrefs.GetInt ("LeveL") == 4) {
			PlayerPrefs.SetInt ("LeveL",7);
				}
		if (PlayerPrefs.GetInt ("LeveL") == 8) {
			PlayerPrefs.SetInt ("LeveL",11);
		}
		PlayerPrefs.SetString ("Area", "large");
		Application.LoadLevel ("Level1");
		loading.SetActive (true);
		print("LeveL ="+PlayerPrefs.GetInt ("LeveL"));
	}

	public void BackBtn()
	{
		Application.LoadLevel ("Vehicle Selection");
	}

	public void BackCropButton()
	{
		crops.SetActive (true);
		backCropButton.SetActive (false);
		WheatfieldSize.SetActive (false);
		CottonfieldSize.SetActive (false);
		CornfieldSize.SetActive (false);
	}
}
