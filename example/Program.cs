// The host's part, which Unity plays in the real game: builds the two scenes in code and plays them from typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Register must come first: Load calls levels[loadedLevel], and that array is only set there.
Scenes.Register();
// Index 0 is Menu in the array Register builds. Called outside a frame, the level is built at
// once.
Application.LoadLevel(0);
// The loop ends at end of input or once Application.Quit has set quitting.
for (string line; !Application.quitting && (line = Console.ReadLine()) != null;) {
	// Runs of spaces give no empty words. A blank line gives no words at all, so w[0] throws
	// IndexOutOfRangeException, which is reported below as unreadable.
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		// Lines starting with # are comments and do nothing.
		if (line.StartsWith("#")) {
		} else if (w[0] == "mouse") {
			// These are screen pixels, not world units: with the 1280 by 720 screen and
			// orthographicSize 20, 720 pixels span 40 units, so 18 pixels make a unit and (640,
			// 360) is the camera centre.
			Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
		} else if (w[0] is "down" or "up" && w[1] is "Fire1" or "Pause") {
			// The change is dated to the next frame, so GetButtonDown sees it only after a
			// following wait.
			Input.SetButton(w[1], w[0] == "down");
		} else if (w[0] == "click") {
			// Click gives false for a name the loaded level has not registered, or for one whose
			// gate object is inactive, such as Resume while PauseUI is hidden.
			if (!Scenes.Click(w[1])) {
				Console.WriteLine("error: no active button " + w[1]);
			}
		} else if (w[0] == "wait") {
			// Sixty frames per second, truncated: wait 0.5 steps 30 frames and wait 0.01 steps
			// none. Frames still run while timeScale is 0, with a zero deltaTime.
			for (int i = (int)(float.Parse(w[1]) * 60); i > 0 && !Application.quitting; i--) {
				Application.Step();
			}
		} else if (w[0] == "show") {
			// Prefabs were taken out of the scene, so only their instantiated clones are listed.
			foreach (var g in Application.scene.Where(g => g.activeSelf)) {
				var p = g.transform.position;
				Console.WriteLine($"{g.name} ({p.x:0.#}, {p.y:0.#}) {g.GetComponent<Text>()?.text}");
			}
		} else {
			throw new FormatException();
		}
	} catch (Exception e) when (e is FormatException or IndexOutOfRangeException) {
		Console.WriteLine("error: cannot read: " + line);
	}
}

public static class Scenes {
	// The loaded level's buttons: each clickable while its gate object is active.
	public static Dictionary<string, (GameObject gate, Action click)> buttons = new();

	/// <summary>
	/// Positions in this array are the level numbers used by LoadLevel and by ChangeToScene(1).
	/// </summary>
	public static void Register() => Application.levels = new Action[] { Menu, Game };

	public static bool Click(string name) {
		if (!buttons.TryGetValue(name, out var b) || !b.gate.activeSelf) {
			return false;
		}
		b.click();
		return true;
	}

	static void Menu() {
		Setup();
		var monster = Make("Monster", 0, -8);
		var anim = monster.AddComponent<Animator>();
		// Turning Action1 true on this Animator sends the message Snap to the Monster's scripts,
		// and Action2 sends Laugh.
		anim.events["Action1"] = "Snap";
		anim.events["Action2"] = "Laugh";
		var menu = monster.AddComponent<Main_Menu>();
		menu.anim = anim;
		menu.gracePeriod = 2;
		menu.animPeriod = 3;
		var sound = monster.AddComponent<Sound>();
		sound.soundPlayer = monster.AddComponent<AudioSource>();
		sound.clawClamp = Clip("clawClamp");
		sound.evilLaugh = Clip("evilLaugh");
		var change = Make("ChangeScene", 0, 0).AddComponent<ChangeScene>();
		buttons["Play"] = (change.gameObject, () => change.ChangeToScene(1));
		buttons["Exit"] = (change.gameObject, change.ExitGame);
	}

