/*
 * On Start, forces landscape and stretches the object's X scale and X position by 0.6 ×
 * width/height; on a 1280x720 screen that factor is about 1.07.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
	public float x=0.0f;
	public float y=0.0f;
	SpriteRenderer render;

	// Use this for initialization
	void Start ()
	{
		Screen.orientation = ScreenOrientation.Landscape;
		render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().renderer;
		
		float width = Screen.width;
		float height = Screen.height;
	
		//Scalling
		float xscale = transform.localScale.x;
		float xScaleX = xscale*480f/800f*width/height;
		// X × 0.6 × width/height; at 800x480 this leaves the scale as it is.
		transform.localScale = new Vector3(xScaleX,transform.localScale.y,transform.localScale.z);
		
		
		//Position
		float xPosition = transform.localPosition.x*480f/800f*width/height;
		transform.localPosition = new Vector3(xPosition,transform.localPosition.y,transform.localPosition.z);
	}
	
	/// <summary>
	/// Applies the same factor to the X position only; each call multiplies again, so two calls on
	/// one object compound the shift.
	/// </summary>
	public static void MultiScaleX(GameObject obj){
		float xPosition =  obj.transform.localPosition.x*480f/800f*Screen.width/Screen.height;
		obj.transform.localPosition = new Vector3(xPosition,obj.transform.localPosition.y,obj.transform.localPosition.z);
	}
}
