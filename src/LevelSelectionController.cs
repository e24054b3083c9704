/*
 * Level-selection screen for the environment stored in DataCentre.EnvID. On enable it counts that
 * environment's unlocked levels, sets the scroll view's start centre to the count minus one,
 * activates the matching panel and resets the banner; on disable it hides all three panels. Update
 * copies DataCentre.Coins into the cash label every frame, and LoadLevel records the chosen level,
 * starts that environment's scene load and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionController : IMenuController 
{
	public int currentUnlockedLevel = 0;
	public int panelState = 0;


	public GameObject Levels01;
	public GameObject Levels02;
	public GameObject Levels03;

	public int currentInt = 0;

	public Text totalcashText;
	private void OnEnable()
	{
		// Reset on every enable so counts from an earlier visit do not add up.
		currentInt = 0;
		if(DataCentre.EnvID==1)
		{
			for(var i=0;i<DataCentre.UnlockLevelsEnvironment1.Length;i++)
			{
				if(DataCentre.UnlockLevelsEnvironment1[i])
				{
					currentInt = currentInt + 1;	
				}
			}
			// This counts true flags rather than finding the last true index: with levels 0 to 2
			// open the count is 3 and the centre index is 2, which matches the last open level
			// only while open levels run without gaps from index 0.
			Levels01.GetComponent<EnhanceScrollViewHorizontal>().startCenterIndex = currentInt-1;
		}
		else if(DataCentre.EnvID==2)
		{
			for(var i=0;i<DataCentre.UnlockLevelsEnvironment2.Length;i++)
			{
				if(DataCentre.UnlockLevelsEnvironment2[i])
				{
					currentInt = currentInt + 1;	
				}
			}
			Levels02.GetComponent<EnhanceScrollViewHorizontal>().startCenterIndex = currentInt-1;
		}
		else if(DataCentre.EnvID==3)
		{
			for(var i=0;i<DataCentre.UnlockLevelsEnvironment3.Length;i++)
			{
				if(DataCentre.UnlockLevelsEnvironment3[i])
				{
					currentInt = currentInt + 1;	
				}
			}
			Levels03.GetComponent<EnhanceScrollViewHorizontal>().startCenterIndex = currentInt-1;
		}

		// An EnvID other than 1, 2 or 3, such as the default 0, activates no panel and leaves
		// every startCenterIndex unchanged.
		if(DataCentre.EnvID==1)
		{
			Levels01.SetActive (true);
		}
		else if(DataCentre.EnvID==2)
		{
			Levels02.SetActive (true);
		}
		else if(DataCentre.EnvID==3)
		{
			Levels03.SetActive (true);
		}

		// Hides any banner that is already showing before showing banner 3.
		ConsoliAds.Instance.HideBanner();
		ConsoliAds.Instance.ShowBanner(3);


	}


	private void OnDisable()
	{
		Levels01.SetActive (false);
		Levels02.SetActive (false);
		Levels03.SetActive (false);
	}


	void Update()
	{
		totalcashText.text = DataCentre.Coins.ToString();
	}

	public void LoadLevel(int levelNumber)
	{
		// The scene load runs as a coroutine, so the Save call below runs before the new scene has
		// finished loading.
		DataCentre.CurrentLevel = levelNumber;

		if(DataCentre.EnvID == 1)
		{
			MenuManager.Instance.LoadScene("ForestEnv01");
		}

		else if(DataCentre.EnvID == 2)
		{
			MenuManager.Instance.LoadScene("ForestEnv02");
		}

		else if(DataCentre.EnvID == 3)
		{
			MenuManager.Instance.LoadScene("ForestEnv03");
		}

		DataCentre.Save();



	}
}
