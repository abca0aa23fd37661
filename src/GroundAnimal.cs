using UnityEngine;

public class GroundAnimal : MonoBehaviour {
	public CharacterController controller;

	// Use this for initialization
	void Start () {
		controller = this.gameObject.GetComponent<CharacterController> ();
	
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps only the heading, so the animal never tilts on slopes.
		this.transform.rotation = Quaternion.Euler (0, this.transform.rotation.eulerAngles.y, 0);
	}
}
