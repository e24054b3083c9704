/*
 * Main-menu screen. On enable it sets the time scale back to 1, reloads saved data through
 * DataCentre, hides the banner, shows the coin balance and clears its previous-menu link. Its
 * buttons open store pages, set DataCentre.EnvID and show an interstitial, open or close the exit
 * prompt, or save and load the game scene.
 */
using UnityEngine;

public class MainMenuController : IMenuController 
{

    public GameObject TotalCashText;

	public GameObject ExitPopUp;

	private void OnEnable()
	{
        // Time.timeScale is global, so it is set back to 1 in case an earlier scene changed it.
        Time.timeScale = 1;

		DataCentre.Load ();
		ConsoliAds.Instance.HideBanner();

		TotalCashText.GetComponent<UnityEngine.UI.Text> ().text = DataCentre.Coins.ToString ();

		// With no previous menu, MenuManager.SwitchPreviousMenu returns false for this screen.
		setPreviousMenu (null);
	}

	private void OnDisable()
	{
	}

	public void RateUs()  
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntinggame"); 
	}

	public void NoAds()
	{
		
	}

	public void More()  
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio"); 
	}

	public void LoadLevel(int levelNumber)
	{
		// Buttons pass 1-based numbers: button 1 stores CurrentLevel 0.
		DataCentre.CurrentLevel = levelNumber-1;
		DataCentre.Save();
		MenuManager.Instance.LoadScene("MyGameScene");
	}



	public void QuitGameButton()
	{
		ExitPopUp.SetActive (true);
		ConsoliAds.Instance.ShowInterstitial(3);
	}

	public void YesButton()
	{
		Application.Quit ();
	}

	public void NoButton()
	{
		ExitPopUp.SetActive (false);
	}


	public void Environment01()
	{
		// Only sets EnvID in memory; Save does not store EnvID.
		DataCentre.EnvID = 1;
		ConsoliAds.Instance.ShowInterstitial(0);
	}

	public void Environment02()
	{
		DataCentre.EnvID = 2;
		ConsoliAds.Instance.ShowInterstitial(0);
	}


	public void Environment03()
	{
		DataCentre.EnvID = 3;
		ConsoliAds.Instance.ShowInterstitial(0);
	}
}
