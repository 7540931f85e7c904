// Stand-in for NGUI's widgets: a label's text and a sprite's name; the host prints them as the screen.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text; }
public class UISprite : MonoBehaviour { public string spriteName; }
