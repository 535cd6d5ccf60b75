/*
 * Fits a sprite laid out for 800x480 to the screen's aspect ratio. It forces landscape-right
 * orientation, then multiplies the x scale and local x position by 480/800 times width/height; on
 * a 1280x720 screen that factor is 0.6 × 1.778 ≈ 1.07.
 */
using UnityEngine;

public class Multires : MonoBehaviour {

	float designWidth,designHeight;
	SpriteRenderer render;
	// Use this for initialization
	void Start () {
		designWidth = 800;
		designHeight = 480;
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		Screen.orientation = ScreenOrientation.LandscapeRight;
		render = gameObject.GetComponent<SpriteRenderer>();
		float scaleX = transform.localScale.x;
		float myScaleX = scaleX * designHeight / designWidth * screenWidth / screenHeight;
		
		transform.localScale = new Vector3 (myScaleX, transform.localScale.y, transform.localScale.z);
		
		float posX = transform.localPosition.x * designHeight / designWidth * screenWidth / screenHeight;
		
		transform.localPosition =  new Vector3 (posX, transform.localPosition.y, transform.localPosition.z);
	}

}
