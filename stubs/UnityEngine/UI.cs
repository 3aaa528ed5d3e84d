// Stand-in for Unity's UnityEngine.UI: the Text and Image members that the scripts set.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}
