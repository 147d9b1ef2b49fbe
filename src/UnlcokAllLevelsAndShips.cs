using UnityEngine;
using UnityEngine.UI;

public class UnlcokAllLevelsAndShips : MonoBehaviour {

	public static UnlcokAllLevelsAndShips Instance=null;
	public Text Tittle;

	void Awake ()
	{
		Instance =this;
		// Instance is set before hiding, so callers can still reach the popup while it is
		// inactive.
		HideUnlockPopup ();
	}

	void Start () {
	
	}

	static int nextOffer = 0;

	public void ShowUnlockPopup(string Msg="Unlock All Levels")
	{
		// The Msg argument is always overwritten; static nextOffer alternates the offer on each open,
		// shared across instances.
		if (nextOffer == 0) {
			Msg="Unlock All Levels";
			nextOffer++;
				} else 
		{
			Msg="Unlock All Ships";
			nextOffer = 0;
				}
		gameObject.SetActive (true);
		Tittle.text = Msg;
	}

	public void HideUnlockPopup()
	{
		gameObject.SetActive (false);
	}

	public void UnlockProduct()
	{
		if(Tittle.text.Contains("Levels"))
		{			
						}else if(Tittle.text.Contains("Ships"))
		{
			
		}
	}

}
