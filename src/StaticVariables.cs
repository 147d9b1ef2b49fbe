/*
 * Static settings and state shared by every scene without an instance. Values persist until the
 * application restarts, unless code assigns them. ShipResponse sets sv_levelFailed and reads
 * skipHelp.
 */
using UnityEngine;

public  class StaticVariables {

	#region Settings Variables
	public static bool sv_isMobile;
	public static bool sv_forwardMove;
	/// <summary>
	/// ShipResponse sets this to true when the ship touches an AI ship before the level is
	/// complete.
	/// </summary>
	public static bool sv_levelFailed = false;
	public static bool sv_levelComplete = false;
	public static bool sv_rightIndicator = false;
	public static bool sv_soundOff;
	public static bool sv_tutorialDone = false;

	public static string sv_themeSelected;
	public static string sv_LoadScene;

	public static bool sv_goToLvl = false;
	public static bool sv_goToMenu = false;
	public static bool sv_goToStore = false;
	public static bool sv_rateNO = false;
	/// <summary>
	/// When true, ShipResponse.Move_ship returns before showing the accelerator help.
	/// </summary>
	public static bool skipHelp = false;
	public static string sv_truckSelected;

	public static int sv_levelNumber = 0;
	public static int sv_truckNumber = 0;
	public static int sv_containerType = 0;
	public static int sv_lvlViewed = 0;
	public static int sv_truckViewed = 0;
	#endregion
	public static int my_levelSelected;
	public static int my_shipSelected = 0;
	
	public static string prefs_Lvls = "a"; 
	public static string prefs_Ships = "b"; 
	public static string prefs_TutDone = "Wow"; 
	public static string DailyBonusData = "ShipDailyBonus";
	public static string DailyBonusIndex = "DailyBonusIndex";
    public static string FB_Like = "Fblike";
    public static string Subscribe = "Subscribe";
    public static string Follow = "Follow";
	public static string DownloadGame="DownloadGame";
}
