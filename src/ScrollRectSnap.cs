/*
 * On each physics step, eases every button's scale toward a size chosen by its horizontal world
 * distance from center. Buttons near center head for width and Height, and buttons farther out
 * head for 0.5 less, with Time.deltaTime times speed as the blend factor. Start measures the
 * spacing between the first two buttons.
 */
using UnityEngine;

public class ScrollRectSnap : MonoBehaviour {

	public RectTransform panel;
	public UnityEngine.UI.Button[] btn;
	public RectTransform center;
	public float width;
	public float Height;
	Vector2 oldSize;
	Vector2 userSize;
	float[] distance;
	bool dragging = false;
	int buttonDistance;
	int numberOfButon;
	public float speed;

	// Use this for initialization
	void Start () {
		distance = new float[btn.Length];
		// Requires at least two buttons; anchored x values of 0 and 250 give a spacing of 250.
		buttonDistance = (int)Mathf.Abs (btn [1].GetComponent<RectTransform> ().anchoredPosition.x - btn [0].GetComponent<RectTransform> ().anchoredPosition.x);

	}

	void FixedUpdate()
	{

		for (int i = 0; i < btn.Length; i++) 
		{
			oldSize = btn[i].transform.localScale;

			userSize = new Vector2(width,Height);
			Vector2 normalBtnSize = new Vector2(-1,-1);
			// The value is positive when the button lies left of center.
			distance [i] = center.transform.position.x - btn [i].transform.position.x;

			// Distances from -0.5 up to 1.5 get full size here, so the next branch only catches
			// values from -2.5 to -0.5.
			if(distance[i] >= -0.5 && distance[i] < 1.5)
			{
				userSize = new Vector2(width,Height);
				btn[i].transform.localScale = Vector2.Lerp(oldSize,userSize,Time.deltaTime * speed);
			}

			else if(distance [i] > -2.5 && distance[i] < 1.5)
			{
				userSize = new Vector2(width - 0.5f,Height - 0.5f);
				btn[i].transform.localScale = Vector2.Lerp(oldSize,userSize,Time.deltaTime * speed);
			}

			else if(distance [i] > 1.5 && distance[i] < 2.5)
			{
				userSize = new Vector2(width - 0.5f, Height - 0.5f);
				btn[i].transform.localScale = Vector2.Lerp(oldSize,userSize,Time.deltaTime * speed);
			}

			else
			{
				btn[i].transform.localScale = Vector2.Lerp(userSize,normalBtnSize,Time.deltaTime*15);
			}
		}

	}

	void scaleUp(int index)
	{
		for (int i = 2; i < btn.Length; i++) 
		{
			btn[index].transform.localScale = new Vector2(i/3,i/3) * Time.deltaTime * 2;
		}

	}

}
