using UnityEngine;

public class AdsIDScript : MonoBehaviour {

	// The store page of the maker's other apps.
	public static string _AndroidMoreApps = "market://search?q=pub:Example";
}
