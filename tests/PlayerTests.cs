using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest {
	readonly GameObject hero;
	readonly StaminaController stamina;
	readonly Animator animator;

	public PlayerTests() {
		hero = Obj("hero", 3, 3, "Player");
		GameObject shot = Engine.Prefab("fireball");
		shot.tag = "PlayerProjectile";
		Add<Rigidbody2D>(shot);
		Add<CircleCollider2D>(hero, c => c.radius = 1);
		animator = Add<Animator>(hero);
		InputController input = Add<InputController>(hero);
		stamina = Add<StaminaController>(hero, s => s.infinateStaminaMode = false);
		Add<FireProjectileController>(hero, f => {
			f.projectileToFire = shot;
			f.projectileSpawnPosition = hero.transform;
			f.inputControllerLink = input;
			f.projectileSpeedScale = 2;
			f.projectileMinSpeed = 1;
			f.projectileMaxSpeed = 5;
			f.staminaCostPerShot = 30;
		});
	}

	static GameObject[] Shots() {
		return GameObject.FindGameObjectsWithTag("PlayerProjectile");
	}

	int Fling(float x, float y, float toX, float toY) {
		Press(x, y);
		Release(toX, toY);
		return Shots().Length;
	}

	[Fact]
	public void J1_FlingToFire() {
		Press(3, 3);
		Drag(2, 2.5f);
		Assert.True(animator.GetBool("firing"));
		Release(2, 2.5f);
		GameObject shot = Assert.Single(Shots());
		Assert.True(shot.transform.position == hero.transform.position);
		Assert.True(shot.GetComponent<Rigidbody2D>().velocity == new Vector2(2, 1));
		Assert.Equal(70, stamina.currentStamina);
		Assert.True(animator.GetBool("fire"));
		Assert.False(animator.GetBool("firing"));
		Assert.Equal(2, Fling(3, 3, 0, 3));
		Assert.True(Shots()[1].GetComponent<Rigidbody2D>().velocity == new Vector2(5, 0));
	}

	[Fact]
	public void J1_NoShotWhenOutsideShortSteepForwardPausedOrTired() {
		Assert.Equal(0, Fling(5, 5, 4, 4.5f));
		Assert.Equal(0, Fling(3, 3, 2.6f, 3));
		Assert.Equal(0, Fling(3, 3, 2.8f, 5));
		Assert.Equal(0, Fling(3, 3, 5, 3));
		PauseGame.isPaused = true;
		Assert.Equal(0, Fling(3, 3, 2, 2.5f));
		PauseGame.isPaused = false;
		stamina.drainStamina(100);
		Assert.Equal(0, Fling(3, 3, 2, 2.5f));
	}
}
