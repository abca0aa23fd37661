using UnityEngine;

/// <summary>
/// Sits on the joystick object and receives GamePlayTapBehaviour's "setAnimationState". False
/// means a howl: the player plays "roar", and HowlButtonFunction waits until it has stopped.
/// </summary>
public class JoyStickAnimationState : MonoBehaviour
{
    public GameObject player;

    void setAnimationState(bool animationState)
    {
        if (!animationState)
        {
            player.animation.Play("roar");
        }
    }
}
