/*
 * Turns this object one degree each frame about its local z axis.
 */
using UnityEngine;

public class StarRot : MonoBehaviour {

	/// <summary>
	/// Star_Rotation
	/// </summary>
	void Update () {
		transform.Rotate (Vector3.back *1);
	}
}
