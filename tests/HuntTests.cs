/*
 * Drives hunting levels through the Game helper. Each test starts a fresh game with its own save
 * folder and enters a level with Hunt. It then makes the taps the host would make and advances
 * frames so the scripts can react, before checking labels, active objects, Time.timeScale and the
 * ads log. The frame counts are how long each test waits for a menu switch, a scene load or an
 * animal's move. The log's banner and interstitial lines show which ad call a screen made.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class HuntTests
{
	[Fact]
	public void LevelSpawnsItsAnimalsRunsTheClockAndCompletesWhenAllAreKilled()
	{
		Start();
		// Area 1, zero-based level 3: the asserts expect eight copies of Animal3 and a beasts
		// label of remaining over total, 8 / 8 here and 0 / 8 once all are killed.
		Hunt(1, 3);
		Assert.Equal(8, Animals().Length);
		Assert.All(Animals(), a => Assert.Equal("Animal3(Clone)", a.name));
		Assert.Equal("03:59", Get<Text>("TimeLabel").text);
		Assert.Equal("8 / 8", Get<Text>("BeastsLabel").text);
		var master = Get<GameMaster>("GameMaster");
		// Fire and reload have separate press and release calls, while zoom has one call that
		// toggles: the second ZoomPressed below is what clears isZooming.
		master.FirePressed();
		master.ZoomPressed();
		master.ReloadingPRessed();
		Assert.True(GameMaster.isFiring && GameMaster.isZooming && GameMaster.isReloading);
		master.FireReleased();
		master.ZoomPressed();
		master.ReloadingUnpressed();
		Assert.False(GameMaster.isFiring || GameMaster.isZooming || GameMaster.isReloading);
		// Damage of 100 kills each animal at once; two frames let the beasts label catch up, and
		// ten more let the complete screen replace the HUD.
		foreach (var animal in Animals()) Hit(animal, 100);
		Frames(2);
		Assert.Equal("0 / 8", Get<Text>("BeastsLabel").text);
		Frames(10);
		Assert.True(Active("LevelComplete"));
		Assert.False(Active("HUD"));
	}

	[Fact]
	public void ExtraTimeOfferGivesTwentySecondsForAVideoOrFailsTheLevel()
	{
		Start();
		Hunt(1, 0);
		var master = Get<GameMaster>("GameMaster");
		// Half a second left on the clock runs out within the thirty frames, which opens the
		// extra-time offer, stops time and shows banner 5.
		master.currentGameTime = 0.5f;
		Frames(30);
		Assert.True(Active("FreeTime"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("ConsoliAds: banner 5 shown", LastBanner());
		Assert.Equal(DataCentre.Coins.ToString(), Get<Text>("FreeTimeCoins").text);
		// A watched video closes the offer, restores time and sets the clock to twenty seconds;
		// the ten frames after it tick a little off, hence the range down to 19.8.
		Get<FreeTimeController>("FreeTime").WatchVideo();
		Frames(10);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("HUD"));
		Assert.False(Active("FreeTime"));
		Assert.InRange(master.currentGameTime, 19.8f, 20);
		// A second expiry declined with SkipButton fails the level and leaves the clock at zero.
		master.currentGameTime = 0.5f;
		Frames(30);
		Get<FreeTimeController>("FreeTime").SkipButton();
		Frames(10);
		Assert.True(Active("LevelFail"));
		Assert.False(Active("FreeTime"));
		Assert.Equal(0, master.currentGameTime);
	}

	[Fact]
	public void ExtraTimeOfferOpensOnceAndAgainOnlyAfterAWatchedVideo()
	{
		Start();
		Hunt(1, 0);
		// Sixty frames with the clock run out log the panel once, so an expired clock opens the
		// offer a single time rather than every frame.
		Get<GameMaster>("GameMaster").currentGameTime = 0.5f;
		Frames(60);
		Assert.Single(Regex.Matches(Log.ToString(), "Time Video Panel"));
		// Only after a watched video does the next expiry open it again, giving the second match.
		Get<FreeTimeController>("FreeTime").WatchVideo();
		Get<GameMaster>("GameMaster").currentGameTime = 0.5f;
		Frames(60);
		Assert.Equal(2, Regex.Matches(Log.ToString(), "Time Video Panel").Count);
		// A video reaches the open offer alone, not one closed before or left in an earlier scene.
		Get<FreeTimeController>("FreeTime").WatchVideo();
		// Restart reloads the level scene; the three frames let the new GameMaster and FreeTime
		// appear before the clock is cut again.
		Get<PauseMenuController>("PauseMenu").Restart();
		Frames(3);
		Get<GameMaster>("GameMaster").currentGameTime = 0.5f;
		Frames(60);
		Get<FreeTimeController>("FreeTime").WatchVideo();
		// Three completions in all, one for each WatchVideo call in this test.
		Assert.Equal(3, Regex.Matches(Log.ToString(), "Rewarded Video Complete").Count);
	}

	[Fact]
	public void PauseMenuPausesResumesGoesHomeAndRestarts()
	{
		Start();
		Hunt(1, 0);
		var pause = Get<PauseMenuController>("PauseMenu");
		// The HUD opens the pause menu, which stops time and shows banner 7 once the switch has
		// run over ten frames.
		Get<HUDMenuController>("HUD").SwitchNextMenu(pause);
		Frames(10);
		Assert.True(Active("PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("ConsoliAds: banner 7 shown", LastBanner());
		// Pause itself shows interstitial 1; Resume with thirty frames returns to the HUD at
		// normal speed.
		pause.Pause();
		Assert.Contains("interstitial 1 shown", Log.ToString());
		pause.Resume();
		Frames(30);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("HUD"));
		Assert.False(Active("PauseMenu"));
		// Held from before the restart: the reload destroys its object, so Unity's bool conversion
		// gives false at the assert.
		var master = Get<GameMaster>("GameMaster");
		pause.Restart();
		Frames(2);
		Assert.Equal("ForestEnv01", Application.loadedLevelName);
		Assert.False(master);
		// The pause menu is fetched again because the old one went with the reloaded scene; Home
		// shows the loading screen at once, the menu scene arrives within three frames and the
		// loading screen is gone after 120 more.
		Get<PauseMenuController>("PauseMenu").Home();
		Assert.True(Active("LoadingScreen"));
		Frames(3);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Active("MainMenu"));
		Frames(120);
		Assert.False(Active("LoadingScreen"));
	}

	[Fact]
	public void AnimalsTurnTowardATargetNearThePlayerThenWalk()
	{
		Start();
		Hunt(1, 0);
		var animal = Animals()[0];
		var attack = animal.GetComponent<AttackScript>();
		var start = animal.transform.position;
		// After one frame the animal has a target within 400 units of the player on x and z, at
		// its own starting height, and turns at TurnSpeed while playing walk.
		Frames(1);
		var player = GameObject.FindGameObjectWithTag("Player").transform.position;
		Assert.InRange(attack.targetPosition.x, player.x - 400, player.x + 400);
		Assert.InRange(attack.targetPosition.z, player.z - 400, player.z + 400);
		Assert.Equal(start.y, attack.targetPosition.y);
		Assert.Equal(attack.TurnSpeed, attack.AnimalSpeed);
		Assert.True(animal.GetComponent<Animation>().IsPlaying("walk"));
		// By frame 190 it has switched to WalkSpeed and closed on the target without leaving its
		// starting height.
		Frames(189);
		Assert.Equal(attack.WalkSpeed, attack.AnimalSpeed);
		Assert.True(Vector3.Distance(animal.transform.position, attack.targetPosition) < Vector3.Distance(start, attack.targetPosition));
		Assert.Equal(start.y, animal.transform.position.y);
	}

	[Fact]
	public void AnimalsDieInAnExplosionThatPushesNearbyBodies()
	{
		Start();
		Hunt(1, 0);
		var animal = Animals()[0];
		// Two hits of 60 kill the animal where one does not.
		Hit(animal, 60);
		Frames(1);
		Assert.True(animal);
		Hit(animal, 60);
		Frames(2);
		// The killed animal is destroyed and counted off, level 0's four animals becoming 3 / 4,
		// and it leaves an explosion and a dead body.
		Assert.False(animal);
		Assert.Equal("3 / 4", Get<Text>("BeastsLabel").text);
		Assert.NotNull(Engine.Find("Explosion(Clone)"));
		var body = Get<Rigidbody>("DeadAnimal(Clone)");
		// The explosion throws the dead body upward but leaves the living animals' rigidbodies at
		// rest.
		Assert.True(body.velocity.y > 0);
		Assert.All(Animals(), a => Assert.Equal(Vector3.zero, a.GetComponent<Rigidbody>().velocity));
	}

	[Fact]
	public void OwnedWeaponsComeFromThePurchaseKeys()
	{
		Start();
		// These are UnityEngine.PlayerPrefs keys, not the PreviewLabs store. In the expected
		// array, slots 1 to 3 follow GunPurchased2 to GunPurchased4 (1, 0, 1), and slot 0 is false
		// though GunPurchased1 is 1.
		PlayerPrefs.SetInt("GunPurchased1", 1);
		PlayerPrefs.SetInt("GunPurchased2", 1);
		PlayerPrefs.SetInt("GunPurchased3", 0);
		PlayerPrefs.SetInt("GunPurchased4", 1);
		// The saved CurrentWeapon passes unchanged to the selector's currentWeapon.
		PlayerPrefs.SetInt("CurrentWeapon", 3);
		Hunt(2, 0);
		var weapons = Get<weaponselector>("Player");
		Assert.Equal(new[] { false, true, false, true }, weapons.HaveWeapons);
		Assert.Equal(3, weapons.currentWeapon);
	}

	[Fact]
	public void GunSoundTakesTheSavedVolume()
	{
		Start();
		// Set in memory before the level loads; the gun's AudioSource has taken the value once the
		// level is running.
		DataCentre.SOUND = 0.35f;
		Hunt(1, 0);
		Assert.Equal(0.35f, Get<AudioSource>("GunSound").volume);
	}

	[Fact]
	public void GameManagerPassesEventsToActiveControllersAndLoadsScenes()
	{
		Start();
		Hunt(1, 0);
		// With the HUD inactive, GameManager's LevelComplete has no effect; the same call with the
		// HUD active opens the complete screen, so events reach only active controllers.
		Engine.Find("HUD").SetActive(false);
		GameManager.Instance.LevelComplete();
		Frames(10);
		Assert.False(Active("LevelComplete"));
		Engine.Find("HUD").SetActive(true);
		GameManager.Instance.LevelComplete();
		Frames(10);
		Assert.True(Active("LevelComplete"));
		// Scene index 2 loads ForestEnv02, the same scene that area 2's levels load in the menu
		// tests.
		GameManager.Instance.LoadScene(2);
		Frames(2);
		Assert.Equal("ForestEnv02", Application.loadedLevelName);
	}
}
