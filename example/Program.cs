// The start: plays the engine's part. It builds the three scenes the game loads from the game's own
// scripts, wired the way they find each other, runs their frames and passes on the player's
// commands, one a line on standard input. Art and sounds are named blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The BtnController on the GamePlay scene's Controls object. The guns' FireButton, the pause
	/// button and the menu buttons all go through it, and Fire calls it directly. Fire uses it only
	/// after finding an active Fire object, and only GamePlay makes one.
	/// </summary>
	static BtnController controls;
	/// <summary>
	/// Gun and RocketGun of the latest GamePlay build, in that order. Aim turns both at once.
	/// </summary>
	static GameObject[] guns;

	public static void Main()
	{
		// Scenes are in build order, so LoadLevel(0) is MainMenu, 1 is LevelSelection and 2 is
		// GamePlay. Start builds scene 0 before the first line is read.
		Engine.Start(("MainMenu", MainMenu), ("LevelSelection", LevelSelection), ("GamePlay", GamePlay));
		string line;
		// Reading stops at end of input, at "quit", or once Application.Quit sets Engine.quit
		// during a frame.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// At most two parts: the command word and the rest, which stays whole even if it has
			// spaces. An empty line gives one empty word and lands in default.
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1] : "";
			KeyCode key;
			float seconds;
			Action input = null;
			// Commands that act on the game set input, which runs inside the next frame. "key"
			// only adds to Engine.keys for that frame. A when guard that fails, such as "key
			// Space" (KeyCode has only Escape) or "wait x", falls through to default.
			switch (words[0])
			{
				case "click": input = () => Click(arg); break;
				case "toggle" when arg == "music" || arg == "sound": input = () => Flip(arg == "music" ? "Music" : "Sound"); break;
				case "key" when Enum.TryParse(arg, out key): Engine.keys.Add(key); break;
				case "fire" when arg == "down" || arg == "up": input = () => Fire(arg == "down"); break;
				case "wait" when float.TryParse(arg, out seconds):
					// Runs frames for i = 1 while i is below seconds / Step, and the frame after
					// the switch adds one more. So "wait 0.5" comes to about 30 frames of 1/60 s.
					// Time.deltaTime scales with timeScale, so at scale 0 these frames pass with
					// no game time.
					for (int i = 1; i < seconds / Engine.Step; i++) Engine.Frame();
					break;
				case "aim": input = () => Aim(arg); break;
				// Runs only the usual frame. The screen is printed after it.
				case "look": break;
				case "quit": return;
				// continue skips the frame, so an unknown line changes nothing.
				default: Console.WriteLine("unknown command: " + line); continue;
			}
			// The input runs after this frame's Starts and before its Updates. Keys are cleared
			// afterwards, so a key is seen for one frame only.
			bool loaded = Engine.Frame(input);
			Engine.keys.Clear();
			// A scene just loaded shows after its first frame.
			if (loaded) Engine.Frame();
			// Printed after any scene load and its extra frame, so it shows the new scene.
			if (words[0] == "look") Look();
		}
	}

	/// <summary>
	/// Find sees only active objects, so buttons in a hidden menu count as absent. A Button with no
	/// onClick, like the gameplay Fire button, is also reported as missing.
	/// </summary>
	static void Click(string name)
	{
		GameObject o = GameObject.Find(name);
		Button button = o ? o.GetComponent<Button>() : null;
		if (!button || button.onClick == null) Console.WriteLine("no button " + name);
		else if (!button.interactable) Console.WriteLine(name + " is locked");
		else button.onClick();
	}

	/// <summary>
	/// isOn changes before onValueChanged runs, so the handler reads the new value, as after a real
	/// tap.
	/// </summary>
	static void Flip(string name)
	{
		GameObject o = GameObject.Find(name);
		if (!o) { Console.WriteLine("no toggle " + name); return; }
		Toggle toggle = o.GetComponent<Toggle>();
		toggle.isOn = !toggle.isOn;
		toggle.onValueChanged();
	}

	/// <summary>Turns the guns to face that enemy, as the player's drag of the turret would.</summary>
	static void Aim(string name)
	{
		// Only an active object tagged Enemy qualifies. LookAt points each gun's forward at the
		// enemy's centre, and GunController casts its ray along that forward.
		GameObject enemy = GameObject.Find(name);
		if (!enemy || enemy.tag != "Enemy") Console.WriteLine("no enemy " + name);
		else foreach (GameObject gun in guns) gun.transform.LookAt(enemy.transform);
	}

	static void Fire(bool down)
	{
		// Refused when no active Fire exists, as outside GamePlay or while its Hood parent is
		// inactive.
		if (!GameObject.Find("Fire")) Console.WriteLine("no button Fire");
		else if (down) controls.OnPointerDown(new BaseEventData());
		else controls.OnPointerUp(new BaseEventData());
	}

	/// <summary>Prints the screen, one item a line.</summary>
	static void Look()
	{
		// Gizmos are drawn first, so the gizmo list printed at the end is this call's. ship is the
		// Player-tagged object, which only GamePlay creates, as it does the enemies measured
		// against it.
		Engine.DrawGizmos();
		Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		GameObject ship = GameObject.FindWithTag("Player");
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy).ToArray())
		{
			Text text = o.GetComponent<Text>();
			Button button = o.GetComponent<Button>();
			Toggle toggle = o.GetComponent<Toggle>();
			AudioSource audio = o.GetComponent<AudioSource>();
			Animation animation = o.GetComponent<Animation>();
			EnemyAI soldier = o.GetComponent<EnemyAI>();
			if (text && text.enabled) Console.WriteLine("text " + o.name + ": " + text.text);
			if (button) Console.WriteLine("button " + o.name + (button.interactable ? "" : " (locked)"));
			if (toggle) Console.WriteLine("toggle " + o.name + (toggle.isOn ? " on" : " off"));
			if (audio && audio.isPlaying) Console.WriteLine("sound " + o.name + " playing " + audio.clip.name);
			if (audio && audio.shots > 0) Console.WriteLine("sound " + o.name + " played " + audio.lastShot.name + " x" + audio.shots);
			if (animation && animation.playing != null) Console.WriteLine("animation " + o.name + " " + animation.playing);
			if (soldier || o.GetComponent<PiratesAI>())
				Console.WriteLine("enemy " + o.name + " at " + Vector3.Distance(o.transform.position, ship.transform.position).ToString("0.0")
					+ (soldier && soldier.Spark.activeSelf ? ", spark" : ""));
		}
		// GUI.drawn holds what OnGUI drew in the last frame, since Engine clears it each frame.
		if (GUI.drawn.Count > 0) Console.WriteLine("crosshair drawn");
		foreach (string gizmo in Gizmos.drawn) Console.WriteLine("gizmo " + gizmo);
	}

	/// <summary>
	/// Parent is set before SetActive, because SetActive(true) wakes the object only if its whole
	/// chain is active. While a scene is being built, Engine holds off every Awake until the build
	/// ends.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Each call makes a new clip. Only its name is ever printed.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static AudioSource Sound(GameObject o, string clip)
	{
		AudioSource audio = o.AddComponent<AudioSource>();
		audio.clip = Clip(clip);
		return audio;
	}

	static Text Label(string name, Transform parent, string value = "")
	{
		Text text = Make(name, parent).AddComponent<Text>();
		text.text = value;
		return text;
	}

	static Button Press(string name, Transform parent, Action click)
	{
		Button button = Make(name, parent).AddComponent<Button>();
		button.onClick = click;
		return button;
	}

	/// <summary>
	/// Gives the controller an AudioSource with a Click clip, and a separate btnClick clip of the
	/// same name.
	/// </summary>
	static BtnController Controller(GameObject o)
	{
		BtnController controller = o.AddComponent<BtnController>();
		Sound(o, "Click");
		controller.btnClick = Clip("Click");
		return controller;
	}

	static void MainMenu()
	{
		GameObject menu = Make("MainMenu");
		BtnController c = Controller(menu);
		// Each foreach pass has its own name variable, so each lambda passes its own button's
		// name.
		foreach (string name in new[] { "Play", "Rate", "More" }) Press(name, menu.transform, () => c.ButtonControls(name));
		c.btnMusic = Make("Music", menu.transform).AddComponent<Toggle>();
		c.btnMusic.onValueChanged = c.ToggleMusic;
		c.btnSound = Make("Sound", menu.transform).AddComponent<Toggle>();
		c.btnSound.onValueChanged = c.ToggleSound;
		Sound(Make("MainMenu Music"), "MenuMusic").gameObject.AddComponent<GameMusicONOFF>();
		Make("Game Manager").AddComponent<GameManagement>().BestScore = Label("Best Score", menu.transform);
	}

	static void LevelSelection()
	{
		// Buttons are named "1" to "8", each with its own controller.
		for (int level = 1; level <= 8; level++)
		{
			GameObject o = Make(level.ToString());
			Button button = o.AddComponent<Button>();
			BtnController c = Controller(o);
			// A copy per pass. Otherwise the lambdas would share level, which is 9 once the loop
			// ends, and every button would pick level 9.
			int chosen = level;
			button.onClick = () => c.LevelSetting(chosen);
		}
		Make("Ads").AddComponent<adsController>().admobBanner = Make("Admob").AddComponent<GoogleMobileAdsDemoScript>();
	}

	/// <summary>
	/// Order matters: controls must be set before Gun is called, because Gun copies it into each
	/// GunController.
	/// </summary>
	static void GamePlay()
	{
		GameObject ship = Make("Player Ship");
		ship.tag = "Player";
		Sound(ship, "ShipEngine");
		ship.AddComponent<SoundControl>();
		GameObject hood = Make("Hood");
		Make("HoodControl").AddComponent<HideHood>().Hood = hood;
		Make("Admob").AddComponent<GoogleMobileAdsDemoScript>();
		Make("SecondCam");
		Make("Main Camera").AddComponent<GameGUI>().crossHair = new Texture { name = "CrossHair" };
		controls = Controller(Make("Controls"));
		Press("Pause", hood.transform, () => controls.ButtonControls("Pause"));
		// A Fire button with no onClick. Click refuses it, and firing goes through the fire
		// command instead.
		Make("Fire", hood.transform).AddComponent<Button>();

		GameManagement game = Make("Game Manager").AddComponent<GameManagement>();
		game.Score = Label("Score", hood.transform, "0");
		game.TotalEnemies = Label("Total Enemies", hood.transform);
		game.EnemiesKill = Label("Enemies Killed", hood.transform, "0");
		game.playerHealthG = Label("Health", hood.transform, "100");
		game.playerHealthS = Label("Low Health", hood.transform);
		// The dead body is a prefab: kept out of play under an inactive holder, as an asset would be.
		GameObject body = Make("Dead Body", Make("Prefabs", null, false).transform);
		body.AddComponent<Animation>();
		body.AddComponent<PlayAnimations>().deadbody = body.transform;
		body.AddComponent<DestroyInSeconds>().second = 3;
		// Only Gun leaves a dead body; RocketGun gets none. Gun scores 10 a kill and RocketGun 20,
		// both with range 100.
		game.Gun = Gun("Gun", 100, 10, body);
		game.RocketGun = Gun("RocketGun", 100, 20, null);
		guns = new[] { game.Gun, game.RocketGun };

		MenuManager menus = Make("Menu Manager").AddComponent<MenuManager>();
		// Slots 0 and 1 stay null. The three menus start inactive.
		menus.MenuList = new GameObject[5];
		menus.MenuList[2] = Menu("PauseMenu", "Resume", "Retry", "Menu");
		menus.MenuList[3] = Menu("GameOver", "Retry", "Menu");
		menus.MenuList[4] = Menu("LevelComplete", "Next", "Retry", "Menu");

		// As many enemies as SetLevels counts for each level: soldiers at 15, 25, 35... units for
		// levels 1-4, pirate boats 150 units off for levels 5-8, fanned out in front of the ship.
		int[] counts = { 4, 5, 7, 4, 2, 3, 4, 5 };
		// Level holders start inactive, so their enemies are neither found nor run until a level
		// is switched on.
		game.Levels = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			game.Levels[i] = Make("Level" + (i + 1), null, false);
			for (int j = 0; j < counts[i]; j++)
			{
				GameObject enemy = Make((i < 4 ? "Soldier" : "Pirate") + (j + 1), game.Levels[i].transform);
				enemy.tag = "Enemy";
				// Physics.Raycast tests against this radius: 1 for soldiers, 4 for pirate boats.
				enemy.AddComponent<SphereCollider>().radius = i < 4 ? 1 : 4;
				// Angles are spread 0.4 apart around zero. Four enemies get -0.6, -0.2, 0.2 and
				// 0.6 radians, so level 1's first soldier, 15 units off at -0.6, stands near
				// (-8.5, 0, 12.4).
				double angle = (j - (counts[i] - 1) / 2.0) * 0.4;
				float distance = i < 4 ? 15 + 10 * j : 150;
				enemy.transform.position = new Vector3((float)Math.Sin(angle), 0, (float)Math.Cos(angle)) * distance;
				if (i >= 4) enemy.AddComponent<PiratesAI>();
				else Soldier(enemy, ship.transform);
			}
		}
	}

	/// <summary>
	/// Reads the static controls, so it must run after controls is set for this build.
	/// </summary>
	static GameObject Gun(string name, float range, int points, GameObject deadBody)
	{
		GameObject gun = Make(name);
		gun.AddComponent<FiringScript>();
		Sound(gun, name + "Shot");
		GunController controller = gun.AddComponent<GunController>();
		controller.FireButton = controls;
		controller.Range = range;
		controller.Points = points;
		controller.DeadBody = deadBody;
		return gun;
	}

	/// <summary>
	/// The menu root starts inactive. Each button calls the shared controller with its own label.
	/// </summary>
	static GameObject Menu(string name, params string[] buttons)
	{
		GameObject menu = Make(name, null, false);
		foreach (string button in buttons) Press(button, menu.transform, () => controls.ButtonControls(button));
		return menu;
	}

	/// <summary>
	/// Spark starts inactive; Look reports "spark" once something activates it. The AudioSource
	/// gets no clip.
	/// </summary>
	static void Soldier(GameObject enemy, Transform ship)
	{
		EnemyAI ai = enemy.AddComponent<EnemyAI>();
		ai.Myself = enemy.transform;
		ai.Player = ship;
		ai.Spark = Make("Spark", enemy.transform, false);
		ai.FiringSound = Clip("Gunshot");
		enemy.AddComponent<Animation>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<DrawGizmos>();
	}
}
