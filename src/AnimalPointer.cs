/*
 * Draws an arrow texture each GUI pass to mark where this component's own object is relative to
 * the view of cam. It draws nothing while camObject is inactive, while animalCollided has last
 * been sent true, or while the shared StaticVariables.isPointers flag is off. Start turns that
 * flag on. If the object projects in front of the camera and inside the screen, a 30-pixel arrow
 * sits 50 pixels above it. Otherwise the arrow is pinned to a border at 90% of half the screen
 * size, in the object's direction from the centre.
 */
using UnityEngine;

public class AnimalPointer : MonoBehaviour
{

	public Texture targetArrow;
	public Camera cam; // main Camera
	public GameObject camObject; // first person camera
	private Vector2 pivot;
	private Vector3 screenPos;
	
	public float angle;
	private bool collisionCheck = false;
	Rect rect2;
	Rect rect;

	// Use this for initialization
	void Start ()
	{
		StaticVariables.isPointers = true;
	}
	
	//display the arrow on the screen
	void OnGUI()
	{
		if(!camObject.activeSelf) {
			return;
		}

		if(collisionCheck) {
			return;
		}
		if(!StaticVariables.isPointers) {
			return;
		}
		
		
		if (gameObject != null) {
			
			screenPos = cam.WorldToScreenPoint (gameObject.transform.position);
			//check if the target is within camera's view
			if (screenPos.z > 0 && screenPos.x > 0 && screenPos.x < Screen.width && screenPos.y > 0 && screenPos.y < Screen.height) {
				// GUI rects measure y downward while WorldToScreenPoint measures it upward, so y
				// is flipped before the 50-pixel lift.
				rect = new Rect(screenPos.x , (Screen.height - screenPos.y) - 50, 30, 30);
				pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
				GUI.DrawTexture (rect, targetArrow);
			}
			//otherwise
			else {
				// A point behind the camera projects mirrored, so its coordinates are negated
				// before the direction is taken.
				if(screenPos.z < 0) {
					screenPos *= -1;
				}
				Vector3 screenMiddle = new Vector3(Screen.width, Screen.height, 0) / 2.0f;
				screenPos -= screenMiddle;
				// The angle is taken from the screen centre and turned by 90 degrees, so cos
				// follows the vertical offset and sin the horizontal one.
				float angle = Mathf.Atan2(screenPos.y, screenPos.x);
				angle -= 90 * Mathf.Deg2Rad;
				float cos = Mathf.Cos(angle);
				float sin = Mathf.Sin(angle);
				screenPos = screenMiddle + new Vector3(sin * 150f, cos * 150f, 0);
				float m = cos / sin;
				Vector3 screenBounds = screenMiddle * 0.9f;
				// The border point is first placed on the top or bottom edge using the slope m. If
				// its x then passes a side bound, it is moved onto that side edge instead.
				if(cos > 0)
					screenPos = new Vector3(screenBounds.y/m, screenBounds.y, 0);
				else
					screenPos = new Vector3(-screenBounds.y/m, -screenBounds.y, 0);
				if(screenPos.x > screenBounds.x) {
					screenPos = new Vector3(screenBounds.x, screenBounds.x * m, 0);
				} else if(screenPos.x < -screenBounds.x) {
					screenPos = new Vector3(-screenBounds.x, -screenBounds.x * m, 0);
				}
				// The border maths ran with the centre as origin, so the point is shifted back to
				// screen pixels.
				screenPos += screenMiddle;
				 rect2= new Rect(screenPos.x , Screen.height - screenPos.y, 30, 30);
				pivot = new Vector2(rect2.xMin + rect2.width * 0.5f, rect2.yMin + rect2.height * 0.5f);
				GUI.DrawTexture(rect2, targetArrow);
			}
		}
		
	}

	void animalCollided(bool collided) {
		collisionCheck = collided;
	}
}
