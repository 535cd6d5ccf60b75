// Stand-in for the SmoothFollowCSharp2 camera-follow script: it holds the distance and height that
// the game sets; no camera follows anything.
using UnityEngine;

public class SmoothFollowCSharp2 : MonoBehaviour
{
	public float distance, height;
}
