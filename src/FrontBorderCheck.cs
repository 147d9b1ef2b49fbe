/*
 * Trigger sensor: entering a "Border"-tagged collider sets Is_Front and
 * ShipController.shallowWater true, and leaving it clears both.
 */
using UnityEngine;

public class FrontBorderCheck : MonoBehaviour {

	public static bool Is_Front=false;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider Cold)
	{
		if(Cold.gameObject.tag=="Border")
		{
			Is_Front = true;
			Debug.Log ("FrontENTER:: " +Cold.gameObject.tag);
			ShipController.shallowWater = true;
		}
	
	}
	void OnTriggerExit(Collider Cold)
	{
		if(Cold.gameObject.tag=="Border")
		{
			Is_Front = false;
			Debug.Log ("FrontEXIT:: " +Cold.gameObject.tag);
			ShipController.shallowWater = false;
		}
	}
}
