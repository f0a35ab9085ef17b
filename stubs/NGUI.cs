// Stand-in for NGUI, the UI kit: the widgets keep their values; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Color32 color;
}

public class UIInput : MonoBehaviour
{
	public string value;
}

public class TweenColor : MonoBehaviour
{
	public float tweenFactor;
	public Color32 from, to;
}
