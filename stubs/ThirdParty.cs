// Stand-ins for two third-party components, with only the fields the scripts set:
// EnhanceScrollViewHorizontal (a scroll view) and weaponselector (a weapon kit's selector).
using UnityEngine;

public class EnhanceScrollViewHorizontal : MonoBehaviour
{
	public int startCenterIndex;
}

public class weaponselector : MonoBehaviour
{
	public bool[] HaveWeapons;
	public int currentWeapon;
}
