/*
 * Ties the settings screen to DataCentre: enabling it loads the stored music and sound levels into
 * the scrollbars and resets the banner, and each scrollbar change stores its value and saves at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsMenuController : IMenuController
{
    public Text TotalCoinsText;

    public Scrollbar musicScrollbar;
    public Scrollbar soundScrollbar;

    private void OnEnable()
    {
        musicScrollbar.value = DataCentre.MUSIC;
        soundScrollbar.value = DataCentre.SOUND;
        ConsoliAds.Instance.HideBanner();
        ConsoliAds.Instance.ShowBanner(1);
    }

    private void Update()
    {
        // Refreshed every frame, so coin changes show without further calls.
        TotalCoinsText.text = DataCentre.Coins.ToString();
    }

    public void MoreGames()
    {
        Application.OpenURL("");
    }

    public void MusicValueChanged()
    {
        DataCentre.MUSIC = musicScrollbar.value;
        DataCentre.Save();
    }

    public void SoundValueChanged()
    {
        DataCentre.SOUND = soundScrollbar.value;
        DataCentre.Save();
    }
}
