/*
 * Checks the health controller's damage, immunity, invulnerability, death and revival paths, and
 * the two sprite displays that read health, by calling its methods directly and stepping frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HealthTests : SceneTest {
	[Fact]
	public void J11_Health() {
		AudioClip hurt = new AudioClip("hurt"), death = new AudioClip("death"), shatter = new AudioClip("shatter"), immune = new AudioClip("immune");
		Sound();
		GameObject hero = Obj("hero", 0, 0, "Player");
		SpriteRenderer flash = Add<SpriteRenderer>(Obj("flash", 0, 0, parent: hero), f => f.color = new Color(1, 0, 0, 0));
		Transform particles = Obj("Particles", 0, 0, parent: hero).transform;
		Animator animator = Add<Animator>(hero);
		HealthController health = Add<HealthController>(hero, h => {
			h.health = 3;
			h.warn = Add<WarningFlash>(flash.gameObject);
			h.hurt = hurt;
			h.death = death;
			h.shatter = shatter;
			h.immune = immune;
			h.immuneToElement = new[] { DamageElementType.FIRE };
		});
		Add<CreateOnDestroy>(hero, c => c.ObjectToCreate = Engine.Prefab("orb"));
		Frame();
		health.takeDamage(1);
		Assert.Equal(2, health.health);
		Assert.True(animator.GetBool("hurt"));
		Assert.True(Played(hurt));
		// The warning flash starts transparent, peaks near 0.66 alpha over the next 30 frames, and
		// is clear again 0.4 s later.
		Engine.Run(0.05f);
		Assert.Equal(0, flash.color.a);
		float peak = 0;
		for (int i = 0; i < 30; i++) {
			Frame();
			peak = Mathf.Max(peak, flash.color.a);
		}
		Assert.Equal(0.66f, peak, 2);
		Engine.Run(0.4f);
		Assert.Equal(0, flash.color.a);
		// Immunity covers the FIRE hit and invulnerable covers the plain hit, so health stays 2
		// and the immune sound plays.
		health.takeDamage(5, DamageElementType.FIRE);
		health.invulnerable = true;
		health.takeDamage(5);
		Assert.Equal(2, health.health);
		Assert.True(Played(immune));
		health.invulnerable = false;
		// ICE 2 from 2 health kills. After a frame the hero is destroyed, its Particles child
		// survives unparented, and CreateOnDestroy leaves an orb.
		health.takeDamage(2, DamageElementType.ICE);
		Assert.True(health.isDead);
		Assert.True(animator.GetBool("dead"));
		Assert.True(Played(death) && Played(shatter));
		Frame();
		Assert.False(hero);
		Assert.True(particles);
		Assert.Null(particles.parent);
		Assert.NotNull(GameObject.Find("orb(Clone)"));
	}

	[Fact]
	public void J11_KeptWhenNotDestroyedOnDeath_HealRevives_KillKills() {
		HealthController health = Add<HealthController>(Obj("dummy"), h => h.destoryWhenDead = false);
		Frame();
		health.kill();
		Frame();
		Assert.True(health.isDead);
		Assert.True(health);
		health.healDamage(2);
		Assert.False(health.isDead);
		Assert.Equal(2, health.health);
	}

	[Fact]
	public void J12_HealthDisplays() {
		Sprite[] images = { new Sprite("0"), new Sprite("1"), new Sprite("2") };
		HealthController player = Add<HealthController>(Obj("hero", 0, 0, "Player"), h => h.health = 4);
		HealthController bat = Add<HealthController>(Obj("bat"), h => h.health = 2);
		Image image = Add<Image>(Obj("hud"));
		Add<Health_HUDController>(image.gameObject, h => h.HealthImages = images);
		SpriteRenderer floater = Add<SpriteRenderer>(Obj("floater"));
		Add<Health_HUDController_Floater>(floater.gameObject, h => {
			h.HealthImages = images;
			h.PlayerHealthController = bat;
		});
		Frame();
		// Player health 4 shows images[1] and health 3 shows images[0]. The floater follows the
		// bat set as its PlayerHealthController and shows images[2] for its 2 health.
		Assert.Same(images[1], image.sprite);
		Assert.Same(images[2], floater.sprite);
		player.takeDamage(1);
		Frame();
		Assert.Same(images[0], image.sprite);
	}
}
