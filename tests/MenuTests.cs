/*
 * Checks the menu scene and the save store. Each test starts afresh, changes DataCentre or taps
 * menu controllers, and advances frames for switches and loads. It then reads labels, active
 * objects and saved keys. A Restart between a save and a read drops the in-memory PreviewLabs
 * values, so the read comes from PlayerPrefs.txt and shows whether the value reached the file.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void ProgressAndSettingsSurviveARestart()
	{
		Start();
		DataCentre.Coins = 1234;
		DataCentre.MUSIC = 0.25f;
		DataCentre.UnlockLevelsEnvironment2[5] = true;
		// Save must reach the file: the in-memory values are overwritten next and Restart discards
		// the cache, so Load can find 1234, 0.25 and the unlocked level only in PlayerPrefs.txt.
		DataCentre.Save();
		DataCentre.Coins = 0;
		DataCentre.MUSIC = 1;
		DataCentre.UnlockLevelsEnvironment2[5] = false;
		Restart();
		DataCentre.Load();
		Assert.Equal(1234, DataCentre.Coins);
		Assert.Equal(0.25f, DataCentre.MUSIC);
		Assert.True(DataCentre.UnlockLevelsEnvironment2[5]);
	}

	[Fact]
	public void MenusSwitchAndGoBackWithTheLoadingScreenDuringALoad()
	{
		Start();
		var main = Get<MainMenuController>("MainMenu");
		var levels = Get<LevelSelectionController>("LevelSelection");
		// The level selection replaces the main menu rather than opening over it, unlike the
		// settings submenu in the next test.
		main.SwitchNextMenu(levels);
		Frames(10);
		Assert.False(Active("MainMenu"));
		Assert.True(Active("LevelSelection"));
		levels.SwitchPreviousMenu();
		Frames(10);
		Assert.True(Active("MainMenu"));
		Assert.False(Active("LevelSelection"));
		DataCentre.EnvID = 1;
		// LoadLevel shows the loading screen before any frame runs; three frames later area 1's
		// scene is loaded and the screen is hidden.
		levels.LoadLevel(0);
		Assert.True(Active("LoadingScreen"));
		Frames(3);
		Assert.Equal("ForestEnv01", Application.loadedLevelName);
		Assert.False(Active("LoadingScreen"));
	}

	[Fact]
	public void MenuManagerSwitchesOnlyToLegalMenusAndBackOnlyFromTheTop()
	{
		Start();
		var manager = MenuManager.Instance;
		var main = Get<MainMenuController>("MainMenu");
		var levels = Get<LevelSelectionController>("LevelSelection");
		var settings = Get<SettingsMenuController>("Settings");
		// With nothing opened before it, the main menu has no previous menu to return to.
		Assert.False(manager.SwitchPreviousMenu(main));
		// The loading screen is not among the main menu's LegalMenus.
		main.SwitchNextMenu(manager.LoadingScreen);
		Frames(10);
		Assert.False(Active("LoadingScreen"));
		Assert.True(Active("MainMenu"));
		// A submenu opens over the main menu, which stays.
		main.SwitchNextMenu(settings);
		Frames(10);
		Assert.True(Active("Settings"));
		Assert.True(Active("MainMenu"));
		// Giving levels a previous menu does not let it go back, since settings, not levels, is on
		// top; settings can.
		levels.setPreviousMenu(main);
		Assert.False(manager.SwitchPreviousMenu(levels));
		Assert.True(manager.SwitchPreviousMenu(settings));
	}

	[Fact]
	public void MainMenuShowsSavedCoinsOpensTheQuitPopupLinksAreasAndLevels()
	{
		Start();
		// 777 is saved and the in-memory value zeroed, so the label read after Engine.Start runs
		// again shows the menu took the saved value.
		DataCentre.Coins = 777;
		DataCentre.Save();
		DataCentre.Coins = 0;
		Engine.Start();
		Assert.Equal("777", Get<Text>("TotalCash").text);
		var main = Get<MainMenuController>("MainMenu");
		// The quit button opens the popup and shows interstitial 3; No closes it, while Yes quits
		// and RateUs and More each open a store page, all seen in the log.
		main.QuitGameButton();
		Assert.True(Active("ExitPopUp"));
		Assert.Contains("interstitial 3 shown", Log.ToString());
		main.NoButton();
		Assert.False(Active("ExitPopUp"));
		main.YesButton();
		main.RateUs();
		main.More();
		Assert.Contains("Application.Quit", Log.ToString());
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.huntinggame", Log.ToString());
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", Log.ToString());
		// Area 3 loads MyGameScene rather than a ForestEnv scene, and the main menu's LoadLevel(3)
		// stores CurrentLevel 2, one less than its argument.
		main.Environment03();
		Assert.Equal(3, DataCentre.EnvID);
		main.LoadLevel(3);
		Frames(3);
		Assert.Equal("MyGameScene", Application.loadedLevelName);
		Assert.Equal(2, DataCentre.CurrentLevel);
	}

	[Fact]
	public void AreaButtonsShowTapToPlayOrLocked()
	{
		Start();
		// Entry i of UnlockEnvironment drives button i + 1. An unlocked area shows TapToPlay, and
		// a locked one shows Locked and Info. One frame applies this.
		DataCentre.UnlockEnvironment = new[] { true, false, true };
		Frames(1);
		Assert.True(Active("TapToPlay1") && !Active("Locked1") && !Active("Info1"));
		Assert.True(!Active("TapToPlay2") && Active("Locked2") && Active("Info2"));
		Assert.True(Active("TapToPlay3"));
	}

	[Fact]
	public void LevelSelectionCentresOnUnlockedLevelsAndLoadsTheAreasScene()
	{
		Start();
		DataCentre.Coins = 640;
		// Only levels 0 to 2 of area 2 are unlocked, so the scroll view centres on index 2, the
		// highest unlocked, and only area 2's panel shows.
		for (int i = 0; i < 24; i++) DataCentre.UnlockLevelsEnvironment2[i] = i < 3;
		var main = Get<MainMenuController>("MainMenu");
		main.Environment02();
		main.SwitchNextMenu(Get<LevelSelectionController>("LevelSelection"));
		Frames(10);
		Assert.True(Active("Levels02") && !Active("Levels01") && !Active("Levels03"));
		Assert.Equal(2, Get<EnhanceScrollViewHorizontal>("Levels02").startCenterIndex);
		Assert.Equal("640", Get<Text>("LevelCash").text);
		// Level 5 loads though it is locked here; after Restart the saved CurrentLevel 5 is read
		// back from the file, so loading also wrote it out.
		Get<LevelSelectionController>("LevelSelection").LoadLevel(5);
		Frames(3);
		Assert.Equal("ForestEnv02", Application.loadedLevelName);
		Restart();
		Assert.Equal(5, PreviewLabs.PlayerPrefs.GetInt("CurrentLevel", -1));
	}

	[Fact]
	public void LevelSelectionWithNoAreaLoadsNothingButSavesTheLevel()
	{
		Start();
		// With EnvID 0 no scene loads and the menu stays, yet CurrentLevel 4 is still saved; no
		// Restart comes before the read, so this checks the in-memory value only.
		DataCentre.EnvID = 0;
		Get<LevelSelectionController>("LevelSelection").LoadLevel(4);
		Frames(3);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(4, PreviewLabs.PlayerPrefs.GetInt("CurrentLevel", -1));
	}

	[Fact]
	public void SettingsShowAndSaveTheVolumes()
	{
		Start();
		DataCentre.Coins = 90;
		DataCentre.MUSIC = 0.4f;
		DataCentre.SOUND = 0.6f;
		DataCentre.Save();
		Get<MainMenuController>("MainMenu").SwitchNextMenu(Get<SettingsMenuController>("Settings"));
		Frames(10);
		// The scrollbars and coin label show the saved values once the settings menu has opened.
		Assert.Equal(0.4f, Get<Scrollbar>("MusicScrollbar").value);
		Assert.Equal(0.6f, Get<Scrollbar>("SoundScrollbar").value);
		Assert.Equal("90", Get<Text>("SettingsCoins").text);
		// Moving the scrollbar raises onValueChanged, whose handler saves SOUND; the read after
		// Restart finds 0.2 in the file.
		Get<Scrollbar>("SoundScrollbar").value = 0.2f;
		Restart();
		Assert.Equal(0.2f, PreviewLabs.PlayerPrefs.GetFloat("SOUND", 1));
		Get<SettingsMenuController>("Settings").MoreGames();
		Assert.Contains("OpenURL: ", Log.ToString());
	}

	[Fact]
	public void CoinStoreShowsTheCoins()
	{
		Start();
		// Coins are only set in memory, not saved, and the store still shows them.
		DataCentre.Coins = 321;
		Get<MainMenuController>("MainMenu").SwitchNextMenu(Get<CashStoreScript>("CashStore"));
		Frames(10);
		Assert.Equal("321", Get<Text>("StoreCoins").text);
	}

	[Fact]
	public void QuitPopupShowsItsBannerWhileOpen()
	{
		Start();
		var main = Get<MainMenuController>("MainMenu");
		main.QuitGameButton();
		// The quit popup shows banner 0 while open, and closing it hides the banner.
		Assert.Equal("ConsoliAds: banner 0 shown", LastBanner());
		main.NoButton();
		Assert.Equal("ConsoliAds: banner hidden", LastBanner());
	}
}
