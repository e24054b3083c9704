/*
 * Every frame, shows the play prompt or the locked and info objects for one environment, according
 * to its DataCentre.UnlockEnvironment flag.
 */
using UnityEngine;

public class EnvironmentLocking : MonoBehaviour {

	/// <summary>
	/// Used as the index into DataCentre.UnlockEnvironment, so it must be within that collection's
	/// range.
	/// </summary>
	public int buttonID;
	public GameObject TaptoPlay;
	public GameObject Locked;
	public GameObject Info;

	void Update () 
	{
		LockChecking ();
	}

	void LockChecking()
	{
		if (DataCentre.UnlockEnvironment [buttonID]) 
		{
			TaptoPlay.SetActive (true);
			Locked.SetActive (false);
			Info.SetActive (false);
		} 
		else 
		{
			TaptoPlay.SetActive (false);
			Locked.SetActive (true);
			Info.SetActive (true);
		}
	}
}
