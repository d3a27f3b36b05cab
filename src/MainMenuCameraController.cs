/*
 * Turns the camera to local Y angles 45, 90, 145 and 190 after waits of 1, 2, 3 and 4 seconds,
 * each coroutine starting the next by name, so the 10-second cycle repeats.
 */
using UnityEngine;
using System.Collections;

public class MainMenuCameraController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	StartCoroutine("FirstAngle");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	IEnumerator FirstAngle()
	{
		yield return new WaitForSeconds(1.0f);
	transform.localRotation=Quaternion.Euler(new Vector3(0,45,0));
	StartCoroutine("SecondAngle");
		
	}
	IEnumerator SecondAngle()
	{
		yield return new WaitForSeconds(2.0f);
	transform.localRotation=Quaternion.Euler(new Vector3(0,90,0));
	StartCoroutine("ThirdAngle");
	}
	
	
	IEnumerator ThirdAngle()
	{
	yield return new WaitForSeconds(3.0f);
	transform.localRotation=Quaternion.Euler(new Vector3(0,145,0));
	StartCoroutine("FourthAngle");
	
	}
	
	
	
	IEnumerator FourthAngle()
	{
	yield return new WaitForSeconds(4.0f);
	transform.localRotation=Quaternion.Euler(new Vector3(0,190,0));
	// Starting FirstAngle again closes the loop; nothing in this class stops it.
	StartCoroutine("FirstAngle");
	
	
	}
}
