/*
 * Switches between two cameras when the pointer is released twice within 0.35 seconds with a zero
 * drag angle, and tracks the drag direction as an angle while held.
 */
using UnityEngine;

public class SetRotateCam : MonoBehaviour {
	public GameObject MainCam, RotCam;
	private float Doubletaptimer, angle; 
	private bool onhold, DoubbleTap,isRotateCam;
	Vector3 initpos;
	Vector2 init_touchpos;

	void Start() {
		RotCam.gameObject.SetActive (false);
	}

	void Update() {
		if (Input.GetMouseButtonUp(0)) {
			// A still pointer gives Atan2(0,0) = 0, so angle stays 0; a drag leaves it nonzero
			// unless it points straight right.
			if (angle==0&&Time.time < Doubletaptimer + 0.35f) {
				DoubbleTap = true;
				if(!isRotateCam){
					isRotateCam = true;
					MainCam.gameObject.SetActive (false);
					RotCam.gameObject.SetActive (true);
				} else if(isRotateCam){
					isRotateCam = false;
					MainCam.gameObject.SetActive (true);
					RotCam.gameObject.SetActive (false);
				}
				Debug.Log ("Double Tap...");
			} else {
				DoubbleTap = false;
				Debug.Log("Sinle Tap...");
			}
			Doubletaptimer = Time.time;
			onhold=false;
		}

		// After a double tap, presses don't start a hold until a later single release clears the
		// flag.
		if(Input.GetMouseButtonDown(0)&&!DoubbleTap){
			onhold=true;
			initpos = Input.mousePosition;
		}

		if(onhold){			
			Vector3 a = Input.mousePosition - initpos;
			angle = Mathf.Atan2(a.y,a.x)  ;
			angle *= Mathf.Rad2Deg;
			// Maps Atan2's -180..180 range to 0..360, e.g. -90 becomes 270.
			if (angle < 0f) {
				angle = 360+angle;
				
			}

		}

	}

}
