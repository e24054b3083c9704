/*
 * Drives the main menu from stored preferences. Every frame Update reads the "Sound" and "Music"
 * PlayerPrefs flags and shows the matching on or off buttons. It mutes the camera's AudioSource
 * when Music is 1 and shows either the main panel or the exit panel according to isExit. The
 * button handlers only write those flags or isExit, so the screen changes on the next Update. A
 * banner ad is requested 2 seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FunctionScript : MonoBehaviour {
	
	public GameObject sound;
	public GameObject soundOff;
	public GameObject music;
	public GameObject musicOff;
	public GameObject mainCamera;
	public GameObject MainMenuPanel;
	public GameObject ExitMenuPanel;
	public bool isExit;
	
	// Use this for initialization
	void Start ()
	{		
		Invoke("BannerFunc",2f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A stored 1 means sound is off, since Sound() writes 1 and this then shows the soundOff
		// button. A missing key reads as 0, so a first launch shows sound on.
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			sound.SetActive(false);
			soundOff.SetActive(true);
		}else{
			sound.SetActive(true);
			soundOff.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("Music")==1)
		{
			// PauseResume reads this same "Music" key to mute its camera during play.
			mainCamera.GetComponent<AudioSource>().mute=true;
			music.SetActive(false);
			musicOff.SetActive(true);
		}else{
			
			mainCamera.GetComponent<AudioSource>().mute=false;
			music.SetActive(true);
			musicOff.SetActive(false);
		}		
		
		
		if(!isExit)
		{
			MainMenuPanel.SetActive(true);
			ExitMenuPanel.SetActive(false);
		}else if(isExit)
		{
			MainMenuPanel.SetActive(false);
			ExitMenuPanel.SetActive(true);
		}
	}

	public void Play()
	{
		
	}
	
	public void Sound()
	{
		PlayerPrefs.SetInt("Sound",1);
	}
	
	public void SoundOff()
	{
		PlayerPrefs.SetInt("Sound",0);
	}
	
	public void Music()
	{
		PlayerPrefs.SetInt("Music",1);
	}
	
	public void MusicOff()
	{
		PlayerPrefs.SetInt("Music",0);
	}
	
	public void MoreGames()
	{
		// Opens the developer's store listing, in the store app or a browser.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	public void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio.mountain.animal.hunting.snow.apps");
	}
	
	public void Exit()
	{
		// Only sets the flag; Update swaps the panels on the next frame, and ExitNo swaps them
		// back.
		isExit=true;
	}

	public void ExitYes()
	{
		// Has no effect when running in the editor.
		Application.Quit();
	}
	
	public void ExitNo()
	{
		isExit=false;
	}
	
	private void BannerFunc()
	{
		ConsoliAds.Instance.ShowBanner(0);
	}
}
