/*
 * Makes a sprite act as a button. It shows texture2 while a press lands inside its screen
 * rectangle and goes back to texture1 on release. A release inside the rectangle raises
 * TouchDown_Click_Event. All input is ignored while MainMenuSceneScript.disableButtons is set.
 */
using UnityEngine;
using System;

public class Button : MonoBehaviour {
	public Sprite texture1;
	public Sprite  texture2;
	public Camera GuiCamera;
	private SpriteRenderer render;
	iTween.EaseType easeType;
	public event Action TouchDown_Click_Event;
	void Start()
	{
		Screen.orientation = ScreenOrientation.Landscape;
		render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().renderer;
		
	}
	void Update()
	{
		if(!MainMenuSceneScript.disableButtons)
		{
			// Input.mousePosition counts y from the bottom, so it is flipped here to match the
			// top-left origin used by createRect.
			Vector2 mPos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (Input.GetMouseButtonDown(0))
			{	
				if(createRect().Contains(mPos))
				{
					render.sprite = texture2;
					
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				// Any release restores the normal sprite, but the click fires only when the
				// release point is inside the rectangle. The press position is not checked.
				render.sprite = texture1;
				if (createRect().Contains(mPos))
				{
					if(TouchDown_Click_Event != null)
						TouchDown_Click_Event();
				}
			}
		}

	}

	
	private Rect createRect()
	{
		// The rectangle is centred on the sprite's projected screen point, with the y axis flipped
		// the same way as the mouse point. Its width and height are the sprite rect's size passed
		// through Utils.getX and Utils.getY.
		Rect mRect = new Rect(GuiCamera.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width)/2, Screen.height - GuiCamera.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height)/2,
		                      Utils.getX(render.sprite.rect.width), Utils.getY(render.sprite.rect.height));
		return mRect;
	}
}
