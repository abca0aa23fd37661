/*
 * Each GUI pass, projects goTarget through the main camera and draws a 50-pixel arrow there. The
 * arrow is rotated by angle about its centre and pulled onto screen edges when the target lies
 * outside them.
 */
using UnityEngine;

public class arrowTest : MonoBehaviour
{
	public Transform goTarget;
	public Texture targetArrow;
	private Vector2 pivot;
	private Vector3 screenPos;

	public float angle;
	
	void OnGUI()
	{
		if (goTarget.gameObject != null)
		{
			screenPos = Camera.main.WorldToScreenPoint(goTarget.position);
			
			// Only the first matching edge is handled. Left sets angle to 180 and right sets it to
			// 0; the top and bottom cases move y and keep the previous angle.
			if(screenPos.x < 0)
			{
				screenPos.x = 0;
				angle = 180;
			}
			else if(screenPos.x > Screen.width)
			{
				screenPos.x = Screen.width  - 50;
				angle = 0;
			}
			else if(screenPos.y < 0)
			{
				screenPos.y = 50;
			}
			else if(screenPos.y > Screen.height)
			{
				screenPos.y = Screen.height;
			}
			
			
			// Unless x is exactly half the screen width, y becomes Screen.height, so the flip
			// below places the rect at the top.
			if(screenPos.x < Screen.width/2f || screenPos.x > Screen.width/2f)
			{
				print("Y Less than 0" + screenPos.y);
				screenPos.y = Screen.height;
			}
			
			
			Rect rect = new Rect(screenPos.x , Screen.height - screenPos.y, 50, 50);			
			
			pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);

			// This rotates the GUI matrix, so the draw that follows is turned about the rect's
			// centre.
			GUIUtility.RotateAroundPivot(angle, pivot);
			
			GUI.DrawTexture(rect, targetArrow);
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
