using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install on an Android device, and opens its scene through the host.</summary>
public abstract class Fresh
{
	protected Fresh()
	{
		PlayerPrefs.DeleteAll();
		AudioListener.volume = 1;
		Time.timeScale = 1;
		Input.held.Clear();
		Application.platform = RuntimePlatform.Android;
		Application.openedURL = null;
		Application.quitAsked = false;
	}

	protected static T Open<T>(string scene) where T : MonoBehaviour
	{
		Host.Load(scene);
		return (T)Host.script;
	}

	/// <summary>A level played with the first vehicle.</summary>
	protected static HudCameraScript Level(int level)
	{
		PlayerPrefs.SetInt("Vehicle", 1);
		PlayerPrefs.SetInt("LeveL", level);
		return Open<HudCameraScript>("Level1");
	}

	protected static GameObject Find(string name) => GameObject.loaded.Find(g => g.name == name);
}
