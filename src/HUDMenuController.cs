using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game HUD. GameMaster writes the clock and the animal count into its labels and calls the
/// handlers below, which open the menu the scene gives for each end of the level.
/// </summary>
public class HUDMenuController : IMenuController
{
	public Text TimeLabel;
	public Text BeastsLabel;

	public IMenuController FreeTimeMenu;
	public IMenuController LevelFailMenu;
	public IMenuController LevelCompleteMenu;

	public override void OnFreeTimeWatchVideo()
	{
		SwitchNextMenu(FreeTimeMenu);
	}

	public override void OnLevelFailed()
	{
		SwitchNextMenu(LevelFailMenu);
	}

	public override void OnLevelComplete()
	{
		SwitchNextMenu(LevelCompleteMenu);
	}
}
