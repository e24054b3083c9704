/*
 * Offers more play time once time runs out: enabling pauses the game, subscribes to ad events and
 * shows a banner, and disabling unsubscribes. Skip zeroes the game clock and switches to the fail
 * menu; a completed rewarded video resumes play with currentGameTime set to 20.
 */
using UnityEngine;
using UnityEngine.UI;


public class FreeTimeController : IMenuController
{
	public Text totalcoinsText;
	public IMenuController levelfailController;
	public int ab;

	void OnEnable()
	{

		Time.timeScale = 0;
		ab = 0;
		SetupEvents ();


		ConsoliAds.Instance.HideBanner();
		ConsoliAds.Instance.ShowBanner(5);
		
	}
	
	
     /// <summary>
     /// Removing exactly the handlers SetupEvents added stops a hidden menu from reacting and keeps
     /// repeated OnEnable calls from stacking duplicates.
     /// </summary>
     void OnDisable()
	{
		ConsoliAds.onInterstitialAdShownEvent -= onInterstitialAdShown;
		ConsoliAds.onVideoAdShownEvent -= onVideoAdShown;
		ConsoliAds.onRewardedVideoAdShownEvent -= onRewardedVideoAdShown;
		ConsoliAds.onPopupAdShownEvent -= onPopupAdShown;
		ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
	}


	


	// Use this for initialization
	void Start () 
	{
		ab = 0;
		
	}

	// Update is called once per frame
	void Update () 
	{

		totalcoinsText.text = DataCentre.Coins.ToString();
	
	}

	public void SkipButton()
	{
		Time.timeScale = 0;

		gameObject.SetActive(false);
		
		SwitchNextMenu(levelfailController);
        FindObjectOfType<GameMaster>().currentGameTime =0;
		SwitchPreviousMenu();

		
	}

	public void WatchVideo()
	{


		
		ConsoliAds.Instance.ShowRewardedVideo(8);
		
	}

	 void SetupEvents()
	{
		ConsoliAds.onInterstitialAdShownEvent += onInterstitialAdShown;
		ConsoliAds.onVideoAdShownEvent += onVideoAdShown;
		
		ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShown;
		
		ConsoliAds.onPopupAdShownEvent += onPopupAdShown;



		ConsoliAds.onRewardedVideoAdCompletedEvent +=onRewardedVideoCompleted;
		
	}
	
	
	public void onRewardedVideoCompleted()
	{

	Debug.Log("adfasdfasdf");
		// A second completion within three seconds finds ab at 1 and is ignored until ResetAB
		// clears it.
		if(ab == 0)
		{
			ab = 1;
		Time.timeScale = 1;
		FindObjectOfType<GameMaster>().currentGameTime = 20;
		FindObjectOfType<GameMaster>().watchVideoAb =1;
		SwitchPreviousMenu();
			Invoke("ResetAB",3);
		}
		Debug.Log ("Sample: Event received : Rewarded Video Complete");
	}
	
	void onInterstitialAdShown()
	{
		Debug.Log ("Sample: onInterstitialAdShown called");
	}
	
	void onVideoAdShown()
	{
		Debug.Log ("Sample: onVideoAdShown called");
	}
	
	void onRewardedVideoAdShown()
	{
		Debug.Log ("Sample: onRewardedVideoAdShown called");

	}
	
	void onPopupAdShown()
	{

	}



	void ResetAB()
	{
		ab = 0;
	}
}
