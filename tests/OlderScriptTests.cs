/*
 * Exercises the older standalone scripts, which keep their state in UnityEngine.PlayerPrefs and
 * load scenes by name. Place gives each script a new object for every GameObject field, named
 * after the field. That lets Active find panels such as soundOff by those names, and mainCamera
 * carries the AudioSource whose mute is checked. Most checks follow a frame, giving the scripts an
 * update in which to apply the stored keys.
 */
using UnityEngine;
using Xunit;
using static Game;

public class OlderScriptTests
{
	[Fact]
	public void FunctionScriptStoresSoundAndMusicTogglesAndConfirmsExit()
	{
		Start();
		// Sound and Music switch both off: the on objects hide, the off objects show and the
		// camera's audio is muted; SoundOff and MusicOff reverse this.
		var menu = Place<FunctionScript>();
		menu.Sound();
		menu.Music();
		Frames(1);
		Assert.True(!Active("sound") && Active("soundOff") && !Active("music") && Active("musicOff"));
		Assert.True(menu.mainCamera.GetComponent<AudioSource>().mute);
		menu.SoundOff();
		menu.MusicOff();
		// Exit swaps the main panel for the exit panel and ExitNo swaps them back; after Rate,
		// MoreGames and ExitYes the log holds a store page and the quit.
		menu.Exit();
		Frames(1);
		Assert.True(Active("sound") && !Active("soundOff") && Active("music") && !Active("musicOff"));
		Assert.False(menu.mainCamera.GetComponent<AudioSource>().mute);
		Assert.True(Active("ExitMenuPanel") && !Active("MainMenuPanel"));
		menu.ExitNo();
		Frames(1);
		Assert.True(Active("MainMenuPanel") && !Active("ExitMenuPanel"));
		menu.Rate();
		menu.MoreGames();
		menu.ExitYes();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.studio.mountain.animal.hunting.snow.apps", Log.ToString());
		Assert.Contains("Application.Quit", Log.ToString());
		// 120 frames pass before the check for banner 0.
		Frames(120);
		Assert.Equal("ConsoliAds: banner 0 shown", LastBanner());
	}

	[Fact]
	public void EnvironmentSelectionStoresDayOrNightAndSwitchesPanels()
	{
		Start();
		var selection = Place<EnvoirnmentSelection>();
		// EnvoirnmentSelection switches the panels held by a LevelSelection on the same object, so
		// the three panels are set on that component.
		var panels = selection.gameObject.AddComponent<LevelSelection>();
		panels.daylevelsPanel = new GameObject("Day");
		panels.nightLevelsPanel = new GameObject("Night");
		panels.environmentPanel = new GameObject("Areas");
		// Night stores 0 under Envoirnment and Day stores 1; each shows its own panel and hides
		// the other and the area panel.
		selection.Night();
		Assert.Equal(0, PlayerPrefs.GetInt("Envoirnment"));
		Assert.True(Active("Night") && !Active("Day") && !Active("Areas"));
		selection.Day();
		Assert.Equal(1, PlayerPrefs.GetInt("Envoirnment"));
		Assert.True(Active("Day") && !Active("Night") && !Active("Areas"));
		// Music set to 1 mutes the camera after one frame, so 1 means music off.
		PlayerPrefs.SetInt("Music", 1);
		Frames(1);
		Assert.True(selection.mainCamera.GetComponent<AudioSource>().mute);
		// Back loads AnimalSelection, one of the older scenes Game registers.
		selection.Back();
		Frames(1);
		Assert.Equal("AnimalSelection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(3, "DayLevelSelection")]
	[InlineData(9, "NightLevelSelection")]
	[InlineData(13, "Menu")]
	public void GameOverNextGoesToTheLevelsSelectionOfTheLevelsSet(int level, string scene)
	{
		Start();
		// Level 3 leads to the day selection, 9 to the night selection and 13 back to the menu.
		PlayerPrefs.SetInt("Level", level);
		Place<GameOverScript>().Next();
		Frames(2);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void GameOverHidesNextAfterTheLastLevelOfASetAndRestartsMenusAndRates()
	{
		Start();
		var screen = Place<GameOverScript>();
		// The Next button is found by its tag; level 5 keeps it shown and level 12 hides it, each
		// after a frame.
		var next = new GameObject("Next") { tag = "Next" };
		PlayerPrefs.SetInt("Level", 5);
		Frames(1);
		Assert.True(next.activeSelf);
		PlayerPrefs.SetInt("Level", 12);
		Frames(1);
		Assert.False(next.activeSelf);
		screen.Rate();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.mountain.animal.hunting.snow.apps", Log.ToString());
		// Restart loads the scene named under the Restart key; Menu then loads the Menu scene.
		PlayerPrefs.SetString("Restart", "ForestEnv03");
		screen.Restart();
		Frames(2);
		Assert.Equal("ForestEnv03", Application.loadedLevelName);
		Place<GameOverScript>().Menu();
		Frames(2);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseResumeSwitchesPanelsAndTimeAndReloads()
	{
		Start();
		// Hunt loads ForestEnv01 first, so restart has a level scene to reload.
		Hunt(1, 0);
		var game = Place<PauseResume>();
		// With Music at 1 the camera is muted, and pause also stops time and swaps to the pause
		// panel.
		PlayerPrefs.SetInt("Music", 1);
		Frames(1);
		game.pause();
		Frames(1);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("pausePanel") && !Active("mainPanel"));
		Assert.True(game.mainCamera.GetComponent<AudioSource>().mute);
		game.resume();
		Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("mainPanel") && !Active("pausePanel"));
		// The reload destroys the placed script, so mainMenu is called on a newly placed one.
		game.restart();
		Frames(2);
		Assert.Equal("ForestEnv01", Application.loadedLevelName);
		Assert.False(game);
		Place<PauseResume>().mainMenu();
		Frames(2);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
