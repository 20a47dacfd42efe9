// Stand-in for Unity's UI: what the scripts set on texts, buttons, sliders and images.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Slider : Component {
		public float value;
	}

	public class Image : Component {
		float fill = 1;

		/// <summary>Clamped to 0..1, as Unity does.</summary>
		public float fillAmount {
			get => fill;
			set => fill = Mathf.Clamp (value, 0, 1);
		}
	}
}
