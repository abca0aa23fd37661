// Stand-in for NGUI, the paid UI package: the sprite name a button shows and a label's text; nothing is drawn.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string normalSprite;
}

public class UILabel : MonoBehaviour
{
    public string text;
}
