/*
 * Turns the player's contact with a Zebra, Hippo, Stag or Bear trigger into a scripted kill.
 * OnTriggerEnter freezes gameplay through StaticVariables flags, counts the kill and reports it
 * and a 50-point score by SendMessage. It then stops the prey and sets Jump, so Update carries the
 * player toward it through MoveTowardsTarget. Timed Invoke calls run the rest in order: blood
 * spray and the tag's death animation at 0.4 s, the growing blood pool at 0.8 s, and resumeGame at
 * 2.2 s, which clears the flags and the collided guard so the next kill can start.
 */
using UnityEngine;
using System.Collections;

public class AnimalHit : MonoBehaviour
{
    public Camera VideoCam;
    public Camera MainCam;
    public GameObject redBlood;
    public GameObject TargetBlood;
    public GameObject Player;
    public GameObject scoreTime;
    public GameObject controls;
    public AudioClip attackSequence;

    MusicSoundState MSState;

    GameObject ani;
    /// <summary>
    /// Stops a second kill from starting while one is in progress; it is set on the first contact
    /// and cleared only by resumeGame, so touches during the 2.2 s sequence are ignored.
    /// </summary>
    bool collided;
    GameObject bloodSpat;
    /// <summary>
    /// Kills made through this component; it is never reset here, so it counts up over the scene
    /// and is sent to MainCam after each increment.
    /// </summary>
    int killCount;
    /// <summary>
    /// While true, Update moves the player toward ani every frame; MoveTowardsTarget clears it on
    /// arrival.
    /// </summary>
    bool Jump;
  
