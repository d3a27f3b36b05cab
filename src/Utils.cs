/*
 * Scales positions and sizes laid out for an 800 by 480 reference screen to the current screen
 * size.
 */
using UnityEngine;

public class Utils
{
	public Utils()
	{
	}
	
	public static float getX(float valX)
	{
		// The percent step cancels out, so the result is valX/800 of the width; for example,
		// getX(400) on a 1600-wide screen gives 800.
		float per = (valX / 800) * 100;
		return (per / 100) * Screen.width;
	}
	
	public static float getY(float valY)
	{
		float per = (valY / 480) * 100;
		return (per / 100) * Screen.height;
	}
	
	
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape );
	}
	
	
	/// <summary>
	/// Gives the same result as getX; percY likewise matches getY.
	/// </summary>
	public static float percX(float valX)
	{
		float per = (valX / 800) * 100;
		return (per / 100) * Screen.width;
	}
	
	public static float percY(float valY)
	{
		float per = (valY / 480) * 100;
		return (per / 100) * Screen.height;
	}
	
}
