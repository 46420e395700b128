/*
 * Drives the player's fling-to-fire, aiming, stamina and tap controls through simulated presses,
 * drags, releases and touches on a hero at (3, 3) with a radius-1 collider. The constructor builds
 * that hero with input, finite stamina and a backward-fling shooter. Each test adds the extra
 * components it needs before acting, and Fling's count is cumulative within a test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest {
	readonly GameObject hero;
	readonly InputController input;
	readonly StaminaController stamina;
	readonly Animator animator;
	readonly FireProjectileController back;

	public PlayerTests() {
		hero = Obj("hero", 3, 3, "Player");
		Add<CircleCollider2D>(hero, c => c.radius = 1);
		animator = Add<Animator>(hero);
		input = Add<InputController>(hero);
		stamina = Add<StaminaController>(hero, s => s.infinateStaminaMode = false);
		back = Shooter(false, "PlayerProjectile");
	}

	/// <summary>
	/// Shots leave from the hero at pull length × 2, capped at 5, and cost 30 stamina each. forward
	/// chooses whether a shot goes along or against the drag.
	/// </summary>
	FireProjectileController Shooter(bool forward, string shotTag) {
		return Add<FireProjectileController>(hero, f => {
			f.flingForwardToFire = forward;
			f.projectileToFire = Prefab(shotTag);
			f.projectileSpawnPosition = hero.transform;
			f.inputControllerLink = input;
			f.projectileSpeedScale = 2;
			f.projectileMinSpeed = 1;
			f.projectileMaxSpeed = 5;
			f.staminaCostPerShot = 30;
		});
	}

	static GameObject Prefab(string tag) {
		GameObject shot = Engine.Prefab(tag);
		shot.tag = tag;
		Add<Rigidbody2D>(shot);
		return shot;
	}

	static GameObject[] Shots(string tag = "PlayerProjectile") {
		return GameObject.FindGameObjectsWithTag(tag);
	}

	static Vector2 Velocity(GameObject shot) {
		return shot.GetComponent<Rigidbody2D>().velocity;
	}

	/// <summary>
	/// Runs one press-release gesture. The result is the running total of shots with the tag, not
	/// just the new ones.
	/// </summary>
	int Fling(float x, float y, float toX, float toY, string tag = "PlayerProjectile") {
		Press(x, y);
		Release(toX, toY);
		return Shots(tag).Length;
	}

	[Fact]
	public void J1_FlingToFire() {
		Press(3, 3);
		Drag(2, 2.5f);
		Assert.True(animator.GetBool("firing"));
		// Pulling back from (3, 3) to (2, 2.5) fires along (1, 0.5) × 2 = (2, 1), leaves 100 - 30
		// = 70 stamina, and swaps the firing flag for the fire flag.
		Release(2, 2.5f);
		GameObject shot = Assert.Single(Shots());
		Assert.True(shot.transform.position == hero.transform.position);
		Assert.True(Velocity(shot) == new Vector2(2, 1));
		Assert.Equal(70, stamina.currentStamina);
		Assert.True(animator.GetBool("fire"));
		Assert.False(animator.GetBool("firing"));
		// A 3-unit pull gives (6, 0), which is capped at projectileMaxSpeed 5.
		Assert.Equal(2, Fling(3, 3, 0, 3));
		Assert.True(Velocity(Shots()[1]) == new Vector2(5, 0));
	}

	[Fact]
	public void J1_NoShotWhenOutsideShortSteepForwardPausedOrTired() {
		// The press starts about 2.8 units from the hero, outside its radius-1 collider.
		Assert.Equal(0, Fling(5, 5, 4, 4.5f));
		// A pull of 0.4 gives 0.8, under the minimum of 1, so no shot is fired rather than a
		// raised one.
		Assert.Equal(0, Fling(3, 3, 2.6f, 3));
		// The pull (0.2, -2) is almost straight down.
		Assert.Equal(0, Fling(3, 3, 2.8f, 5));
		Assert.Equal(0, Fling(3, 3, 5, 3));
		PauseGame.isPaused = true;
		Assert.Equal(0, Fling(3, 3, 2, 2.5f));
		PauseGame.isPaused = false;
		stamina.drainStamina(100);
		Assert.Equal(0, Fling(3, 3, 2, 2.5f));
	}

	[Fact]
	public void J2_IceAndChargedShots() {
		FireProjectileController ice = Shooter(true, "IceProjectile");
		ice.chargedProjectileToFire = back.chargedProjectileToFire = Prefab("Charged");
		IncreaseScaleOverTime charge = Add<IncreaseScaleOverTime>(Obj("charge", 3, 3, parent: hero), s => s.increasingMod = 0);
		// The forward ice shooter fires along the drag, (1, 0.5) × 2 = (2, 1), and the backward
		// shooter adds nothing.
		Assert.Equal(1, Fling(3, 3, 4, 3.5f, "IceProjectile"));
		Assert.True(Velocity(Shots("IceProjectile")[0]) == new Vector2(2, 1));
		Assert.True(animator.GetBool("ice"));
		Assert.Empty(Shots());
		ice.toggleFireType();
		back.toggleFireType();
		Assert.Equal(1, Fling(3, 3, 4, 3.5f));
		back.toggleFireType();
		ice.toggleFireType();
		charge.increasingMod = 1;
		// After the charge grows for 4 s, shots use the charged prefab. A backward fling brings
		// the count from 1 to 3, and the two shots after the first point at 26.57° ± 15°, where
		// 26.57° = atan2(1, 2).
		Engine.Run(4);
		Assert.Equal(1, Fling(3, 3, 4, 3.5f, "Charged"));
		Assert.Equal(3, Fling(3, 3, 2, 2.5f, "Charged"));
		float[] angles = Shots("Charged").Skip(1).Select(s => Mathf.Atan2(Velocity(s).y, Velocity(s).x) * Mathf.Rad2Deg).ToArray();
		Assert.Equal(26.57f + 15, angles[0], 1);
		Assert.Equal(26.57f - 15, angles[1], 1);
	}

	[Fact]
	public void J3_TouchInput() {
		void Touch(TouchPhase phase, float x, float y) {
			// Touches are given in screen pixels, and the assertions show 48 pixels per world unit
			// with the camera at its start.
			Input.SetTouch(phase, x * 48, y * 48);
			Frame();
		}
		Touch(TouchPhase.Ended, 2, 2.5f);
		Assert.True(input.endPosition == -Vector2.one);
		Touch(TouchPhase.Began, 3, 3);
		Assert.True(input.startPosition == new Vector2(3, 3));
		Assert.True(animator.GetBool("firing"));
		Touch(TouchPhase.Moved, 2, 2.5f);
		Assert.True(input.currentPosition == new Vector2(2, 2.5f));
		Touch(TouchPhase.Ended, 2, 2.5f);
		Assert.True(input.endPosition == new Vector2(2, 2.5f));
		Assert.Single(Shots());
		// Moving the camera 10 units left shifts an ended touch at x = 2 to world x = -8.
		Camera.main.transform.position -= new Vector3(10, 0, 0);
		Touch(TouchPhase.Began, 1, 1);
		Touch(TouchPhase.Ended, 2, 1);
		Assert.True(input.endPosition == new Vector2(-8, 1));
	}

	[Fact]
	public void J4_AimingLine() {
		Add<DrawAimingLine>(hero, d => d.LineToDraw = Engine.Prefab("line"));
		Add<DrawAimingLine>(hero, d => d.flingForward = true);
		Press(3, 3);
		Drag(2, 2.5f);
		Transform line = GameObject.Find("line(Clone)").transform;
		Assert.True(line.position == hero.transform.position);
		// The line's length scale is half the pull, √(1² + 0.5²) / 2 = 0.559, at an angle of
		// atan2(0.5, 1) = 26.57°.
		Assert.Equal(0.559f, line.localScale.x, 3);
		Assert.Equal(26.57f, line.eulerAngles.z, 1);
		Assert.Single(hero.GetComponents<DrawAimingLine>());
		Release(2, 2.5f);
		Assert.Null(GameObject.Find("line(Clone)"));
	}

	[Fact]
	public void J5_InteractableCircle() {
		GameObject circle = Obj("circle", 3, 3);
		Add<IncreaseScaleOverTime>(circle, s => {
			s.increasingMod = 0;
			s.ScalePerSecond = 6;
			s.MinScale = 1;
		});
		Add<ExpandInteractableCircle>(circle, e => e.inputControllerLink = input);
		Press(5, 5);
		Engine.Run(0.1f);
		Assert.Equal(1, circle.transform.localScale.x);
		Press(3, 3);
		Engine.Run(0.1f);
		Assert.Equal(1.7f, circle.transform.localScale.x, 2);
		// Releasing shrinks the circle back to 1; it survives 0.5 s after release and is gone by
		// 0.7 s.
		Release(3, 3);
		Engine.Run(0.2f);
		Assert.Equal(1, circle.transform.localScale.x);
		Engine.Run(0.3f);
		Assert.True(circle);
		Engine.Run(0.2f);
		Assert.False(circle);
	}

	[Fact]
	public void J6_Stamina() {
		AudioClip drained = new AudioClip("drained"), refilled = new AudioClip("refilled");
		Sound();
		stamina.staminaRestoredPerSecond = 60;
		stamina.drainedSound = drained;
		stamina.refilledSound = refilled;
		Frame();
		Assert.Equal(100, stamina.currentStamina);
		// A value of 60 after 0.5 s means regeneration has not started; 67.1..67.4 after another
		// 0.5 s means it has.
		stamina.drainStamina(40);
		Engine.Run(0.5f);
		Assert.Equal(60, stamina.currentStamina);
		Engine.Run(0.5f);
		Assert.InRange(stamina.currentStamina, 67.1f, 67.4f);
		// Overdrawing below zero empties stamina and plays the drained sound.
		stamina.drainStamina(70);
		Assert.False(stamina.hasStamina());
		Assert.True(Played(drained));
		Engine.Run(1);
		Assert.InRange(stamina.currentStamina, 14.4f, 14.6f);
		Engine.Run(2);
		Assert.Equal(100, stamina.currentStamina);
		Assert.True(stamina.hasStamina());
		Assert.True(Played(refilled));
		stamina.infinateStaminaMode = true;
		stamina.drainStamina(40);
		Assert.Equal(100, stamina.currentStamina);
	}

	[Fact]
	public void J7_StaminaDisplays() {
		Image bar = Add<Image>(Obj("bar")), flash = Add<Image>(Obj("flash"));
		Slider slider = Add<Slider>(Obj("hud"));
		Add<Stamina_HUDController>(slider.gameObject, h => h.healthBarImage = bar);
		Text text = Add<Text>(Obj("text"));
		Add<Energy_HUDController_Rough>(text.gameObject, e => e.StaminaControl = stamina);
		Add<StaminaWarningFlash>(flash.gameObject, w => w.StaminaControl = stamina);
		GameObject circle = Obj("circle", 3, 3);
		IncreaseScaleOverTime scale = Add<IncreaseScaleOverTime>(circle, s => {
			s.increasingMod = 0;
			s.ScalePerSecond = 1;
			s.MaxScale = 1.25f;
			s.MinScale = 0.5f;
			s.DestroyOnMax = s.DestroyOnMin = false;
		});
		ExpandInteractableCircle expand = Add<ExpandInteractableCircle>(circle, e => e.inputControllerLink = input);
		Add<ShrinkCircleWhenOutOfEnergy>(circle, s => s.StaminaController = stamina);
		Frame();
		Assert.Equal(100, slider.maxValue);
		Assert.Equal("100/100", text.text);
		// Draining 120 from 100 reads -20/100 in the text but 0 on the slider, which clamps to
		// 0..maxValue. The circle shrinks to 0.2, under its MinScale of 0.5, and expanding is
		// disabled.
		stamina.drainStamina(120);
		Engine.Run(0.5f);
		Assert.Equal(0, slider.value);
		Assert.Equal(new Color(1, 0, 0), bar.color);
		Assert.Equal("-20/100", text.text);
		Assert.Equal(new Color(1, 0, 0), text.color);
		Assert.InRange(flash.color.a, 0.5f, 1);
		Assert.Equal(0.2f, circle.transform.localScale.x, 3);
		Assert.False(expand.enabled);
		// Full stamina brings back green, blue, a clear flash, scale 0.5 and expanding, with
		// MaxScale unchanged.
		stamina.restoreStamina(120);
		Engine.Run(0.5f);
		Assert.Equal(new Color(0, 1, 0), bar.color);
		Assert.Equal(new Color(0, 0, 1), text.color);
		Assert.Equal(0, flash.color.a);
		Assert.Equal(0.5f, circle.transform.localScale.x, 3);
		Assert.Equal(1.25f, scale.MaxScale);
		Assert.True(expand.enabled);
	}

	[Fact]
	public void J8_StaminaPickup() {
		AudioClip pickup = new AudioClip("pickup");
		Sound();
		GameObject orb = Obj("orb", 6, 3);
		Transform spark = Obj("spark", 6, 3, parent: orb).transform;
		Add<PickUpStaminaWhenTapped>(orb, p => {
			p.staminaToRestore = 60;
			p.pickupSound = pickup;
		});
		Frame();
		stamina.drainStamina(50);
		Press(3, 3);
		Assert.Equal(50, stamina.currentStamina);
		// Tapping the hero does nothing. Tapping the orb restores 60, capped at 100, and destroys
		// the orb while its spark child is kept unparented.
		Press(6, 3);
		Assert.Equal(100, stamina.currentStamina);
		Assert.True(Played(pickup));
		Assert.Null(spark.parent);
		Assert.False(orb);
		Assert.True(spark);
	}

	[Fact]
	public void J9_TapToSpawn() {
		GameObject spot = Obj("spot", 6, 3);
		Add<SpawnObjectWhenTapped>(spot, s => {
			s.objectToSpawn = Prefab("Orb");
			s.objectSpawnPosition = spot.transform;
			s.inputControllerLink = input;
			s.TimeToRespawn = 1;
		});
		Assert.Equal(1, Fling(6, 3, 6, 3, "Orb"));
		Assert.True(Shots("Orb")[0].transform.position == spot.transform.position);
		// A tap within TimeToRespawn spawns nothing; after it, a drag that ends off the spot also
		// spawns nothing.
		Assert.Equal(1, Fling(6, 3, 6, 3, "Orb"));
		Engine.Run(1);
		Assert.Equal(1, Fling(6, 3, 3, 3, "Orb"));
		Assert.Equal(2, Fling(6, 3, 6, 3, "Orb"));
		Engine.Run(1);
		GameObject wall = Obj("wall", 6, 3, "Barrier");
		// A Barrier trigger on the spot stops tap spawning.
		Add<BoxCollider2D>(wall, b => b.isTrigger = true);
		Add<Rigidbody2D>(wall);
		Engine.Run(0.1f);
		Assert.Equal(2, Fling(6, 3, 6, 3, "Orb"));
	}

	[Fact]
	public void J10_PullBackControls() {
		GameObject control = Obj("control", 0, 0, "GameController"), shooter = Obj("shooter", 6, 6);
		Add<MouseControl>(control);
		Add<TouchControlPullBack>(control);
		GameObject ball = Prefab("Ball");
		Add<FireProjectileMouse>(shooter, f => f.Projectile = ball);
		Add<FireProjectileTouch>(shooter, f => f.Projectile = ball);
		Add<SpawnItem>(shooter, s => {
			s.shot = Prefab("Item");
			s.shotSpawn = control.transform;
		});
		Fling(2, 2, 1, 1.5f);
		GameObject shot = Assert.Single(Shots("Ball"));
		Assert.True(shot.transform.position == shooter.transform.position);
		// A world-unit pull of (1, 0.5) gives velocity × 24 = (24, 12).
		Assert.True(Velocity(shot) == new Vector2(24, 12));
		Assert.True(Assert.Single(Shots("Item")).transform.position == Vector3.zero);
		Input.SetTouch(TouchPhase.Began, 100, 100);
		Frame();
		Input.SetTouch(TouchPhase.Ended, 80, 100);
		Frame();
		// A 20-pixel touch pull is 20 / 48 units, and 20 / 48 × 24 = 10.
		Assert.True(Velocity(Shots("Ball")[1]) == new Vector2(10, 0));
	}
}
