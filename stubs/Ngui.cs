// Stand-in for the NGUI interface kit: the widgets that the scripts set, as components that keep
// their values for the host's `show`. Not NGUI; only what the scripts call.
namespace UnityEngine {
	public class UILabel : MonoBehaviour {
		public string text = "";
		public override string Show() => "label \"" + text + "\"";
	}

	public class UISprite : MonoBehaviour {
		public string spriteName = "";
		public Color color = Color.white;
		public override string Show() => "sprite " + spriteName + " " + color;
	}

	public class UISlider : MonoBehaviour {
		public float value;
		public override string Show() => "slider " + value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
	}

	public class UIScrollBar : MonoBehaviour {
		public float value;
		public override string Show() => "scrollbar " + value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
	}
}
