/*
 * Checks level flow, menus, saving, pausing and sound by driving those components through short
 * engine runs and direct method calls. Each test then reads the active scene name, PlayerPrefs, UI
 * state and audio sources. Scene loads requested through SceneManager take effect at the end of a
 * frame, so assertions on the scene follow a Frame or Engine.Run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest {
	static string Scene() {
		return SceneManager.GetActiveScene().name;
	}

	[Fact]
	public void J24_LevelProgress() {
		GameObject bat = Engine.Prefab("bat");
		bat.tag = "Enemy";
		Add<ProgressWhenDestroyed>(bat);
		// The decoy is tagged like a spawner but has no EnemySpawner, so it adds nothing and the
		// bar's maximum is 2 + 3 = 5.
		Obj("decoy", 0, 0, "EnemySpawner");
		foreach (int total in new[] { 2, 3 }) {
			Add<EnemySpawner>(Obj("spawner", 0, 0, "EnemySpawner"), s => {
				s.enemyToSpawn = bat;
				s.numberOfEnemiesToSpawnInTotal = total;
				s.delayBetweenEachSpawnInSeconds = 0;
			});
		}
		Slider slider = Add<Slider>(Obj("bar", 0, 0, "ProgressBar"));
		Add<ProgressBar>(slider.gameObject);
		Engine.Run(0.1f);
		Assert.Equal(5, slider.maxValue);
		Assert.Equal(0, slider.value);
		// Removing two spawned enemies advances the bar to 2.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy").Take(2)) {
			UnityEngine.Object.Destroy(enemy);
		}
		Frame();
		Assert.Equal(2, slider.value);
	}

	[Fact]
	public void J25_LevelEnd() {
		AudioClip fading = new AudioClip("fading");
		Sound();
		GameObject enemy = Obj("bat", 0, 0, "Enemy");
		CreateOnDestroy defeat = Add<CreateOnDestroy>(Obj("boss"), c => {
			c.startDisable = false;
			c.ObjectToCreate = Engine.Prefab("orb");
		});
		NewLevelFade fade = Add<NewLevelFade>(Obj("fade"), f => {
			f.nextLevelName = "Level2";
			f.timeUntilFade = 0.5f;
			f.fadeTime = 0.5f;
			f.soundOnFading = fading;
			f.DefeatToDisable = defeat.gameObject;
		});
		// Setting startActive to false deactivates this fade's object.
		NewLevelFade idle = Add<NewLevelFade>(Obj("idle"), f => f.startActive = false);
		Engine.Run(1);
		Assert.False(idle.gameObject.activeSelf);
		Assert.False(fade.isFading);
		// The fade does not start while the enemy exists. Its 0.5 s timeUntilFade counts from the
		// enemy's removal: it is not fading 0.4 s after and is fading 0.6 s after.
		UnityEngine.Object.Destroy(enemy);
		Engine.Run(0.4f);
		Assert.False(fade.isFading);
		Engine.Run(0.2f);
		Assert.True(fade.isFading);
		Assert.True(Played(fading));
		Assert.InRange(GUI.color.a, 0.01f, 0.99f);
		// After fadeTime 0.5, Level2 is active. The fade object survives the load and the defeat
		// object is destroyed without leaving an orb; 0.6 s later the overlay is clear and the
		// fade object is gone.
		Engine.Run(0.5f);
		Assert.Equal("Level2", Scene());
		Assert.True(fade && !defeat);
		Assert.Null(GameObject.Find("orb(Clone)"));
		Engine.Run(0.6f);
		Assert.Equal(0, GUI.color.a);
		Assert.False(fade);
	}

	[Fact]
	public void J26_RestartOnDeath() {
		GameObject hero = Obj("hero", 0, 0, "Player"), watcher = Obj("watcher");
		// The 0.5 s Delay counts from the player's removal. At 0.4 s nothing has loaded; at 0.6 s
		// Level1 is active and the watcher is gone.
		Add<DetectPlayerDeath>(watcher, d => d.Delay = 0.5f);
		Add<RestartOnDeath>(watcher);
		Engine.Run(1);
		UnityEngine.Object.Destroy(hero);
		Engine.Run(0.4f);
		Assert.True(watcher);
		Assert.Equal("", Scene());
		Engine.Run(0.2f);
		Assert.False(watcher);
		Assert.Equal("Level1", Scene());
	}

	[Fact]
	public void J27_Menus() {
		Sprite[] images = { new Sprite("0"), new Sprite("1"), new Sprite("2") };
		GameObject next = Obj("next"), back = Obj("back");
		next.SetActive(false);
		back.SetActive(false);
		CycleThroughImages Story(GameObject backFade) {
			return Add<CycleThroughImages>(Obj("story"), c => {
				c.imagesToCycle = images;
				c.fadeToActivate = next;
				c.fadeToActivateBack = backFade;
			});
		}
		CycleThroughImages story = Story(null), rewind = Story(back);
		SpriteRenderer page = story.GetComponent<SpriteRenderer>();
		LevelLoader loader = Add<LevelLoader>(Obj("play"), l => l.LevelToLoad = "Menu");
		ExitGame exit = Add<ExitGame>(Obj("exit"));
		Add<LockScreenToLandscape>(Obj("lock"));
		Frame();
		Assert.Same(images[0], page.sprite);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		// On the first image, going back does nothing without a back fade, while the rewind copy
		// activates its back fade.
		story.CycleBackwards();
		rewind.CycleBackwards();
		Assert.True(back.activeSelf);
		// Two quick forward calls advance only one page. Each later call follows a 0.5 s run, and
		// moving past the last image activates next.
		story.CycleForward();
		story.CycleForward();
		Assert.Same(images[1], page.sprite);
		Engine.Run(0.5f);
		story.CycleForward();
		Assert.Same(images[2], page.sprite);
		Engine.Run(0.5f);
		story.CycleForward();
		Assert.True(next.activeSelf);
		exit.exitTheGame();
		Assert.True(Application.quitRequested);
		loader.LoadLevel();
		Frame();
		Assert.Equal("Menu", Scene());
	}

	[Fact]
	public void J28_SaveAndLevelSelect() {
		// The helper's levelUnlocked 2 is below the saved 5, so 5 stays. unlockBonusLevels writes
		// bonus = 1, and music, never saved, reads as on.
		PlayerPrefs.SetInt("highestLevel", 5);
		PlayerPrefs.SetInt("sound", 0);
		SaveSystem save = Add<SaveSystem>(Obj("save"));
		Add<SaveProgressHelper>(Obj("helper"), h => {
			h.levelUnlocked = 2;
			h.unlockBonusLevels = true;
		});
		Button[] buttons = Enumerable.Range(1, 8).Select(i => Add<Button>(Obj("btnLevel" + i))).ToArray();
		GameObject batHell = Obj("btnLevelBatHell"), select = Obj("select");
		select.SetActive(false);
		Add<LevelSelectHelper>(select);
		Frame();
		Assert.Equal(5, save.getHighestLevel());
		Assert.False(save.isSoundOn());
		Assert.True(save.isMusicOn());
		Assert.True(save.isBonusLevelUnlocked());
		Assert.Equal(1, PlayerPrefs.GetInt("bonus"));
		select.SetActive(true);
		// Levels 1 to 5 are selectable; after the highest level is raised to 7, a fresh setup
		// enables button 7.
		Assert.Equal(new[] { true, true, true, true, true, false, false, false }, buttons.Select(b => b.interactable));
		Assert.False(batHell.activeSelf);
		save.setHighestLevel(7);
		save.setSound(true);
		save.setMusic(false);
		Assert.Equal(new[] { 7, 1, 0 }, new[] { "highestLevel", "sound", "music" }.Select(k => PlayerPrefs.GetInt(k)));
		select.GetComponent<LevelSelectHelper>().setUpLevelSelect();
		Assert.True(buttons[6].interactable);
	}

	[Fact]
	public void J29_Pause() {
		SoundManager sound = Sound();
		PauseManager pause = Add<PauseManager>(Obj("pause"));
		Frame();
		// Pausing stops both effect sources and freezes Time.time. PauseTheGame toggles the pause,
		// and ResumeTheGame also unpauses, each time restoring timeScale 1.
		pause.PauseTheGame();
		Assert.True(PauseGame.isPaused);
		Assert.True(sound.efxSource.isPaused && sound.efxRandSource.isPaused);
		float time = Time.time;
		Engine.Run(0.5f);
		Assert.Equal(time, Time.time);
		pause.PauseTheGame();
		Assert.False(PauseGame.isPaused || sound.efxSource.isPaused);
		Assert.Equal(1, Time.timeScale);
		pause.PauseTheGame();
		pause.ResumeTheGame();
		Assert.False(PauseGame.isPaused || sound.efxRandSource.isPaused);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void J28_J29_J30_LogWithoutSaveSystemOrSoundManager() {
		// Standard error is captured to check the warnings and restored afterwards. Splitting the
		// log into 5 parts means "Sound manager not found" was written 4 times.
		StringWriter log = new StringWriter();
		Console.SetError(log);
		Add<SaveProgressHelper>(Obj("helper"));
		PauseManager pause = Add<PauseManager>(Obj("pause"));
		Frame();
		pause.PauseTheGame();
		pause.ResumeTheGame();
		Utilities.PlayWorldSound(null);
		Utilities.PlayWorldSoundAlways(null);
		Console.SetError(new StreamWriter(Console.OpenStandardError()) { AutoFlush = true });
		Assert.Contains("Save system not found", log.ToString());
		Assert.Equal(5, log.ToString().Split("Sound manager not found").Length);
	}

	[Fact]
	public void J30_Sound() {
		AudioClip a = new AudioClip("a"), b = new AudioClip("b");
		SoundManager sound = Sound();
		sound.lowPitchRange = 2;
		sound.highPitchRange = 3;
		Frame();
		// A second SoundManager is destroyed after the scene change, leaving the first as
		// instance.
		SoundManager second = Sound();
		SceneManager.LoadScene("Next");
		Frame();
		Assert.False(second);
		Assert.Same(sound, SoundManager.instance);
		// Each play method uses its own source, and the randomized source takes a pitch within
		// lowPitchRange..highPitchRange, here 2..3.
		sound.PlaySingle(a);
		sound.RandomizeSfx(b);
		sound.PlaySingleAlways(a);
		Assert.Equal(new[] { a, b, a }, new[] { sound.efxSource, sound.efxRandSource, sound.neverOffSource }.Select(s => s.oneShots.Single()));
		Assert.InRange(sound.efxRandSource.pitch, 2, 3);
		sound.RandomizeSfx(a, b);
		Assert.Contains(sound.efxRandSource.clip, new[] { a, b });
		Assert.True(sound.efxRandSource.isPlaying);
		sound.MuteSound();
		Assert.True(sound.efxSource.mute && sound.efxRandSource.mute && sound.musicSource.mute);
		// With SFX turned off, unmuting restores only music. Re-enabling SFX and disabling music
		// then flips which sources are muted.
		sound.ToggleCanPlaySFX();
		sound.UnmuteSound();
		Assert.True(sound.efxSource.mute);
		Assert.False(sound.musicSource.mute);
		sound.ToggleCanPlaySFX();
		sound.ToggleCanPlayMusic();
		Assert.False(sound.efxSource.mute || sound.efxRandSource.mute);
		Assert.True(sound.musicSource.mute);
	}

	[Fact]
	public void J31_SoundOptions() {
		Sprite on = new Sprite("on"), off = new Sprite("off");
		AudioClip click = new AudioClip("click");
		SoundManager sound = Sound();
		sound.canPlayMusic = false;
		ToggleImageSprite Toggle(string name) {
			return Add<ToggleImageSprite>(Obj(name), t => {
				t.Sprite1 = on;
				t.Sprite2 = off;
				t.ToggleOnSound = click;
			});
		}
		ToggleImageSprite music = Toggle("btnMusic"), sfx = Toggle("btnSFX");
		GameObject options = Obj("options");
		options.SetActive(false);
		SoundOptionsHelper helper = Add<SoundOptionsHelper>(options);
		Frame();
		// Enabling the options sets each button's sprite from the manager's flags: music off shows
		// Sprite2 and SFX on shows Sprite1.
		options.SetActive(true);
		Assert.Same(off, music.GetComponent<Image>().sprite);
		Assert.Same(on, sfx.GetComponent<Image>().sprite);
		helper.ToggleSFX_OnOff();
		helper.ToggleMusic_OnOff();
		Assert.False(sound.canPlaySFX);
		Assert.True(sound.canPlayMusic);
		sfx.ToggleSprites();
		Assert.Same(off, sfx.GetComponent<Image>().sprite);
		Assert.True(Played(click));
		sfx.ToggleSprites();
		Assert.Same(on, sfx.GetComponent<Image>().sprite);
	}

	[Fact]
	public void J32_AnimationSounds() {
		AudioClip[] clips = "one two three start hurt shoot".Split(' ').Select(n => new AudioClip(n)).ToArray();
		SoundManager sound = Sound();
		PlaySoundInAnim skeleton = Add<PlaySoundInAnim>(Obj("skeleton"), p => {
			p.SoundOne = clips[0];
			p.SoundTwo = clips[1];
			p.SoundThree = clips[2];
		});
		Add<PlaySoundOnEnable>(Obj("door"), p => p.Sound = clips[3]);
		GameObject bat = Obj("bat");
		AudioSource source = Add<AudioSource>(Obj("tester"));
		SoundManagerTestScript tester = Add<SoundManagerTestScript>(source.gameObject, t => {
			t.HurtSound = clips[4];
			t.ShootSound = clips[5];
			t.Bat = bat;
			t.Ghost = Obj("ghost");
			t.Player = Obj("hero");
		});
		Frame();
		skeleton.PlaySoundOne();
		skeleton.PlaySoundTwo();
		skeleton.PlaySoundThree();
		Assert.True(clips.Take(4).All(Played));
		skeleton.PauseMusic();
		Assert.True(sound.musicSource.isPaused);
		skeleton.UnPauseMusic();
		Assert.False(sound.musicSource.isPaused);
		// No one-shots play before the bat is destroyed. Afterwards the tester plays hurt once,
		// then shoot twice once Fireball is set.
		Assert.Empty(source.oneShots);
		UnityEngine.Object.Destroy(bat);
		Frame();
		Frame();
		tester.Fireball = Obj("fireball");
		Frame();
		Frame();
		Assert.Equal(new[] { clips[4], clips[5], clips[5] }, source.oneShots);
	}
}
