/*
 * Snaps the shared gear slider back to 2 whenever the pointer is released on this control.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ResetValue : MonoBehaviour, IPointerUpHandler
{

	public void OnPointerUp(PointerEventData eventdata)
	{
		Debug.Log("OnpointerUp" + GearSystem.Instance.gearSlider.value);
		print("Slider Up Controls ading here");
		GearSystem.Instance.gearSlider.value = 2f;
	}
}
