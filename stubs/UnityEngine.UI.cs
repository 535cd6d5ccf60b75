// Stand-in for the Unity engine's UI (namespace UnityEngine.UI): the members the game's scripts,
// the host and the tests call; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : MonoBehaviour
	{
		public Image image => GetComponent<Image>();
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}
}
