/*
 * Tracks a fifteen-step daily coin reward in PlayerPrefs, with a saved timestamp string for the
 * last claim and an integer DayKey for the next reward index. CheckDailyCoins works out the amount
 * without saving. AddDailyCoins returns the same amount, advances DayKey and restarts the timer.
 * With no saved time, the first entry is paid and DayKey becomes 1. After at least one full day,
 * the entry at DayKey is paid. Once DayKey reaches the table length, nothing is paid.
 */
using UnityEngine;
using System;


public class DailyBonusTimer : MonoBehaviour {


	private static	DateTime lasttime;
	private TimeSpan currentdiff;
	static string lastTimeKey="DailyCoins";
	static int[] daycoins = { 1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000};
	static string levelkey="RLevelCoin";
	// Use this for initialization
	void Start () { 

	}
	void Testprint()
	{
		print ("Check:"+CheckDailyCoins());
	}
	public static void StartTimer ()
	{
			lasttime = DateTime.Now;
			PlayerPrefs.SetString (lastTimeKey, lasttime.ToString());

	
	}
	
	public static TimeSpan GetFromLastTimer()
	{
		string lasttimeInString = "n";
		TimeSpan fromlasttimertospan=new TimeSpan();
	
			Debug.Log("--Has keyy "+PlayerPrefs.HasKey(lastTimeKey));
			if(PlayerPrefs.HasKey(lastTimeKey)){
				lasttimeInString = PlayerPrefs.GetString(lastTimeKey);
				// ToString and Parse both use the current culture.
				DateTime newtime = DateTime.Parse(lasttimeInString);
				fromlasttimertospan =  DateTime.Now - newtime;
			}
			else
			{
				print ("Not saved time..");
			}
		return fromlasttimertospan;
	}
	public static int CheckDailyCoins()
	{
		int takecoins = 0;
		TimeSpan sinceLast = GetFromLastTimer();
		if (PlayerPrefs.GetInt("DayKey", 0) >= daycoins.Length)
 {
		
		return takecoins;
		}
		// A zero span means no saved time. A saved time less than a day old pays 0.
		if(sinceLast == TimeSpan.Zero)
		{
			takecoins = daycoins[0];

		}
		if(sinceLast.Days>=1){
				int day = PlayerPrefs.GetInt("DayKey", 0);
				takecoins = daycoins[day];

		}
		return takecoins; 
	}
	public static int AddDailyCoins()
	{
		int takecoins = 0;
		TimeSpan sinceLast = GetFromLastTimer();
		if (PlayerPrefs.GetInt("DayKey", 0) >= daycoins.Length)
		{
				
				return takecoins;
		}
		if(sinceLast == TimeSpan.Zero)
		{
			PlayerPrefs.SetInt("DayKey", 0);
			takecoins = daycoins[0];
			PlayerPrefs.SetInt("DayKey",1);
			StartTimer();
		}
		// sinceLast is still the zero value after the first branch, so both branches never pay
		// together.
		if(sinceLast.Days>=1)
		{
			int day = PlayerPrefs.GetInt("DayKey", 0);
			takecoins = daycoins[day];
			PlayerPrefs.SetInt("DayKey", day+1);
			StartTimer();

		}
		return takecoins;
	}
	public static int GetCurrentDay()
	{
		return PlayerPrefs.GetInt("DayKey");
	}


}
