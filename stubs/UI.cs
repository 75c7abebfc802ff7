// Stand-in for Unity's UI: Text, Image, Slider and Button as plain holders of their values.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic { }

	public class Button : MonoBehaviour { }

	public class Slider : MonoBehaviour
	{
		public float minValue, maxValue = 1f;
		float current;

		public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
	}
}