    /// <summary>
    /// Cast to int for the animator parameter LeopardControls, so member order sets the values
    /// (idle 0 through eat2 7), and reordering changes what the animator receives.
    /// </summary>
    public  enum LeopardControls
    {
        idle,
        walk,
        creep,
        run,
        jump,
        attack,
        eat, // eating a kill
        eat2
    }
    public Animator leopardAnimator;
    public LeopardControls animControls;
	// Use this for initialization
	void Start ()
    {
     
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Jump)
        {
            MoveTowardsTarget();
        }
	}

    void OnTriggerEnter(Collider animal)
    {
        if (animal.gameObject.tag == "Zebra" ||
            animal.gameObject.tag == "Hippo" ||
            animal.gameObject.tag == "Stag"  ||
            animal.gameObject.tag == "Bear")
        {
            if (!collided)
            {
                Jump = true;
                MSState = GameObject.Find("MusicObject").GetComponent<MusicSoundState>();
                audio.PlayOneShot(attackSequence);
                 StaticVariables.isStandAnimRunning = true;
                 StaticVariables.isHorseAnimatingJumporRearUp = true;
                 StaticVariables.game_Pause = true;
                ani = animal.gameObject;
                killCount += 1;
                print("killed " + killCount);
                MainCam.SendMessage("setKilledValue", killCount);
          

                scoreTime.SendMessage("setScore", 50);
                bloodSpat = ani.transform.FindChild("khoon").gameObject;
                Player.transform.LookAt(ani.transform);

                collided = true;

                ani.SendMessage("animalCollided", collided);

                // With the prey's capsule collider disabled, that collider cannot raise this
                // trigger again once the sequence ends.
                CapsuleCollider animalCollider = animal.gameObject.GetComponent<CapsuleCollider>();
                animalCollider.enabled = false;
                // leopard animation code begin
                animControls = LeopardControls.attack;
                leopardAnimator.SetInteger("LeopardControls", (int)animControls);
                // Halts the prey two ways: stopTweenState freezes its script-driven path motion,
                // and iTween.Stop ends any tweens running on it.
                animal.gameObject.SendMessage("stopTweenState", true);
                iTween.Stop(animal.gameObject);
                
                // Every delayed step reads ani, which stays this prey until the next kill replaces
                // it.
                Invoke("bloodSplash", 0.4f);
                if (animal.gameObject.tag == "Zebra")
                {
                    Invoke("animalDeadZebraAnimation", 0.4f);
                }
                else if (animal.gameObject.tag == "Hippo")
                {
                    Invoke("animalDeadHippoAnimation", 0.4f);
                }
                else if (animal.gameObject.tag == "Stag")
                {
                    Invoke("animalDeadStagAnimation", 0.4f);
                }
                else if (animal.gameObject.tag == "Bear")
                {
                    Invoke("animalDeadBearAnimation", 0.4f);
                }

                Invoke("bloodFall", 0.8f);
             
                Invoke("resumeGame", 2.2f);
            }
          
        }
    }

    /// <summary>
    /// Each death handler turns the player back to face the prey, plays that species' clip on the
    /// prey's legacy Animation and sets isStandAnimRunning again; Zebra and Hippo share the clip
    /// name death.
    /// </summary>
    void animalDeadBearAnimation()
    {
        Player.transform.LookAt(ani.transform);
        ani.gameObject.animation.Play("Dead_Bear");
        StaticVariables.isStandAnimRunning = true;
    }
    void animalDeadZebraAnimation()
    {
        Player.transform.LookAt(ani.transform);
        ani.gameObject.animation.Play("death");
        StaticVariables.isStandAnimRunning = true;
    }
    void animalDeadStagAnimation()
    {
        Player.transform.LookAt(ani.transform);
        ani.gameObject.animation.Play("Dead Stag");
        StaticVariables.isStandAnimRunning = true;
    }
    void animalDeadHippoAnimation()
    {
        Player.transform.LookAt(ani.transform);
        ani.gameObject.animation.Play("death");
        StaticVariables.isStandAnimRunning = true;

    }

  

    void slowMo()
    {
        Time.timeScale = 0.2f;
    }
    void playerChangeAnimation()
    {
        Player.animation.Play("idle");
    }
    void playerChaneAni()
    {
        MSState.howlClickSound();
        Player.animation.Play("roar");
    }

    /// <summary>
    /// Undoes every pause flag set on contact, re-enables controls, restores normal time and
    /// reopens the collided guard.
    /// </summary>
    void resumeGame()
    {
        StaticVariables.isStandAnimRunning = false;
        StaticVariables.isHorseAnimatingJumporRearUp = false;
        StaticVariables.game_Pause = false;
        controls.SetActive(true);
        collided = false;
        Time.timeScale = 1.0f;
    }

    void bloodFall()
    {
        bloodSpat.SetActive(true);
        // The khoon child is switched on and grown to 0.22 on each axis over 6 seconds with
        // exponential ease in and out.
        Vector3 bloodSize = new Vector3(0.22f, 0.22f, 0.22f);
        float timer = 6;
        Hashtable size = new Hashtable();
        size.Add("scale", bloodSize);
        size.Add("time", timer);
        size.Add("easeType", "easeInOutExpo");
        iTween.ScaleTo(bloodSpat, size);

        // Sends the current animControls value again, which is still attack unless something else
        // has changed it.
        leopardAnimator.SetInteger("LeopardControls", (int)animControls);
    }
    void bloodSplash()
    {
        // The spray appears at TargetBlood's position with the prey's rotation and is destroyed
        // one second later.
        GameObject blood =(GameObject) Instantiate(redBlood, TargetBlood.transform.position, ani.transform.rotation);
        Destroy(blood, 1.0f);
    }
    void MoveTowardsTarget()
    {
        if (!Jump)
            return;
        // distance runs from the player's centre to the point on its own collider bounds nearest
        // the prey, about its half-size in that direction. The move stops when the centres are
        // within that plus 3.1; with a bound 1 unit out, the player halts within 4.1 units.
        Vector3 closest = Player.collider.ClosestPointOnBounds(ani.transform.position);
        float distance = Vector3.Distance(Player.transform.position, closest);
        float stopFactor = 3.1f;
        if (Vector3.Distance(Player.transform.position, ani.transform.position) <= distance + stopFactor)
        {
            Jump = false;
            return;
        }

        // Moves 18 world units per second straight at the prey; the 0.1 check keeps Normalize from
        // working on a near-zero vector.
        float step = 18;
        Vector3 tarPos = ani.transform.position;
        Vector3 thisPos = Player.transform.position;
        if (Vector3.Distance(thisPos, tarPos) > 0.1f)
        {
            Vector3 direction = tarPos - thisPos;
            direction.Normalize();
            Player.transform.Translate(direction.x * step * Time.deltaTime, direction.y * step * Time.deltaTime, direction.z * step * Time.deltaTime, Space.World);
        }
    }
   
}
