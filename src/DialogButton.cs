using UnityEngine;

/// <summary>
/// A touch button. A touch-down on it raises TouchDown_Click_Event with the button's own object.
/// </summary>
public class DialogButton : MonoBehaviour
{
    public delegate void TouchDownHandler(GameObject sender);
    public event TouchDownHandler TouchDown_Click_Event;

    // The engine sends OnMouseDown when a touch goes down on the button.
    void OnMouseDown()
    {
        if (TouchDown_Click_Event != null)
        {
            TouchDown_Click_Event(gameObject);
        }
    }
}
