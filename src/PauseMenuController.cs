/*
 * Pause menu screen. Enabling it freezes game time and replaces the banner with another placement.
 * Resume unfreezes time and returns to the previous menu after 0.2 seconds. Home and Restart reset
 * the time scale before loading a scene. Update keeps the coin total on screen.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ConsoliDLL;

public class PauseMenuController : IMenuController
{
	public Text totalcoinsText;

    private void OnEnable()
	{
        Time.timeScale = 0f;
        ConsoliAds.Instance.HideBanner();
        ConsoliAds.Instance.ShowBanner(7);
    }

	public void Pause()
	{
        ConsoliAds.Instance.ShowInterstitial(1);
    }

	public void Resume()
	{
		Time.timeScale = 1f;
        // Invoke runs on scaled time, so timeScale must be 1 first or the 0.2 second delay would
        // never end.
        Invoke("ResumeWait", 0.2f);

    }

	public void Home()
	{
		Time.timeScale = 1f;
		MenuManager.Instance.LoadScene(0);
	}

	public void Restart()
	{
        Time.timeScale = 1f;
        // EnvID 1 to 3 reloads build index 1 to 3; any other value loads nothing.
        if (DataCentre.EnvID == 1)
        {
            Application.LoadLevel(1);
        }
        else if (DataCentre.EnvID == 2)
        {
            Application.LoadLevel(2);
        }
        else if (DataCentre.EnvID == 3)
        {
            Application.LoadLevel(3);
        }
    }

	public override void Update()
	{
        totalcoinsText.text = DataCentre.Coins.ToString();
    }

    private void ResumeWait()
	{
        SwitchPreviousMenu();
	}

}
