// Stand-in for the NGUI widget kit: each widget keeps the state the scripts set; nothing is drawn.
// A disabled UIButton takes no click (the example host refuses it).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class TweenScale : MonoBehaviour { }
