// Stand-in for the engine's UI package (not the package itself): what the scripts read and set.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Component {
		public Sprite overrideSprite;
	}

	public class Button : Component {
		public bool interactable = true;
		public Image image;
	}
}
