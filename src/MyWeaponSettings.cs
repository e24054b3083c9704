/*
 * In Awake, copies weapon ownership and the current weapon index from Unity's own PlayerPrefs
 * (there is no alias in this file) into the weaponselector on the same GameObject. Slot 0 counts
 * as owned unless "GunPurchased1" is non-zero, while slots 1 to 3 count as owned only when their
 * key equals 1.
 */
using UnityEngine;

public class MyWeaponSettings : MonoBehaviour 
{
    private void Awake()
    {
        // GetInt returns 0 for a missing key, so on a fresh install slot 0 is owned and slots 1 to
        // 3 are not.
        if (PlayerPrefs.GetInt("GunPurchased1") == 0)
        {
            GetComponent<weaponselector>().HaveWeapons[0] = true;
        }
        else
        {
            GetComponent<weaponselector>().HaveWeapons[0] = false;
        }
        if (PlayerPrefs.GetInt("GunPurchased2") == 1)
        {
            GetComponent<weaponselector>().HaveWeapons[1] = true;
        }
        else
        {
            GetComponent<weaponselector>().HaveWeapons[1] = false;
        }
        if (PlayerPrefs.GetInt("GunPurchased3") == 1)
        {
            GetComponent<weaponselector>().HaveWeapons[2] = true;
        }
        else
        {
            GetComponent<weaponselector>().HaveWeapons[2] = false;
        }
        if (PlayerPrefs.GetInt("GunPurchased4") == 1)
        {
            GetComponent<weaponselector>().HaveWeapons[3] = true;
        }
        else
        {
            GetComponent<weaponselector>().HaveWeapons[3] = false;
        }
        // A missing "CurrentWeapon" key gives index 0. HaveWeapons needs at least four entries, or
        // the writes above throw.
        GetComponent<weaponselector>().currentWeapon = PlayerPrefs.GetInt("CurrentWeapon");

    }

	void Start () 
	{


	}
	

	void Update () {
	
	}

}
