/*
 * Forces landscape orientation and stretches the "bg1" GUITexture across the whole screen.
 */
using UnityEngine;


public class CarSelectionSceneMultiresolution : MonoBehaviour 
{
	GUITexture texture1;
	
	GUITexture texture2;
	
	void Start () 
	{
		Screen.orientation = ScreenOrientation.Landscape; 
		
		texture1 = GameObject.FindGameObjectWithTag("bg1").guiTexture;
		
		// The inset is centred on the texture's position, for example 1280x720 gives (-640, -360,
		// 1280, 720).
		Rect rect1 = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
		
		texture1.pixelInset = rect1; 
	}
	
	
	void Update()
	{
	}
	
}