	static void Game() {
		Setup();
		// The ground is 100 by 2 at y -17, so its top edge is at y -16.
		Make("Ground", 0, -17, "Ground").AddComponent<BoxCollider2D>().size = new Vector2(100, 2);
		var castle = Make("Castle", -24, -10, "Castle");
		var wall = castle.AddComponent<BoxCollider2D>();
		wall.size = new Vector2(8, 12);
		// As a trigger, anything reaching the castle is reported by OnTriggerEnter2D, not
		// OnCollisionEnter2D.
		wall.isTrigger = true;
		castle.AddComponent<CastleController>().health = 100;

		// Out of the scene, the prefab gets no Start, Update or physics until Instantiate copies
		// it.
		var projectile = Prefab("Projectile");
		projectile.AddComponent<Rigidbody2D>();
		projectile.AddComponent<CircleCollider2D>();
		projectile.AddComponent<ProjectileController>().velocity = 1000;
		var effect = projectile.AddComponent<ProjectileEffect>();
		effect.diePeriod = 1;
		effect.plus5 = Popup("plus5");

		var catapult = Make("Catapult", -26, -11);
		var shoot = catapult.AddComponent<ShootController>();
		shoot.projectile = projectile;
		shoot.maxShootTime = 1;
		// Bars 1 to 5 stack at x -30, from y -15 up to -11, and start hidden.
		var bars = Enumerable.Range(1, 5).Select(i => Make("Power" + i, -30, -16 + i)).ToArray();
		foreach (var bar in bars) {
			bar.SetActive(false);
		}
		(shoot.power1, shoot.power2, shoot.power3, shoot.power4, shoot.power5) = (bars[0], bars[1], bars[2], bars[3], bars[4]);
		// The cross-hair starts twelve units right of the catapult at (-26, -11).
		shoot.targetAim = Make("CrossHair", -14, -11);
		shoot.targetAim.AddComponent<CrossHair>().catapault = catapult;

		var enemy = Prefab("Enemy", "Enemy");
		enemy.AddComponent<Rigidbody2D>().gravityScale = 0;
		enemy.AddComponent<BoxCollider2D>().size = new Vector2(2, 3);
		enemy.AddComponent<Animator>();
		var enemyController = enemy.AddComponent<EnemyController>();
		enemyController.deathPeriod = 1;
		enemyController.minus5 = Popup("minus5");
		enemyController.plus10 = Popup("plus10");
		var spawner = Make("WaveSpawner", 20, -9).AddComponent<WaveSpawner>();
		spawner.enemy = enemy;
		spawner.speedForward = spawner.speedBack = 5;
		spawner.movementGoal = 30;
		var level = Make("LevelController", 0, 0).AddComponent<LevelController>();
		level.waveSpawner = spawner.gameObject;
		level.plus1000 = Popup("plus1000");

		var score = Make("ScoreController", 0, 0).AddComponent<ScoreController>();
		score.currentScoreUI = Make("Score", -30, 18).AddComponent<Text>();
		score.highScoreUI = Make("HighScore", 20, 18).AddComponent<Text>();
		var audio = Make("AudioController", 0, 0);
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioController>().soundEffects = new[] { Clip("castleHit"), Clip("enemyDeath"), Clip("shot") };
		var pause = Make("PauseMenu", 0, 0).AddComponent<PauseMenu>();
		pause.PauseUI = Make("PauseUI", 0, 0);
		// The four pause buttons answer only while PauseUI is active.
		buttons["Resume"] = (pause.PauseUI, pause.Resume);
		buttons["Restart"] = (pause.PauseUI, pause.Restart);
		buttons["MainMenu"] = (pause.PauseUI, pause.MainMenu);
		buttons["Quit"] = (pause.PauseUI, pause.Quit);
	}

	// A camera that shows about x -35..35 and y -20..20, and two clouds.
	static void Setup() {
		// Forgets the previous level's buttons, whose objects Load has destroyed.
		buttons.Clear();
		var camera = Make("Camera", 0, 0).AddComponent<Camera>();
		camera.orthographicSize = 20;
		camera.transform.position = new Vector3(0, 0, -10);
		// With speed -1 this cloud runs from x 40 toward -40; the next cloud runs the other way.
		Cloud(14, -1, 40, -40);
		Cloud(10, 1, -40, 40);
	}

	static void Cloud(float y, float speed, float startingPoint, float maxPoint) {
		var cloud = Make("Cloud", 0, y).AddComponent<CloudMover>();
		cloud.speed = speed;
		cloud.left = speed < 0;
		cloud.startingPoint = startingPoint;
		cloud.maxPoint = maxPoint;
	}

	static GameObject Make(string name, float x, float y, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	// A prefab is kept out of the scene until it is instantiated.
	static GameObject Prefab(string name, string tag = "Untagged") {
		var g = Make(name, 0, 0, tag);
		// Undoes the Application.scene.Add done by the GameObject constructor.
		Application.scene.Remove(g);
		return g;
	}

	static GameObject Popup(string name) {
		var g = Prefab(name);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<CheckpointTextController>();
		return g;
	}

	/// <summary>
	/// A clip holds only its name, which AudioSource prints as a sound line.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };
}
