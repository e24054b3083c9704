/*
 * Holds the game's state as static fields with built-in defaults and copies a fixed set of them to
 * and from the PreviewLabs PlayerPrefs store aliased above. Load reads each key and passes the
 * field's current value as the fallback, so on a first run, or for a missing key, the default
 * declared here stays. Save writes the same keys and then flushes. Arrays are stored one key per
 * element, named tag plus index, so an array's length decides how many keys are read or written.
 * Fields that Save never writes, such as EnvID, headShots or UnlockedGrenadeWeapon, are kept only
 * in memory.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class DataCentre : MonoBehaviour
{


    /// <summary>
    /// Index of the level to play; LevelSelectionController stores the number it is given, while
    /// MainMenuController stores its argument minus one.
    /// </summary>
    public static int CurrentLevel = 0;
    public static int SelectedWeaponMenu = 0;
    public static int headShots = 0;
    public static int OneTimeTotalCoins = 1;
    public static int OneTimePopupCoins = 1;
    public static int MAX_LIVES = 5;
    public static bool noAds = false;
    /// <summary>
    /// The 500 starting balance lasts only until Load finds a saved "Coins" key.
    /// </summary>
    public static int Coins = 500;
    public static int totalGrenades = 0;
    /// <summary>
    /// One flag per level of the first environment, with only level 0 open at the start; the next
    /// two arrays follow the same layout for environments two and three.
    /// </summary>
    public static bool[] UnlockLevelsEnvironment1 = new bool[24] 			    {		 true,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false   };
    public static bool[] UnlockLevelsEnvironment2 = new bool[24] 			    {		 true,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false   };
    public static bool[] UnlockLevelsEnvironment3 = new bool[24] 			    {		 true,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false   };
    /// <summary>
    /// Indexed like the unlock arrays; for example, index 3 pays 250 here and 70 in
    /// LevelCompleteBonus.
    /// </summary>
    public static int[] LevelCompleteCash = new int[24] 			            {    100 ,120 ,120 ,250 ,150 ,200 ,220 ,300 ,200 ,250 ,500 ,250 ,300 ,400 ,400 ,650 ,500 ,850 ,1000,1200,1400,1500,1500,2000  };
    public static int[] LevelCompleteBonus = new int[24] 			            {    30 , 40 , 50 , 70 , 60 , 70 , 70 , 80 , 70 , 80 , 100, 80 , 90 , 100, 100, 110, 110, 120, 130, 140, 150, 150, 160, 200   };
    /// <summary>
    /// One flag per environment, matching the three UnlockLevelsEnvironment arrays; only the first
    /// starts open.
    /// </summary>
    public static bool[] UnlockEnvironment = new bool[3]	                    {    	true  ,false   ,false		};
    /// <summary>
    /// Ten entries, paired by index with totalLevelsZomies, so any index used with either array
    /// must stay within 0 to 9.
    /// </summary>
    public static int[] totalGameTime = new int[]                      	        {    60,    80,     100 ,  120,    130,   150,   160,    180,     200 ,  220	   };
    public static int[] totalLevelsZomies = new int[]						 	{    2,    5,      7,     15,    22,    26,    33,    39,      40,    45    	 };
    public static int EnvID;


    //Player Settings
    public static float MUSIC = 1;
    public static float SOUND = 1;
    public static bool AUTOFIRING = true;
    public static bool CutSceneShown = false;
    public static bool FirstTimeReward = true;
    /// <summary>
    /// Saved and loaded as a plain string; nothing here parses or changes it.
    /// </summary>
    public static string LastDateAd1 = string.Empty;


    /// <summary>
    /// Per-slot integer flags, aligned by index with PrimaryWeaponPrice; slot 2, for example, costs
    /// 25000.
    /// </summary>
    public static int[] UnlockPrimaryWeapon = new int[] {0,0,0,0};
	/// <summary>
	/// Secondary slot 0 starts at 1 and costs 0 in SecondaryWeaponPrice, while slot 1 starts at 0
	/// and costs 30000.
	/// </summary>
	public static int[] UnlockedSecondaryWeapon = new int[] {1,0};
    public static int[] UnlockedGrenadeWeapon = new int[] {0,0};
	
	public static int[] PrimaryWeaponPrice = new int[] {2000 , 10000 , 25000 , 50000};
	public static int[] SecondaryWeaponPrice = new int[] {0 , 30000};
	public static int[] GrenadeWeaponPrice = new int[] {5000 , 10000};
    /// <summary>
    /// Nineteen rewards rising by 100 from 200; index 5 gives 700.
    /// </summary>
    public static int[] DailyRewardArray = new int[] { 200, 300,400,500,600,700,800,900,1000,1100,1200,1300,1400,1500,1600,1700,1800,1900,2000 };

    public static int PrimarySelectionState = 0;
    public static int SecondarySelectionState = 0;
    public static int GrenadeSelectionState = 0;

    public static int[] PrimaryEquiped = new int[] { 0,0,0,0 };
    public static int[] SecondaryEquiped = new int[] { 1,0 };

    public static bool isSMGPurchased =false;

    /// <summary>
    /// Counters carried by Save and Load under keys that match their names; nothing in this class
    /// changes them.
    /// </summary>
    public static int AdsIncrement2000 = 0;
    public static int AdsIncrement5000 = 0;
    public static int AdsIncrement15000 = 0;
    public static int AdsIncrement50000 = 0;

    /// <summary>
    /// The keys written here must match those in Load exactly, or Load falls back to the in-memory
    /// value. Flush comes last so that every Set call above is persisted together.
    /// </summary>
    public static void Save()
    {
       
            PlayerPrefs.SetInt("Coins", Coins);
            PlayerPrefs.SetBool("noAds", noAds);
            PlayerPrefs.SetBool("isSMGPurchased", isSMGPurchased);
            PlayerPrefs.SetFloat("MUSIC", MUSIC);
            PlayerPrefs.SetFloat("SOUND", SOUND);
            PlayerPrefs.SetBool("AUTOFIRING", AUTOFIRING);
            PlayerPrefs.SetInt("OneTimePopupCoins", OneTimePopupCoins);
            PlayerPrefs.SetInt("OneTimeTotalCoins", OneTimeTotalCoins);
            PlayerPrefs.SetBool("CutSceneShown", CutSceneShown);
            PlayerPrefs.SetBool("FirstTimeReward", FirstTimeReward);
            PlayerPrefs.SetInt("CurrentLevel", CurrentLevel);
            PlayerPrefs.SetString("LastDateAd1", LastDateAd1);

            SaveArray(UnlockLevelsEnvironment1, "UnlockLevelsEnvironment1");
            SaveArray(UnlockLevelsEnvironment2, "UnlockLevelsEnvironment2");
            SaveArray(UnlockLevelsEnvironment3, "UnlockLevelsEnvironment3");
            SaveArray(UnlockEnvironment, "UnlockEnvironment");

            SaveArray(UnlockedSecondaryWeapon, "UnlockedSecondaryWeapon");
            SaveArray(UnlockPrimaryWeapon, "UnlockPrimaryWeapon");
            SaveArray(PrimaryEquiped, "PrimaryEquiped");
            SaveArray(SecondaryEquiped, "SecondaryEquiped");

            PlayerPrefs.SetInt("AdsIncrement2000", AdsIncrement2000);
            PlayerPrefs.SetInt("AdsIncrement5000", AdsIncrement5000);
            PlayerPrefs.SetInt("AdsIncrement15000", AdsIncrement15000);
            PlayerPrefs.SetInt("AdsIncrement50000", AdsIncrement50000);

            PlayerPrefs.Flush();
        
       
    
    }

    /// <summary>
    /// Because each Get uses the field's current value as its default, calling Load before any
    /// Save, or calling it twice, never resets a field to zero. Arrays are filled in place, so code
    /// that holds a reference to one of them sees the loaded values.
    /// </summary>
    public static void Load()
   {

        Coins = (PlayerPrefs.GetInt("Coins", Coins));
        noAds = (PlayerPrefs.GetBool("noAds", noAds));
        isSMGPurchased = PlayerPrefs.GetBool("isSMGPurchased", isSMGPurchased);
        MUSIC = (PlayerPrefs.GetFloat("MUSIC", MUSIC));
        SOUND = (PlayerPrefs.GetFloat("SOUND", SOUND));
        AUTOFIRING = (PlayerPrefs.GetBool("AUTOFIRING", AUTOFIRING));
        OneTimePopupCoins = (PlayerPrefs.GetInt("OneTimePopupCoins", OneTimePopupCoins));
        OneTimeTotalCoins = (PlayerPrefs.GetInt("OneTimeTotalCoins", OneTimeTotalCoins));
        CutSceneShown = (PlayerPrefs.GetBool("CutSceneShown", CutSceneShown));
        FirstTimeReward = (PlayerPrefs.GetBool("FirstTimeReward", FirstTimeReward));
        CurrentLevel = (PlayerPrefs.GetInt("CurrentLevel", CurrentLevel));
        LastDateAd1 = PlayerPrefs.GetString("LastDateAd1", LastDateAd1);

        AdsIncrement2000 = PlayerPrefs.GetInt("AdsIncrement2000", AdsIncrement2000);
        AdsIncrement5000 = PlayerPrefs.GetInt("AdsIncrement5000", AdsIncrement5000);
        AdsIncrement15000 = PlayerPrefs.GetInt("AdsIncrement15000", AdsIncrement15000);
        AdsIncrement50000 = PlayerPrefs.GetInt("AdsIncrement50000", AdsIncrement50000);

        LoadArray(UnlockLevelsEnvironment1, "UnlockLevelsEnvironment1");
        LoadArray(UnlockLevelsEnvironment2, "UnlockLevelsEnvironment2");
        LoadArray(UnlockLevelsEnvironment3, "UnlockLevelsEnvironment3");
        LoadArray(UnlockEnvironment, "UnlockEnvironment");
        
        LoadArray(UnlockedSecondaryWeapon, "UnlockedSecondaryWeapon");
        LoadArray(UnlockPrimaryWeapon, "UnlockPrimaryWeapon");
        LoadArray(PrimaryEquiped, "PrimaryEquiped");
        LoadArray(SecondaryEquiped, "SecondaryEquiped");
        
    }


#region Saving/Loading_Arrays

    /// <summary> Save Boolean Array. </summary>
    private static void SaveArray(bool[] array, string tag) {
		// There is no separator between tag and index: tag "UnlockLevelsEnvironment1" at index 0
		// gives key "UnlockLevelsEnvironment10". An empty array writes nothing.
		for (int i = 0; i < array.Length; i++) {
			PlayerPrefs.SetBool(tag + i, array[i]);
		}
	}

	/// <summary> Save Integer Array. </summary>
	private static void SaveArray(int[] array, string tag) {
		for (int i = 0; i < array.Length; i++) {
			PlayerPrefs.SetInt(tag + i, array[i]);
		}
	}

	/// <summary> Save Float Array. </summary>
	private static void SaveArray(float[] array, string tag) {
		for (int i = 0; i < array.Length; i++) {
            PlayerPrefs.SetFloat(tag + i, array[i]);
		}
	}

    private static void SaveArray(string[] array, string tag) {
        for (int i = 0; i < array.Length; i++) {
            PlayerPrefs.SetString(tag + i, array[i]);
        }
    }

    /// <summary> Load Boolean Array. </summary>
    private static void LoadArray(bool[] array, string tag) {
		for (int i = 0; i < array.Length; i++) {
			// Each slot is overwritten in the caller's array; a missing key leaves that slot's
			// current value, and stored keys beyond the array's length are never read.
			array[i] = PlayerPrefs.GetBool(tag + i, array[i]);
		}
	}

	/// <summary> Load Integer Array. </summary>
	private static void LoadArray(int[] array, string tag) {
		for (int i = 0; i < array.Length; i++) {
			array[i] = PlayerPrefs.GetInt(tag + i, array[i]);
		}
	}

	/// <summary> Load Float Array. </summary>
	private static void LoadArray(float[] array, string tag) {
		for (int i = 0; i < array.Length; i++) {
			array[i] = PlayerPrefs.GetFloat(tag + i, array[i]);
		}
	}

    private static void LoadArray(string[] array, string tag) {
        for (int i = 0; i < array.Length; i++) {
            array[i] = PlayerPrefs.GetString(tag + i, array[i]);
        }
    }

    #endregion

}
