/*
 * When this trigger meets a collider named "Tractor Joint", it adds one to NextTarget and moves
 * its own parent under the joint's parent, with the joint's rotation and a local x of zero. It
 * then deactivates the joint and itself, so the attachment happens once.
 */
using UnityEngine;

public class MakeAJoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
	if(other.collider.name == "Tractor Joint")
		{
			PlayerPrefs.SetInt("NextTarget",PlayerPrefs.GetInt("NextTarget") + 1);
			transform.parent.transform.parent = other.collider.transform.parent;
			transform.parent.transform.rotation = other.collider.transform.rotation;
			transform.parent.transform.localPosition = new Vector3(0,transform.parent.transform.localPosition.y,transform.parent.transform.localPosition.z);
			other.gameObject.SetActive(false);
			gameObject.SetActive(false);
		}
	}
}
