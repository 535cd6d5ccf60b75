using UnityEngine;

/// <summary>
/// Rescales the sprite's width and x position from an 800 by 480 design to the current aspect
/// ratio.
/// </summary>
public class Multires : MonoBehaviour {

	float x,y;
	SpriteRenderer render;
	// Use this for initialization
	void Start () {
		x = 800;
		y = 480;
		float screenWith = Screen.width;
		float screenHeight = Screen.height;
		Screen.orientation = ScreenOrientation.LandscapeRight;
		render = gameObject.GetComponent<SpriteRenderer>();
		float scaleX = transform.localScale.x;
		float scaleY = transform.localScale.y;
		// For a 16:9 screen the factor is 0.6 × 1.78 ≈ 1.07, so the sprite gets slightly wider;
		// height is unchanged.
		float myScaleX = scaleX * 480f / 800f * screenWith / screenHeight;
		float myScaleY = scaleY * 800f / 480f * screenWith / screenHeight;
		
		transform.localScale = new Vector3 (myScaleX, transform.localScale.y, transform.localScale.z);
		
		float posX = transform.localPosition.x * 480f / 800f * screenWith / screenHeight;
		
		transform.localPosition =  new Vector3 (posX, transform.localPosition.y, transform.localPosition.z);
	}

}
