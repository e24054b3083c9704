/*
 * Runs a hunting level. Awake loads saved data, uses the current level and environment to choose
 * an animal count, a prefab and a time limit, and spawns the animals. Update counts the objects
 * tagged "Animal", counts the timer down and writes both to the HUD. It fires the watch-video,
 * fail and complete HUD calls once each, guarded by flags that are 1 until used and 2 after.
 * Button handlers set the static input flags for other scripts to read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMaster : MonoBehaviour
{
	// Animal spawning
	public GameObject[] spawnPoints;
	public int currentAnimalIndex;
	public GameObject[] animals;
	/// <summary>
	/// Every level table has 24 entries and is indexed by DataCentre.CurrentLevel, so levels run
	/// from 0 to 23. Counts go up to 35, so spawnPoints needs that many entries for the last level.
	/// </summary>
	public int[] LevelAnimals = new int[]{4,6,5,8,6,7,6,10,7,10,12,10,10,12,12,15,15,20,25,25,30,30,30,35};
	/// <summary>
	/// Maps each level to one index into animals for environment 1, so a level spawns a single
	/// species. Values run from 0 to 9, so animals needs ten prefabs.
	/// </summary>
	public int[] AnimalIndexes01 = new int[]{0,1,2,3,4,5,6,7,8,9,2,0,1,6,3,4,5,9,7,8,0,4,3,1};
	public int[] AnimalIndexes02 = new int[]{6,8,9,4,0,5,1,7,2,3,2,0,1,6,3,4,5,9,7,8,0,4,3,1};
	public int[] AnimalIndexes03 = new int[]{3,2,7,1,5,0,4,9,8,6,2,0,1,6,3,4,5,9,7,8,0,4,3,1};
	public int totalAnimals;
	public int currentAnimals;
	public GameObject[] CurrentAnimals;

	// Wave Timer
	public int[] GameTimeArray = new int[] {60,60,60,240,120,120,120,300,150,180,360,180,180,180,240,420,240,480,600,600,660,660,660,720};
    public int index;
	/// <summary>
	/// Static so any script can read them without a reference. Because statics outlive a scene
	/// reload, Start clears them.
	/// </summary>
	public static bool isFiring;
	public static bool isZooming;
	public static bool isReloading;

	public float totalGameTime;
	public float currentGameTime;
	public int mints;
	public int sec;

	public HUDMenuController hudmenuController;


	public int watchVideoAb;
	public int levelcompleteAb;
	public int levelfailAb;

	void Awake()
	{
		// Must run before EnvID and CurrentLevel are read. With an EnvID other than 1 to 3,
		// nothing spawns and the timer stays at 0.
		DataCentre.Load();
		if (DataCentre.EnvID == 1)
		{
			totalAnimals = LevelAnimals[DataCentre.CurrentLevel];
			currentAnimalIndex = AnimalIndexes01[DataCentre.CurrentLevel];
			totalGameTime = GameTimeArray[DataCentre.CurrentLevel];
			currentGameTime = totalGameTime;
			
			for (int i = 0; i < totalAnimals; i++)
			{
				// Animal i uses spawn point i, so no two animals share a point.
				Instantiate(animals[currentAnimalIndex], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
			}

		}
		else if (DataCentre.EnvID == 2)
		{
			totalAnimals = LevelAnimals[DataCentre.CurrentLevel];
			currentAnimalIndex = AnimalIndexes02[DataCentre.CurrentLevel];
			totalGameTime = GameTimeArray[DataCentre.CurrentLevel];
			currentGameTime = totalGameTime;

			for (int i = 0; i < totalAnimals; i++)
			{
				Instantiate(animals[currentAnimalIndex], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
			}
		}
		else if (DataCentre.EnvID == 3)
		{
			totalAnimals = LevelAnimals[DataCentre.CurrentLevel];
			currentAnimalIndex = AnimalIndexes03[DataCentre.CurrentLevel];
			totalGameTime = GameTimeArray[DataCentre.CurrentLevel];
			currentGameTime = totalGameTime;

			for (int i = 0; i < totalAnimals; i++)
			{
				Instantiate(animals[currentAnimalIndex], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
			}
		}

		// Falls back to a scene search when the HUD isn't assigned; Start and Update repeat it in
		// case the HUD appears later.
		if(!hudmenuController)
		{
			hudmenuController = FindObjectOfType<HUDMenuController>();			
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		isFiring = false;
		isZooming = false;
		isReloading = false;

		watchVideoAb = 1;
		levelcompleteAb = 1;
		levelfailAb = 1;
		

		if (!hudmenuController)
		{
			hudmenuController = FindObjectOfType<HUDMenuController>();
			
		}


	}
	
	// Update is called once per frame
	void Update ()
	{

		if (!hudmenuController)
		{
			hudmenuController = FindObjectOfType<HUDMenuController>();

		}
		// Recounted every frame, so a destroyed or untagged animal lowers the count that decides
		// completion.
		CurrentAnimals = GameObject.FindGameObjectsWithTag("Animal");
		currentAnimals = CurrentAnimals.Length;

		currentGameTime -= Time.deltaTime;
		if(currentGameTime<0)
		{
			currentGameTime = 0;
		}

		// For example, 125.7 seconds gives mints 2 and sec 5, shown as "02:05".
		mints = Mathf.FloorToInt(currentGameTime / 60);
        sec = Mathf.FloorToInt(currentGameTime - mints * 60);

		// With animals left and under 0.3 seconds to go, setting watchVideoAb to 2 makes the video
		// offer fire only once.
		if(currentAnimals>0 && currentGameTime < 0.3f)
		{
			if (watchVideoAb == 1)
			{
				watchVideoAb = 2;
				Debug.Log("Time Video Panel");

				if (hudmenuController)
				{
					hudmenuController.OnFreeTimeWatchVideo();
				}

			}
		}

		else if (currentAnimals > 0 && currentGameTime < 0.1f)
		{
			
			if (levelfailAb == 1)
			{
				levelfailAb = 2;

				if (hudmenuController)
				{
					hudmenuController.OnLevelFailed();
				}
			}
		}
		else if (currentAnimals == 0 && currentGameTime > 0)
		{
			// Completion needs time still on the clock, and the flag keeps OnLevelComplete to one
			// call.
			if(levelcompleteAb == 1)
			{
				levelcompleteAb = 2;
				Debug.Log("level complete panel");


				if (hudmenuController)
				{
					hudmenuController.OnLevelComplete();
				}

			}
		}

		if (hudmenuController)
		{
			hudmenuController.TimeLabel.text = string.Format("{0:00}:{1:00}", mints, sec);
			hudmenuController.BeastsLabel.text = currentAnimals + " / " + totalAnimals;
		}
	
	}


	IEnumerator Load(string levelName)
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
		Application.LoadLevel(levelName);
	}


	public void FirePressed()
	{
		isFiring = true;

	}
	
	public void FireReleased()
	{
		isFiring = false;

	}
	
	public void ZoomPressed()
	{
		// Pressing toggles zoom, while ZoomUnpressed always forces it off.
		isZooming = !isZooming;
	}
	
	public void ZoomUnpressed()
	{
		isZooming = false;

	}
	
	public void ReloadingPRessed()
	{
		isReloading = true;
		
	}
	
	public void ReloadingUnpressed()
	{
		isReloading = false;

	}

	IEnumerator WaitForWatchVideoAbReset()
	{
		// Uses real time, so the wait still ends while timeScale is 0; it then re-arms the video
		// offer.
		yield return new WaitForSecondsRealtime(2f);
		watchVideoAb = 1;
	}
}
