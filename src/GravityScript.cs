/*
 * Each frame, casts a ray downward against layer 8 only, starting range units above the object. A
 * Terrain hit snaps the object to the ground height. If nothing is hit, the object sinks at speed
 * units per second.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour {
	
	public float range = 10f;
	float speed = 15.0f;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void Update () {
		RaycastHit hit;
		int layerMask = 1 << 8;
	 	
		Vector3 pos = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);
		
		if(Physics.Raycast(pos, transform.TransformDirection(Vector3.down), out hit, range, layerMask))
		{
			if(hit.transform.tag == "Terrain")
			{	
				// For example, with range 10 and the object at y 5, the ray starts at 15. A hit at
				// distance 8 gives ground 7, and since 8 < 9.5 the object also moves up one unit.
				float groundHeight = pos.y - hit.distance;
				transform.position = new Vector3(transform.position.x, groundHeight, transform.position.z);
				
				//this was added to fix the problem of animals sinkinag in the ground and not appearing
				if(hit.distance < range - 0.5)
				{
					transform.Translate(Vector3.up);
				}
			}
		}
		else
		{
			pos = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);
			// This longer ray reaches 0.5 below the object, so the object falls only if that
			// margin is also clear.
			if(!Physics.Raycast(pos, transform.TransformDirection(Vector3.down), out hit, range + 0.5f, layerMask))
			{
				transform.Translate(Vector3.down * speed * Time.deltaTime);
			}
		}
	}

}
