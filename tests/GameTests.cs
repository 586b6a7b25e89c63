/*
 * Drives the example's scenes through Application.Step and checks them by finding objects by name
 * in Application.scene. Each test begins with Load, which sends console output to a new writer so
 * printed sound lines can be searched, resets timeScale and builds a level at once. Input goes
 * through Input.SetButton and a mouse position in screen pixels, and Wait then steps sixty frames
 * per second. The engine stubs keep their state in static fields, so tests share it and parallel
 * runs are switched off. Expected scores, counts and timings follow from the numbers set in
 * Scenes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a player would.
public class GameTests {
	static GameObject Get(string name) => Application.scene.Find(g => g.name == name);
	static T Get<T>(string name) where T : class => Get(name).GetComponent<T>();
	static int Count(string name) => Application.scene.Count(g => g.name == name);
	static string Score => Get<Text>("Score").text;

	static void Wait(float seconds) {
		// The frame count is rounded, unlike the host's truncation: Wait(0.1f) steps 6 frames and
		// Wait(4.9f) steps 294.
		for (int i = (int)Math.Round(seconds * 60); i > 0; i--) {
			Application.Step();
		}
	}

	static StringWriter Load(int level) {
		var output = new StringWriter();
		// Sound lines are printed to Console.Out, so each test gets a fresh writer to search.
		Console.SetOut(output);
		// A pause left over from an earlier test would otherwise freeze every frame.
		Time.timeScale = 1;
		Scenes.Register();
		Application.LoadLevel(level);
		return output;
	}

	// World to screen pixels, by the game's camera.
	static void Mouse(float x, float y) => Input.mousePosition = new Vector3(640 + x * 18, 360 + y * 18, 0);

	static void Hold(string button, bool held, float wait) {
		Input.SetButton(button, held);
		Wait(wait);
	}

	static void Press(string button) {
		Hold(button, true, 0.1f);
		Hold(button, false, 0.1f);
	}

	static EnemyController Enemy(float x, float y) => GameObject.Instantiate(Get<WaveSpawner>("WaveSpawner").enemy, new Vector3(x, y, 0), Quaternion.identity).GetComponent<EnemyController>();

	[Fact]
	public void MenuCharacterPlaysAnAnimationWithItsSound() {
		var output = Load(0);
		// With gracePeriod 2 and animPeriod 3 from Scenes.Menu, no sound is expected by 4.9 s, but
		// one is by 5.9 s.
		Wait(4.9f);
		Assert.Empty(output.ToString());
		Wait(1);
		Assert.Contains("sound: ", output.ToString());
		var menu = Get<Main_Menu>("Monster");
		menu.gracePeriod = menu.animPeriod = 0;
		Wait(2);
		Assert.Contains("sound: clawClamp", output.ToString());
		Assert.Contains("sound: evilLaugh", output.ToString());
	}

	[Fact]
	public void MenuButtonsPlayAndExit() {
		Load(0);
		// No Step follows, so the Catapult must exist as soon as the click returns; LoadLevel
		// outside a frame loads at once.
		Scenes.Click("Play");
		Assert.NotNull(Get("Catapult"));
		Load(0);
		Scenes.Click("Exit");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void CrossHairStandsTwelveFromTheCatapultTowardTheMouse() {
		Load(1);
		var aim = Get("CrossHair").transform;
		Mouse(-23, -7);
		Wait(0.1f);
		// Mouse minus catapult is (3, 4), length 5. Scaled to 12 that gives (7.2, 9.6), and adding
		// (-26, -11) gives (-18.8, -1.4).
		Assert.Equal(-18.8f, aim.position.x, 3);
		Assert.Equal(-1.4f, aim.position.y, 3);
		Mouse(-35, 0);
		Wait(0.1f);
		Assert.Equal(-26, aim.position.x, 3);
		Assert.Equal(1, aim.position.y, 3);
	}

	[Fact]
	public void ChargingLightsTheBarsAndReleaseFiresTowardTheMouse() {
		Load(1);
		var shoot = Get<ShootController>("Catapult");
		Mouse(0, -11);
		// Held 0.4 s past maxShootTime, all five bars are expected to be lit.
		Hold("Fire1", true, 0.4f + shoot.maxShootTime);
		Assert.True(new[] { shoot.power1, shoot.power2, shoot.power3, shoot.power4, shoot.power5 }.All(bar => bar.activeSelf));
		Hold("Fire1", false, 0.05f);
		Assert.False(shoot.power1.activeSelf || shoot.power5.activeSelf);
		Assert.Equal(1, Count("Projectile(Clone)"));
		var velocity = Get<Rigidbody2D>("Projectile(Clone)").velocity;
		Assert.True(velocity.x > 20 && Math.Abs(velocity.y) < 1);
	}

	[Fact]
	public void ShotRules() {
		Load(1);
		Mouse(0, -11);
		Hold("Fire1", true, 1);
		Hold("Fire1", false, 0.05f);
		// A second press 0.05 s after the release is expected to add no projectile while the first
		// one lives.
		Press("Fire1");
		Assert.Equal(1, Count("Projectile(Clone)"));
		// Aimed low and behind the catapult, into the ground: the shot is expected to be gone
		// within 2 s with no score.
		Mouse(-20, -20);
		Hold("Fire1", true, 1);
		Hold("Fire1", false, 2);
		Assert.Equal(0, Count("Projectile(Clone)"));
		Assert.Equal("SCORE: 0", Score);
	}

	[Fact]
	public void TwoHitsKillAnEnemy() {
		Load(1);
		Mouse(0, -11);
		Hold("Fire1", true, 1.1f);
		var enemy = Enemy(-16, -11);
		Hold("Fire1", false, 0.5f);
		Assert.Equal("SCORE: 5", Score);
		Assert.Equal(5, enemy.health);
		Assert.Equal(1, Count("plus5(Clone)"));
		Hold("Fire1", true, 1.1f);
		Hold("Fire1", false, 0.5f);
		Assert.Equal("SCORE: 10", Score);
		Wait(enemy.deathPeriod);
		Assert.Equal("SCORE: 20", Score);
		Assert.Equal(1, Count("plus10(Clone)"));
		Assert.Equal(0, Count("Enemy(Clone)"));
	}

	[Fact]
	public void EnemyAttacksTheCastleThenWalksOn() {
		var output = Load(1);
		var castle = Get<CastleController>("Castle");
		castle.health = 10;
		// The enemy starts already inside the castle trigger: the half-sizes (1, 1.5) and (4, 6)
		// sum to 5 and 7.5, more than the gaps of 4.5 and 4.5.
		var enemy = Enemy(-19.5f, -14.5f);
		Wait(0.9f);
		Assert.Equal(10, castle.health);
		Wait(0.2f);
		Assert.Equal(5, castle.health);
		Assert.Equal(1, Count("minus5(Clone)"));
		Assert.Contains("sound: castleHit", output.ToString());
		Wait(1.2f);
		Assert.Null(Get("Castle"));
		Assert.Equal(-2, enemy.speed);
		Assert.True(enemy.anim.GetBool("isWalking") && !enemy.anim.GetBool("isAttacking"));
	}

	[Fact]
	public void WavesComeAndTheNextLevelScores() {
		Load(1);
		var spawner = Get("WaveSpawner").transform;
		Wait(9);
		Assert.True(spawner.position.x > 22);
		Wait(2);
		Assert.Equal(1, Count("Enemy(Clone)"));
		Wait(2);
		Assert.True(spawner.position.x < 21);
		Wait(45);
		Assert.Equal(9, Count("Enemy(Clone)"));
		Assert.Equal("SCORE: 1000", Score);
	}

	[Fact]
	public void HighScoreFollowsAndOutlivesRestart() {
		Load(1);
		// PlayerPrefs outlives loads and tests, so the stored high score is reset first.
		PlayerPrefs.SetInt("HighScore", 0);
		ScoreController.SC.increaseScoreLevel(5);
		Wait(0.1f);
		Assert.Equal("HIGHSCORE: 5", Get<Text>("HighScore").text);
		Press("Pause");
		Scenes.Click("Restart");
		Wait(0.1f);
		Assert.Equal("SCORE: 0", Score);
		Assert.Equal("HIGHSCORE: 5", Get<Text>("HighScore").text);
	}

	[Fact]
	public void PauseStopsTimeAndMainMenuStartsItAgain() {
		Load(1);
		var pause = Get<PauseMenu>("PauseMenu");
		var cloud = Get("Cloud").transform;
		Press("Pause");
		float x = cloud.position.x;
		Wait(1);
		// A timeScale of 0 makes deltaTime 0, so frames run but the cloud stays put.
		Assert.True(Time.timeScale == 0 && pause.PauseUI.activeSelf && cloud.position.x == x);
		Press("Pause");
		Assert.True(Time.timeScale == 1 && !pause.PauseUI.activeSelf && cloud.position.x != x);
		Press("Pause");
		Scenes.Click("Resume");
		Wait(0.1f);
		Assert.True(Time.timeScale == 1 && !pause.PauseUI.activeSelf);
		Press("Pause");
		Scenes.Click("MainMenu");
		cloud = Get("Cloud").transform;
		x = cloud.position.x;
		Wait(1);
		Assert.NotEqual(x, cloud.position.x);
	}

	[Fact]
	public void PopupsRiseFadeAndGo() {
		Load(1);
		var popup = GameObject.Instantiate(Get<LevelController>("LevelController").plus1000, new Vector3(), Quaternion.identity);
		Wait(1);
		Assert.Equal(1, popup.transform.position.y, 1);
		Assert.Equal(0.5f, popup.GetComponent<SpriteRenderer>().color.a, 1);
		Wait(1.1f);
		Assert.Null(Get("plus1000(Clone)"));
	}

	[Fact]
	public void CloudsGoBackToTheirStartingPoint() {
		Load(0);
		foreach (var cloud in Application.scene.Select(g => g.GetComponent<CloudMover>()).Where(c => c != null)) {
			// The cloud starts just short of maxPoint, so 0.2 s carries it past, and it is
			// expected back at startingPoint to the nearest unit.
			cloud.transform.position = new Vector3(cloud.maxPoint - cloud.speed * 0.1f, 0, 0);
			Wait(0.2f);
			Assert.Equal(cloud.startingPoint, cloud.transform.position.x, 0);
		}
	}
}
