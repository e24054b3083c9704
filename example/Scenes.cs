// The game's scenes, built in code as the Unity scenes would hold them: 0 Menu, then one hunting
// scene under the names ForestEnv01..03 and MyGameScene, in build order.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Scenes take build indices in the order added: Menu is 0, ForestEnv01 to 03 are 1 to 3, and
	/// MyGameScene is 4; the last four all run Hunt, so they build the same objects.
	/// </summary>
	public static void Register()
	{
		SceneManager.AddScene("Menu", Menu);
		foreach (var name in new[] { "ForestEnv01", "ForestEnv02", "ForestEnv03", "MyGameScene" }) SceneManager.AddScene(name, Hunt);
	}

	static GameObject Make(string name, Component parent = null, bool active = true)
	{
		var go = new GameObject(name);
		// A null parent fails the implicit bool test, which leaves the object a root.
		if (parent) go.transform.SetParent(parent.transform);
		// Engine.Load builds a scene with its building flag set, so SetActive sends nothing here;
		// after the build, only active roots and their active children get Awake and OnEnable.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Component parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary> Both scenes hold a MenuManager with its loading screen and a GameManager; the first ones live on. </summary>
	static MenuManager Managers()
	{
		var manager = Add<MenuManager>("MenuManager");
		manager.LoadingScreen = Add<IMenuController>("LoadingScreen", manager, false);
		manager.SwitchMenuDelay = 0.1f;
		Add<GameManager>("GameManager");
		return manager;
	}

	static void Menu()
	{
		var manager = Managers();
		var main = Add<MainMenuController>("MainMenu");
		main.TotalCashText = Add<Text>("TotalCash", main).gameObject;
		main.ExitPopUp = Add<QuitPopupScript>("ExitPopUp", main, false).gameObject;
		for (int i = 1; i <= 3; i++)
		{
			// Three area buttons, Environment1 to Environment3, with buttonID 0 to 2.
			var area = Add<EnvironmentLocking>("Environment" + i);
			area.buttonID = i - 1;
			area.TaptoPlay = Make("TapToPlay" + i, area);
			area.Locked = Make("Locked" + i, area);
			area.Info = Make("Info" + i, area);
		}
		// LevelSelection, Settings and CashStore start inactive, so their scripts get no Awake
		// until they are first activated.
		var levels = Add<LevelSelectionController>("LevelSelection", null, false);
		levels.Levels01 = Add<EnhanceScrollViewHorizontal>("Levels01", levels, false).gameObject;
		levels.Levels02 = Add<EnhanceScrollViewHorizontal>("Levels02", levels, false).gameObject;
		levels.Levels03 = Add<EnhanceScrollViewHorizontal>("Levels03", levels, false).gameObject;
		levels.totalcashText = Add<Text>("LevelCash", levels);
		var settings = Add<SettingsMenuController>("Settings", null, false);
		settings.TotalCoinsText = Add<Text>("SettingsCoins", settings);
		settings.musicScrollbar = Add<Scrollbar>("MusicScrollbar", settings);
		// The scrollbars reach the settings menu only through these listeners, which are added in
		// code.
		settings.musicScrollbar.onValueChanged.AddListener(settings.MusicValueChanged);
		settings.soundScrollbar = Add<Scrollbar>("SoundScrollbar", settings);
		settings.soundScrollbar.onValueChanged.AddListener(settings.SoundValueChanged);
		var store = Add<CashStoreScript>("CashStore", null, false);
		store.TotalCoinsText = Add<Text>("StoreCoins", store);
		// MainMenu lists the menus it may switch to, and TopStack starts as the menu in focus.
		main.LegalMenus = new IMenuController[] { levels, settings, store };
		manager.TopStack = main;
		manager.MenuControllers = new IMenuController[] { main, levels, settings, store };
		manager.SubMenus = new IMenuController[] { settings, store };
	}

	static void Hunt()
	{
		var manager = Managers();
		var player = Make("Player");
		player.tag = "Player";
		// Four weapon flags, all false.
		player.AddComponent<weaponselector>().HaveWeapons = new bool[4];
		player.AddComponent<MyWeaponSettings>();
		Add<AudioSource>("GunSound").gameObject.AddComponent<SOUNDScript>();
		// 35 spawn points sit on a 7 by 5 grid, 20 apart: i % 7 picks the column, with x from -60
		// to 60; i / 7 picks the row, with z from 40 to 120; and y cycles 1, 2, 3. SpawnPoint8
		// sits at (-40, 3, 60).
		var spawnPoints = new GameObject[35];
		for (int i = 0; i < spawnPoints.Length; i++)
		{
			spawnPoints[i] = Make("SpawnPoint" + i);
			spawnPoints[i].transform.position = new Vector3(i % 7 * 20 - 60, 1 + i % 3, i / 7 * 20 + 40);
		}
		// Prefabs stay outside Engine's object list, so Find, the show command and
		// FindObjectsOfType never see them; Instantiate copies them into the scene.
		var deadBody = Engine.Prefab("DeadAnimal");
		deadBody.AddComponent<Collider>();
		deadBody.AddComponent<Rigidbody>();
		var explosion = Engine.Prefab("Explosion");
		var animals = new GameObject[10];
		for (int i = 0; i < animals.Length; i++)
		{
			// The ten animal prefabs, Animal0 to Animal9, differ only in name; each is tagged
			// Animal and carries the same components and settings.
			animals[i] = Engine.Prefab("Animal" + i);
			animals[i].tag = "Animal";
			var attack = animals[i].AddComponent<AttackScript>();
			attack.WalkSpeed = 4;
			attack.TurnSpeed = 2;
			attack.AnimWalkSpeed = 0.3f;
			attack.AnimTurnSpeed = 0.2f;
			animals[i].AddComponent<Animation>();
			var damage = animals[i].AddComponent<DamageManager>();
			// Every animal shares one dead-body prefab and one explosion prefab.
			damage.spawnobject = deadBody.transform;
			damage.explosion = explosion;
			animals[i].AddComponent<Collider>();
			animals[i].AddComponent<Rigidbody>();
		}
		var master = Add<GameMaster>("GameMaster");
		master.spawnPoints = spawnPoints;
		master.animals = animals;
		var hud = Add<HUDMenuController>("HUD");
		hud.TimeLabel = Add<Text>("TimeLabel", hud);
		hud.BeastsLabel = Add<Text>("BeastsLabel", hud);
		var pause = Add<PauseMenuController>("PauseMenu", null, false);
		pause.totalcoinsText = Add<Text>("PauseCoins", pause);
		var freeTime = Add<FreeTimeController>("FreeTime", null, false);
		freeTime.totalcoinsText = Add<Text>("FreeTimeCoins", freeTime);
		// Level fail and level complete are plain IMenuController objects, with no behaviour
		// beyond the base menu's.
		var levelFail = Add<IMenuController>("LevelFail", null, false);
		var levelComplete = Add<IMenuController>("LevelComplete", null, false);
		freeTime.levelfailController = levelFail;
		// new[] { levelFail } is inferred as IMenuController[], so FreeTime may switch only to the
		// fail menu.
		freeTime.LegalMenus = new[] { levelFail };
		hud.LegalMenus = new IMenuController[] { pause, freeTime, levelFail, levelComplete };
		hud.FreeTimeMenu = freeTime;
		hud.LevelFailMenu = levelFail;
		hud.LevelCompleteMenu = levelComplete;
		manager.TopStack = hud;
		manager.MenuControllers = new IMenuController[] { hud, pause, freeTime, levelFail, levelComplete };
	}
}
