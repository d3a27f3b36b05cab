/*
 * Each frame, shows or hides all hurdle-tagged objects to follow the truck's state, and all
 * path-tagged objects to follow the Ambulance's state.
 */
using UnityEngine;

public class pathNavigation : MonoBehaviour
{
	public GameObject Ambulance;
	public GameObject truck;
	public GameObject[] paths;
	public GameObject[] hurdles;

	// Use this for initialization
	void Start ()
	{
		//for paths
		 paths = GameObject.FindGameObjectsWithTag("paths");

		// for hurdle
		hurdles = GameObject.FindGameObjectsWithTag("hurdle");
	}

	// Update is called once per frame
	void Update () {
	    // activeInHierarchy is also false when a parent is inactive, unlike the activeSelf check
	    // used for the Ambulance below.
	    if(!truck.activeInHierarchy)
		{
			foreach(GameObject hr in hurdles)
			{
				hr.SetActive(false);
			}
		}
		else
		{
			foreach(GameObject hr in hurdles)
			{
				hr.SetActive(true);
			}
		}
		if(Ambulance.activeSelf)
		{
			foreach(GameObject p in paths)
			{
				p.SetActive(true);
			}
		}
		else
		{
			foreach(GameObject p in paths)
			{
				p.SetActive(false);
			}
		}
	}
}
