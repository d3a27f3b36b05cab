using UnityEngine;
//This class used for posisiotn and scalling for including diff resolution wise

public class MultiResGameObject : MonoBehaviour {

    /// <summary>
    /// The scene is laid out for 800x480. When the aspect ratio differs, the X position and X scale
    /// are stretched to match the screen.
    /// </summary>
    public bool MultiresPosition  = true;
	public bool MultiresScale = true;
	
	// Use this for initialization
	void Start () {
	
		float width = Screen.width;
		float height = Screen.height;
		
		//Scalling
		float xscale = transform.localScale.x;
		// Example: a 1280x720 screen gives 0.6 × 1.778 ≈ 1.067, so the X scale grows by about
		// 6.7%.
		float xScaleX = xscale*480f/800f*width/height;
		if(MultiresScale)transform.localScale = new Vector3(xScaleX,transform.localScale.y,transform.localScale.z);
	
	
		if(MultiresPosition)
		{
		float xPosition = transform.localPosition.x*480f/800f*width/height;
		transform.localPosition = new Vector3(xPosition,transform.localPosition.y,transform.localPosition.z);
		}
	}
}
