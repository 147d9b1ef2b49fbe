/*
 * Runs a daily bonus panel. Awake records each gift box's scale and position and picks its sprite
 * from the saved day data and the timer's current day. Start labels the boxes and caches the
 * current day. Claiming adds coins from DailyBonusTimer and refreshes the menu's coin count. It
 * then shrinks the boxes, amount and button, reveals the reward text, and shrinks the panel, whose
 * completion calls CloseDailyBonus to hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyBonus : MonoBehaviour {

	public GameObject[] GiftBox;
    public Sprite Lock;
		public Sprite Unlcok;
		int [] days;
		Vector3 [] GiftBoxPosi;
		Vector3 [] GiftBoxScale;
		Vector3 TextScaleVal = new Vector3(1,1,1);
		public Text RewardMoneyText;
		public GameObject BonusDiplayAmount;
		public GameObject ClaimButton;
		public  static int BonusIndex;
		public static int  CurrentDay;
		GameObject GameObj;
	void Start () {
		for (int i = 0; i <GiftBox.Length ; i++) {
				if(GiftBox[i].GetComponentInChildren<Text>())
					GiftBox[i].GetComponentInChildren<Text>().text = "Day"+(i+1);
		}
		CurrentDay = DailyBonusTimer.GetCurrentDay();
			
		
	}

	
	 public static DailyBonus Instance=null;
	void Awake()
	{
		Instance = this;
		GiftBoxScale = new Vector3[GiftBox.Length];
		GiftBoxPosi  = new Vector3[GiftBox.Length];
		days = PlayerPrefsX.GetIntArray(StaticVariables.DailyBonusData);
		// Indices follow the saved array, so it must hold no more entries than GiftBox.
		for (int i = 0; i < days.Length; i++) {
			GiftBoxScale[i] = GiftBox[i].transform.localScale;
			GiftBoxPosi[i] = GiftBox[i].transform.localPosition;
			// A nonzero entry is unlocked only up to the current day, and a zero entry always
			// shows unlocked. With current day 2, box 3 with nonzero data gets Lock.
			if(days[i]!=0)
			{
				if(i<=DailyBonusTimer.GetCurrentDay())
				GiftBox[i].GetComponent<Image>().sprite  = Unlcok;
				else  GiftBox[i].GetComponent<Image>().sprite  = Lock;

			}
			else{
				GiftBox[i].GetComponent<Image>().sprite  = Unlcok;
			}

		}
	}
	public void ClaimTheBonus()
	{
		StoreManager.AddCash(DailyBonusTimer.AddDailyCoins());
		MenuManager.Instance.adddcoins();
		ShowClaimed();
	}
	void ShowClaimed()
	{
		for (int i = 0 ; i < GiftBox.Length; i++) {
			iTween.ScaleTo(GiftBox[i],iTween.Hash("x",0,"y",0,"time",0.3));
		}
		iTween.ScaleTo(BonusDiplayAmount,iTween.Hash("x",0,"y",0,"time",0.3,"delay",0.2));
		iTween.ScaleTo(ClaimButton,iTween.Hash("x",0,"y",0,"time",0.3,"delay",0.2));
			iTween.ScaleTo(RewardMoneyText.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.5));
			RewardMoneyText.text = "You won 1000 coins";
		// The panel starts shrinking after 2 seconds, by which time the reward text has grown.
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",2,"onComplete","CloseDailyBonus","onCompleteTarget",this.gameObject));
	}
	public void CloseDailyBonus()
	{
		CancelInvoke("CloseDailyBonus");
		if(GameObj!= null)iTween.Stop(GameObj);
		this.gameObject.SetActive(false);
	}

}
