/*
 * Pauses and resumes play from one flag. Every frame Update applies isPause: when true it sets
 * timeScale to 0 and shows the pause panel, otherwise it sets timeScale to 1 and shows the main
 * panel. It also mutes the camera when the "Music" preference is 1. Start keeps the screen from
 * sleeping.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class PauseResume : MonoBehaviour {

	public GameObject mainPanel;
	public GameObject pausePanel;
	public GameObject mainCamera;
	public bool isPause;

	// Use this for initialization
	void Start () {
		isPause = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(PlayerPrefs.GetInt("Music")==1)
		{
			mainCamera.GetComponent<AudioSource>().mute=true;

		}else{
			
			mainCamera.GetComponent<AudioSource>().mute=false;
		}
		if(!isPause)
		{
			// Reasserted every frame while unpaused, so a timeScale of 0 set elsewhere is undone
			// on the next frame.
			Time.timeScale=1f;
			mainPanel.SetActive(true);
			pausePanel.SetActive(false);
		}else if(isPause)
		{
			Time.timeScale=0f;
			pausePanel.SetActive(true);
			mainPanel.SetActive(false);
		}
	}

	public void pause()
	{
		isPause=true;
	}

	public void resume()
	{
		Time.timeScale=1f;
        isPause =false;
	}

	public void mainMenu()
	{
		Time.timeScale=1f;
		StartCoroutine (Load("Menu"));
	}

	public void restart()
	{
		Time.timeScale=1f;
		// Reloads the current scene by its name, after unfreezing time so it doesn't start frozen.
		StartCoroutine (Load(Application.loadedLevelName));
	}

	IEnumerator Load(string levelName)
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
		// Lets a frame pass so the activity indicator can appear before loading begins.
		yield return new WaitForSeconds(0f);
		Application.LoadLevel(levelName);
	}
}
