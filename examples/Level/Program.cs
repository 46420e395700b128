// The start: does the engine's part and no more. It builds "Level1", as its scene would, when the
// stand-in loads it, runs frames at 60 a second and plays the typed commands, one a line:
// press X Y, drag X Y, release X Y (the left mouse button at screen pixel X,Y, one frame each) and wait S.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program {
	//The level's prefabs, assets as in Unity: made once, copied by the scripts
	static readonly GameObject fireball = Projectile("fireball", "PlayerProjectile");
	static readonly GameObject iceball = Projectile("iceball", "IceProjectile");
	static readonly GameObject bat = Bat();

	static void Main() {
		// This is subscribed before the first LoadScene so that load is caught too. Any later load
		// of Level1, such as the one RestartOnDeath is set to make, builds the level again.
		SceneManager.sceneLoaded += (scene, mode) => {
			if (scene.name == "Level1") {
				BuildLevel1();
			}
		};
		SceneManager.LoadScene("Level1");
		// One 1/60 s frame runs before the hero is looked up, so the load has had a frame to take
		// effect.
		Engine.RunFrame(1 / 60f);
		GameObject hero = GameObject.Find("hero");
		Vector2 centre = ToScreen(hero.transform.position);
		// The pixel radius is the screen x distance from the centre to the circle's rightmost
		// point. The hero at 3,3 with radius 1 gives centre 144,144 and radius 48 px.
		float radius = ToScreen(hero.transform.position + new Vector3(hero.GetComponent<CircleCollider2D>().radius, 0, 0)).x - centre.x;
		Console.WriteLine($"hero's circle on the screen: centre {centre.x:0},{centre.y:0} px, radius {radius:0} px");
		string line;
		// The loop ends at the end of input, or once the application has been asked to quit.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			// Numbers are parsed with the invariant culture, so 1.5 works under any locale. An
			// index past the last word throws IndexOutOfRangeException, which is caught below.
			float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
			try {
				// Each mouse command runs exactly one frame, so the scripts see that press, move
				// or release in a single Update.
				switch (words[0]) {
					case "press": Input.PressMouse(Number(1), Number(2)); Engine.RunFrame(1 / 60f); break;
					case "drag": Input.MoveMouse(Number(1), Number(2)); Engine.RunFrame(1 / 60f); break;
					case "release": Input.ReleaseMouse(Number(1), Number(2)); Engine.RunFrame(1 / 60f); break;
					case "wait": Engine.Run(Number(1)); break;
					default: throw new FormatException();
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { //an unknown command, or a number missing or not a number
				Console.WriteLine("commands: press X Y, drag X Y, release X Y, wait S");
				continue;
			}
			Console.WriteLine(Status());
		}
	}

	/// <summary>
	/// Maps a world point to pixels linearly between the world points under the screen's
	/// bottom-left and top-right corners, dropping z. With BuildLevel1's camera the origin is 0,0,
	/// so world 2,1 gives 96,48.
	/// </summary>
	static Vector2 ToScreen(Vector3 world) {
		Vector3 origin = Camera.main.ScreenToWorldPoint(Vector3.zero), corner = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		return new Vector2((world.x - origin.x) / (corner.x - origin.x) * Screen.width, (world.y - origin.y) / (corner.y - origin.y) * Screen.height);
	}

	static string Status() {
		string scene = SceneManager.GetActiveScene().name;
		if (scene != "Level1") {
			return $"scene {scene}: empty";
		}
		GameObject hero = GameObject.Find("hero");
		// Once the hero is gone Find gives null, which reads as false here and prints hero dead.
		string heroText = hero ? $"hero health {hero.GetComponent<HealthController>().health}, stamina {hero.GetComponent<StaminaController>().currentStamina:0}" : "hero dead";
		// Relies on the ProgressBar-tagged object that BuildLevel1 makes.
		Slider bar = GameObject.FindGameObjectWithTag("ProgressBar").GetComponent<Slider>();
		int projectiles = GameObject.FindGameObjectsWithTag("PlayerProjectile").Length + GameObject.FindGameObjectsWithTag("IceProjectile").Length;
		return $"scene {scene} | {heroText} | enemies {GameObject.FindGameObjectsWithTag("Enemy").Length} | progress {bar.value:0}/{bar.maxValue:0} | projectiles {projectiles}";
	}

	static GameObject Make(string name, float x, float y, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Both kinds are 0.3-unit triggers with Delay set to 2. The iceball alone gets
	/// FrostProjectileBehavior aimed at the Enemy tag, and the fireball gets ExplosionDamager.
	/// </summary>
	static GameObject Projectile(string name, string tag) {
		GameObject go = Engine.Prefab(name);
		go.tag = tag;
		go.AddComponent<Rigidbody2D>();
		CircleCollider2D circle = go.AddComponent<CircleCollider2D>();
		circle.radius = 0.3f;
		circle.isTrigger = true;
		if (tag == "IceProjectile") {
			go.AddComponent<FrostProjectileBehavior>().enemyTriggeringTag = "Enemy";
		} else {
			go.AddComponent<ExplosionDamager>();
		}
		go.AddComponent<DestroyAfterDelay>().Delay = 2f;
		return go;
	}

	static GameObject Bat() {
		GameObject go = Engine.Prefab("bat");
		go.tag = "Enemy";
		GameObject iceBlock = Engine.Prefab("ice block");
		iceBlock.AddComponent<SpriteRenderer>();
		// The ice block is a child, so it moves with the bat; FreezeController is handed it.
		iceBlock.transform.parent = go.transform;
		go.AddComponent<CircleCollider2D>().radius = 0.5f;
		go.AddComponent<FindPlayerTransform>();
		go.GetComponent<MoveTowardsTransform>().speed = 1.5f;
		go.AddComponent<HealthController>().health = 1;
		go.AddComponent<FreezeController>().iceBlockSprite = iceBlock;
		EnemyAttackBehavior attack = go.AddComponent<EnemyAttackBehavior>();
		attack.attackRateInSeconds = 1f;
		attack.destroyAfterAttackingTag1 = false;
		go.AddComponent<ProgressWhenDestroyed>();
		return go;
	}

	//Level1 as its scene holds it; the world's 0,0 is the screen's bottom-left corner, 48 pixels a unit
	static void BuildLevel1() {
		// The camera sits at half the screen in units, and orthographicSize is half the height.
		// The view is therefore Screen.height/48 units tall, 48 pixels a unit, with its
		// bottom-left at 0,0. On a 960 by 540 screen it sits at 10, 5.625 and sees 0..20 by
		// 0..11.25.
		Camera camera = Make("Main Camera", Screen.width / 96f, Screen.height / 96f, "MainCamera").AddComponent<Camera>();
		camera.orthographicSize = Screen.height / 96f;

		GameObject sound = Make("SoundManager", 0, 0);
		SoundManager manager = sound.AddComponent<SoundManager>();
		manager.efxSource = sound.AddComponent<AudioSource>();
		manager.efxRandSource = sound.AddComponent<AudioSource>();
		manager.musicSource = sound.AddComponent<AudioSource>();
		// Four separate AudioSource components fill the four fields, so each can play, pause or
		// stop on its own.
		manager.neverOffSource = sound.AddComponent<AudioSource>();

		GameObject save = Make("SaveSystem", 0, 0);
		save.AddComponent<SaveSystem>();
		save.AddComponent<SaveProgressHelper>().levelUnlocked = 1;

		GameObject hero = Make("hero", 3, 3, "Player");
		hero.AddComponent<CircleCollider2D>().radius = 1f;
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Animator>();
		InputController input = hero.AddComponent<InputController>();
		StaminaController stamina = hero.AddComponent<StaminaController>();
		stamina.infinateStaminaMode = false;
		hero.AddComponent<HealthController>().health = 3;
		// Two shooters share the hero's input, spawn point and speed limits. The one with
		// flingForwardToFire false fires fireballs and the other fires iceballs; each shot costs
		// 30 stamina.
		foreach (bool forward in new[] { false, true }) {
			FireProjectileController shooter = hero.AddComponent<FireProjectileController>();
			shooter.flingForwardToFire = forward;
			shooter.projectileToFire = forward ? iceball : fireball;
			shooter.projectileSpawnPosition = hero.transform;
			shooter.inputControllerLink = input;
			shooter.projectileSpeedScale = 6f;
			shooter.projectileMinSpeed = 3f;
			shooter.projectileMaxSpeed = 20f;
			shooter.staminaCostPerShot = 30;
		}

		// At 15.5,7 units, which is pixel 744,336. It spawns three bats, one second apart.
		EnemySpawner spawner = Make("EnemySpawner", 15.5f, 7, "EnemySpawner").AddComponent<EnemySpawner>();
		spawner.enemyToSpawn = bat;
		spawner.numberOfEnemiesToSpawnInTotal = 3;
		spawner.delayBetweenEachSpawnInSeconds = 1f;

		GameObject progress = Make("ProgressBar", 0, 0, "ProgressBar");
		progress.AddComponent<Slider>();
		progress.AddComponent<ProgressBar>();

		// Level2, which nothing here builds, follows the fade, so Status reports it empty.
		NewLevelFade fade = Make("NewLevelFade", 0, 0).AddComponent<NewLevelFade>();
		fade.nextLevelName = "Level2";
		fade.fadeSprite = new Texture2D("fade");

		// Loading Level1 again fires sceneLoaded, which runs BuildLevel1 anew.
		GameObject restart = Make("DetectPlayerDeath", 0, 0);
		restart.AddComponent<DetectPlayerDeath>();
		restart.AddComponent<RestartOnDeath>().LevelToLoad = "Level1";
	}
}
