/*
 * Handles the game-over screen's buttons, loading scenes through a coroutine that first starts the
 * handheld activity indicator. Next reads the "Level" preference and loads the day selection scene
 * for levels 1 to 6 or the night one for 7 to 12; Restart loads the scene named in the "Restart"
 * preference.
 */
using UnityEngine;
using System.Collections;

public class GameOverScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	
	}
	
	// Update is called once per frame
	void Update () {
		// Levels 6 and 12 are the last in each range Next handles, so the object tagged Next is
		// deactivated; once inactive the tag search returns null, hence the check.
		if(PlayerPrefs.GetInt("Level")== 6|| PlayerPrefs.GetInt("Level") == 12)
		{
			GameObject next = GameObject.FindGameObjectWithTag("Next");
			if (next != null)
				next.SetActive(false);
		}


	
	}

	public void Menu()
	{
		StartCoroutine (Load("Menu"));
	}
	
	public  void Restart()
	{
		StartCoroutine (Load(PlayerPrefs.GetString("Restart")));}



	public void Rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.mountain.animal.hunting.snow.apps");
	}



	public void Next()
	{
		if (PlayerPrefs.GetInt ("Level") == 1 || PlayerPrefs.GetInt ("Level") == 2 || PlayerPrefs.GetInt ("Level") == 3 ||
			PlayerPrefs.GetInt ("Level") == 4 || PlayerPrefs.GetInt ("Level") == 5 ||PlayerPrefs.GetInt ("Level") == 6 )
		{
		
			StartCoroutine (Load("DayLevelSelection"));
		}


		else if(PlayerPrefs.GetInt ("Level") == 7 ||PlayerPrefs.GetInt ("Level") == 8 ||PlayerPrefs.GetInt ("Level") == 9 ||
		        PlayerPrefs.GetInt ("Level") == 10 ||PlayerPrefs.GetInt ("Level") == 11 ||PlayerPrefs.GetInt ("Level") == 12 )
		{
					StartCoroutine (Load("NightLevelSelection"));}
	}

		IEnumerator Load (string levelName)
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
	
		
		yield return new WaitForSeconds(0.0f);
		
		Application.LoadLevel (levelName);


	}

	IEnumerator Load (int levelIndex)
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
	
		
		yield return new WaitForSeconds(0.0f);
		
		Application.LoadLevel (levelIndex);


	}



}
