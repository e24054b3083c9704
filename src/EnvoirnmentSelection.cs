/*
 * Lets the player choose day or night levels, storing the choice in the "Envoirnment" preference
 * and toggling panels held by the sibling LevelSelection component; Update mutes the camera's
 * audio every frame while "Music" equals 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EnvoirnmentSelection : MonoBehaviour {
		
	public GameObject mainCamera;


		
	// Use this for initialization
	void Start () {
		
		
		
		
		
		
		
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt("Music") == 1)
		{mainCamera.GetComponent<AudioSource>().mute = true;}
		else { mainCamera.GetComponent<AudioSource>().mute = false;}
	
	}
	
	public void Day ()
	{
		// Day stores 1 and Night stores 0; either way only that set's level panel stays active and
		// the environment panel is hidden.
		PlayerPrefs.SetInt("Envoirnment", 1);

		GetComponent<LevelSelection>().daylevelsPanel.SetActive (true);
		GetComponent<LevelSelection>().nightLevelsPanel.SetActive (false);
		GetComponent<LevelSelection>().environmentPanel.SetActive (false);
	
	}
	
	
	public void Night ()
	{
		PlayerPrefs.SetInt("Envoirnment", 0);
		GetComponent<LevelSelection>().daylevelsPanel.SetActive (false);
		GetComponent<LevelSelection>().nightLevelsPanel.SetActive (true);
		GetComponent<LevelSelection>().environmentPanel.SetActive (false);
	
	}

	public void Back()
	{
		
		Application.LoadLevel("AnimalSelection");
	}
		IEnumerator Load (string levelName)
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0.0f);
		
		
		
		Application.LoadLevel (levelName);

	}


}
