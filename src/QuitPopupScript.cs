/*
 * Shows a banner ad while this popup is enabled and hides it when disabled.
 */
using UnityEngine;
using ConsoliDLL;

public class QuitPopupScript : MonoBehaviour
{
    
    void OnEnable()
    {
        ConsoliAds.Instance.ShowBanner(0);
    }

    private void OnDisable()
    {
        ConsoliAds.Instance.HideBanner();
    }

}
