using UnityEngine;

public class AnimalRunning : MonoBehaviour {
	public iTweenPath path;
    public float percentage = 0;
    public Transform AnimalAnim;
	
	public float speed =0.003f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        //this checks the animal tag, if stag plays the running stag animation else plays run animation
        if (AnimalAnim.tag == "Stag")
        {
            if (!AnimalAnim.animation.IsPlaying("Running Stag"))
            {
                AnimalAnim.animation.Play("Running Stag");
            }

        }
        else
        {
            if (!AnimalAnim.animation.IsPlaying("run"))
            {
                AnimalAnim.animation.Play("run");
            }
        }
		
		// Speed is added once per frame, so laps run faster at higher frame rates; at 0.003 a lap
		// takes about 334 frames.
		percentage = percentage + speed;
		
		iTween.PutOnPath(gameObject, iTweenPath.GetPath(path.name), percentage);
		// Faces a point 5% further along the path so the animal looks where it is heading.
		transform.LookAt(iTween.PointOnPath(iTweenPath.GetPath(path.name), percentage+0.05f));
		
		// Wraps back to the start of the path so the run loops.
		if(percentage >= 1)
		{
			percentage = 0;
		}
	}
}
