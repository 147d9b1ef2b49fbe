using UnityEngine;

public class BackBorderCheck : MonoBehaviour {

	/// <summary>
	/// The rear twin of FrontBorderCheck.Is_Front: set while the back probe is in a "Border".
	/// </summary>
	public static bool Is_Back=false;

	void OnTriggerEnter(Collider Cold)
	{
		if(Cold.gameObject.tag=="Border")
		{
			Is_Back = true;
		}
	}
	void OnTriggerExit(Collider Cold)
	{
		if(Cold.gameObject.tag=="Border")
		{
			Is_Back = false;
		}
	}
}
