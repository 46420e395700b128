// Part of the stand-in for the Unity engine (not Unity itself): the UI components, which keep their values and draw nothing.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	//The value is kept within 0..maxValue
	public class Slider : Behaviour {
		float current, max = 1f;

		public float maxValue { get { return max; } set { max = value; current = Mathf.Clamp(current, 0, max); } }
		public float value { get { return current; } set { current = Mathf.Clamp(value, 0, max); } }
	}
}
