/*
 * Tests whether the pointer position hits a given object by raycasting from the main camera or a
 * passed camera. The static HitChecker overloads forward to the instance that Start stores in
 * mybutton, so some Mybutton must have started first.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour
{
	RaycastHit hit ; 
	Ray ray ; 
	public static Mybutton mybutton = null;
	// Use this for initialization
	void Start ()
	{
		//creating the object for Mybuttonn
		mybutton = new Mybutton();
	}
	
	
	public static bool HitChecker(GameObject button)
	{
		return mybutton.Basichit(button);
	}
	
	public static bool HitChecker(GameObject button,Camera hcamera)//GUI camera
	{
		return mybutton.Basichit(button,hcamera);
	}
	
	
	
	public bool Basichit(GameObject button)
	{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.gameObject==button)
				{
					return true;
				}
				else
				return false;
				
			}
			return false;
	}
	
	public bool Basichit(GameObject button,Camera camera)
	{
			ray = camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				// Only the nearest collider counts, and it must belong to button itself, not to a
				// child.
				if(hit.collider.gameObject==button)
				{
					return true;
				}
				else return false;
				
			}
			return false;
	}
}
