/*
 * Makes a prey animal flee along an iTweenPath while the player is near. Each frame Update
 * measures distance and facing, may flip the direction of travel, and then calls the forward or
 * reverse mover. That mover advances percentage along the path, switches between idle and running
 * clips and turns the scare audio on or off. stopTweenState freezes all of this once the animal is
 * caught.
 */
using UnityEngine;

public class VicinityCheck : MonoBehaviour
{
    public GameObject player;// must be in the inspector for the corresponding animal prefab
    /// <summary>
    /// Position along the path from 0 to 1, stepped by speed every frame, so motion depends on
    /// frame rate: at 0.003 one lap takes about 334 frames.
    /// </summary>
    public float percentage;
    public GameObject pathGameObj;
    public AnimationClip IdleAnimation;
    public AnimationClip RunningAnimation;
    public float speed = 0.003f;
    /// <summary>
    /// Fleeing starts inside this radius; while fleeing it widens to 50 and goes back to 30 on
    /// stopping, so the animal keeps running until the player falls well behind.
    /// </summary>
    public float ScareDist = 30;

    private iTweenPath path;
    private bool istween = false, isStopTween;
    private float dist;
    private AudioSource audioScareComponent;
    private bool orientChange;
	// Use this for initialization
	void Start ()
	{
        path = pathGameObj.GetComponentInChildren<iTweenPath>();
        audioScareComponent = gameObject.GetComponent<AudioSource>();
        print("???" + gameObject.name);
		
	}
	
	// Update is called once per frame
	void Update () 
    {

        dist = Vector3.Distance(player.transform.position, transform.position);
        Vector3 dir = transform.position - player.transform.position;
        // dir points from player to animal, so it lines up with -forward when the player stands
        // ahead of the animal. Within 100 degrees and in range while at rest, the travel direction
        // flips so the animal runs away rather than toward the player; istween blocks further
        // flips once it is running.
        float angle = Vector3.Angle(-transform.forward, dir);
        if (!istween && Mathf.Abs(angle) < 100f && dist <= ScareDist)
        {
            Debug.Log("target is in front of me");//log to console
            print("Orientation " + orientChange);
            orientChange = !orientChange;
        }
        
        if(!orientChange)
        {
         moveAnimalForward();   
        }
        else if(orientChange)
        {
            moveAnimalReverse();
        }
    }
    void moveAnimalForward()
    {
        if (!isStopTween)
        {
            if (dist <= ScareDist)
            {
                print("Forward");
                if (transform.animation.IsPlaying(IdleAnimation.name))
                {
                    transform.animation.Stop(IdleAnimation.name);
                }
                if (!transform.animation.isPlaying)
                {
                    transform.animation.Play(RunningAnimation.name);
                }

                audioScareComponent.enabled = true;
                ScareDist = 50;
                istween = true;
                percentage = percentage + speed;
                // Places the animal at that fraction of the path and faces it 0.05 further on,
                // then wraps to the start after a full lap.
                iTween.PutOnPath(transform.gameObject, iTweenPath.GetPath(path.name), percentage);
                transform.LookAt(iTween.PointOnPath(iTweenPath.GetPath(path.name), percentage + 0.05f));
                if (percentage >= 1.0f)
                {
                    percentage = 0f;
                }
            }
            else if (istween)
            {
                iTween.Pause();
                if (transform.animation.IsPlaying(RunningAnimation.name))
                {
                    transform.animation.Stop(RunningAnimation.name);
                    transform.animation.Play(IdleAnimation.name);
                }
                ScareDist = 30;
                audioScareComponent.enabled = false;
                istween = false;
            }
        }
    }
    void moveAnimalReverse()
    {
        if (!isStopTween)
        {
            if (dist <= ScareDist)
            {

                print("backwards");
                if (transform.animation.IsPlaying(IdleAnimation.name))
                {
                    transform.animation.Stop(IdleAnimation.name);
                }
                if (!transform.animation.isPlaying)
                {
                    transform.animation.Play(RunningAnimation.name);
                }
                // Wrapping before the subtraction lets reverse travel carry on from the path's
                // end; the animal looks 0.05 behind, so it faces the way it moves.
                if (percentage <= 0)
                {
                    percentage = 1;
                }
                audioScareComponent.enabled = true;
                ScareDist = 50;
                istween = true;
                percentage = percentage - speed;
                iTween.PutOnPath(transform.gameObject, iTweenPath.GetPath(path.name), percentage);
                transform.LookAt(iTween.PointOnPath(iTweenPath.GetPath(path.name), percentage - 0.05f));
            }
            else if (istween)
            {
                iTween.Pause();
                if (transform.animation.IsPlaying(RunningAnimation.name))
                {
                    transform.animation.Stop(RunningAnimation.name);
                    transform.animation.Play(IdleAnimation.name);
                }
                ScareDist = 30;
                audioScareComponent.enabled = false;
                istween = false;
            }
        }

    }
    /// <summary>
    /// Received by message; true stops both movers and leaves the animal where it is.
    /// </summary>
    void stopTweenState(bool tweenState)
    {
        isStopTween = tweenState;
    }
   
}
