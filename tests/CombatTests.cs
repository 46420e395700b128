/*
 * Checks combat, hazard and destruction components by placing tagged objects along the x axis,
 * stepping the engine, and then checking health, speed, velocity and which objects still exist.
 * Objects meant to meet share a position or sit half a unit apart, while separate groups sit ten
 * units apart. A GameObject used as a bool is false once destroyed, and many assertions rely on
 * that.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : SceneTest {
	/// <summary>
	/// Adds a rigidbody and a circle collider at (x, 0) so the object takes part in contacts;
	/// trigger chooses between trigger and solid collisions.
	/// </summary>
	static GameObject Body(string name, float x, string tag = "Untagged", bool trigger = false) {
		GameObject go = Obj(name, x, 0, tag);
		Add<Rigidbody2D>(go);
		Add<CircleCollider2D>(go, c => c.isTrigger = trigger);
		return go;
	}

	static int Count(string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	static Vector2 Velocity(GameObject go) {
		return go.GetComponent<Rigidbody2D>().velocity;
	}

	/// <summary>
	/// Each target gets its own blast on its spot. Damage 2 takes only the plain enemy from 5 to 3.
	/// The player is spared while doDamageToPlayer is unset, a Rock is not hit, and the FIRE-immune
	/// enemy is untouched.
	/// </summary>
	[Fact]
	public void J13_ExplosionDamage() {
		HealthController Target(string tag, float x, params DamageElementType[] immune) {
			Add<ExplosionDamager>(Body("blast", x, trigger: true), e => e.damage = 2);
			return Add<HealthController>(Body(tag, x, tag), h => {
				h.health = 5;
				h.immuneToElement = immune;
			});
		}
		HealthController enemy = Target("Enemy", 0), player = Target("Player", 10), rock = Target("Rock", 20), imp = Target("Enemy", 30, DamageElementType.FIRE);
		Frame();
		Assert.Equal(3, enemy.health);
		Assert.Equal(5, player.health);
		Assert.Equal(5, rock.health);
		Assert.Equal(5, imp.health);
		// A blast with its default damage and doDamageToPlayer set takes the player from 5 to 4.
		Add<ExplosionDamager>(Body("blast", 10, trigger: true), e => e.doDamageToPlayer = true);
		Frame();
		Assert.Equal(4, player.health);
	}

	[Fact]
	public void J14_Freeze() {
		GameObject bat = Body("bat", 0, "Enemy"), block = Obj("ice block", 0, 0, parent: bat);
		MoveTowardsTransform move = Add<MoveTowardsTransform>(bat, m => {
			m.speed = 2;
			m.PointToMoveTowards = Obj("goal", 10).transform;
		});
		HealthController health = Add<HealthController>(bat, h => {
			h.health = 2;
			h.immuneToElement = new[] { DamageElementType.FIRE };
		});
		FreezeController freeze = Add<FreezeController>(bat, f => {
			f.iceBlockSprite = block;
			f.frozenMovementSpeedMulitpiler = 0.25f;
			f.makeVulnerableToFireWhenFrozen = true;
			f.timeTillThaw = 1;
		});
		// Makes a frost shot on the bat's current x; trigger picks the collision path, and pierce
		// decides whether the shot outlives a hit.
		GameObject Frost(bool trigger, bool pierce) {
			GameObject frost = Body("frost", bat.transform.position.x, "IceProjectile", trigger);
			Add<FrostProjectileBehavior>(frost, f => {
				f.enemyTriggeringTag = "Enemy";
				f.pierceEnemies = pierce;
			});
			return frost;
		}
		GameObject first = Frost(true, false);
		Frame();
		Assert.True(block.activeSelf);
		// Frozen speed is 2 × frozenMovementSpeedMulitpiler 0.25 = 0.5, and
		// makeVulnerableToFireWhenFrozen removes FIRE from the live immunities.
		Assert.Equal(0.5f, move.speed);
		Assert.DoesNotContain(DamageElementType.FIRE, health.immunities);
		Assert.False(first);
		GameObject second = Frost(false, true);
		Frame();
		// Two shots have cost 1 health (2 to 1), and the piercing shot still exists.
		Assert.Equal(1, health.health);
		Assert.True(second);
		freeze.invulnerable = true;
		Frost(true, false);
		Frame();
		Assert.Equal(1, health.health);
		// One second covers timeTillThaw: the block is hidden, speed is back to exactly 2, and
		// FIRE immunity is restored.
		Engine.Run(1);
		Assert.False(block.activeSelf);
		Assert.Equal(2, move.speed);
		Assert.Contains(DamageElementType.FIRE, health.immunities);
	}

	/// <summary>
	/// Bats sit half a unit from the hero, a Rock, a Barrier wall with no health, and a barrel with
	/// health. The bats beside the Rock and the wall are marked destroyAfter, yet both survive and
	/// the rock keeps 10 health.
	/// </summary>
	[Fact]
	public void J15_EnemyContactAttack() {
		GameObject hero = Body("hero", 0, "Player");
		HealthController health = Add<HealthController>(hero, h => h.health = 10);
		StaminaController stamina = Add<StaminaController>(hero, s => s.infinateStaminaMode = false);
		HealthController rock = Add<HealthController>(Body("rock", 20, "Rock"), h => h.health = 10);
		Body("wall", 30, "Barrier");
		GameObject Bat(float x, bool destroyAfter) {
			GameObject bat = Body("bat", x, "Enemy");
			Add<EnemyAttackBehavior>(bat, a => {
				a.doAttackStamina = true;
				a.staminaDamage = 10;
				a.attackRateInSeconds = 0.5f;
				a.destroyAfterAttackingTag1 = a.destroyAfterAttackingTag2 = destroyAfter;
			});
			return bat;
		}
		Bat(0.5f, false);
		HealthController barrel = Add<HealthController>(Body("barrel", 40, "Barrier"), h => h.health = 10);
		Bat(40.5f, false);
		GameObject nibbler = Bat(20.5f, true), blocked = Bat(30.5f, true);
		// At 0.4 s one hit has landed (health 10 to 9, stamina 100 to 90), so the first attack
		// comes before a full 0.5 s period.
		Engine.Run(0.4f);
		Assert.Equal(9, health.health);
		Assert.Equal(90, stamina.currentStamina);
		// By 0.6 s a second hit has landed: the hero is at 8, and the barrel has also taken two
		// hits, 10 to 8.
		Engine.Run(0.2f);
		Assert.Equal(8, health.health);
		Assert.Equal(8, barrel.health);
		// A destroy-after bat beside the hero lands one hit (8 to 7) and is gone within two
		// frames.
		GameObject kamikaze = Bat(-0.5f, true);
		Frame();
		Frame();
		Assert.Equal(7, health.health);
		Assert.False(kamikaze);
		Assert.Equal(10, rock.health);
		Assert.True(nibbler && blocked);
	}

	/// <summary>
	/// One frame covers the contact rules. The orb dies on Ground, its second tag, and leaves its
	/// child detached because DestroyChildren is false. The spike destroys the body it touches, and
	/// the cleaner destroys its listed buddy.
	/// </summary>
	[Fact]
	public void J16_DestroyRules() {
		GameObject orb = Body("orb", 0);
		Transform glow = Obj("glow", 0, 0, parent: orb).transform;
		Add<DestroyOnCollisionWithTag>(orb, d => {
			d.TriggeringTag1 = "Player";
			d.TriggeringTag2 = "Ground";
			d.DestroyChildren = false;
		});
		Body("ground", 0.5f, "Ground");
		Add<DestroyOnContact>(Body("spike", 10));
		GameObject victim = Body("victim", 10.5f), buddy = Obj("buddy", 20), timed = Obj("timed", 30), parent = Obj("parent", 40);
		Add<DestroyObjectsWhenEnabled>(Obj("cleaner", 20), d => d.destroyBuddies = new[] { buddy });
		Add<DestroyAfterDelay>(timed, d => d.Delay = 0.5f);
		GameObject sparks = Obj("sparks", 40, 0, parent: parent);
		ParticleSystem particles = Add<ParticleSystem>(sparks);
		Add<EmitBurst>(sparks);
		Add<DestroyWhenUnchilded>(sparks, d => {
			d.isParticle = true;
			d.DestroyDelay = 0.5f;
		});
		DestroyAfterDelay animated = Add<DestroyAfterDelay>(Body("animated", 50));
		Frame();
		Assert.False(orb);
		Assert.True(glow && glow.parent == null);
		Assert.False(victim);
		Assert.False(buddy);
		Assert.Equal(0, particles.particleCount);
		// There are no particles while sparks has a parent; one frame after unparenting, the burst
		// shows 100 and the emission rate is 0.
		sparks.transform.parent = null;
		Frame();
		Assert.Equal(100, particles.particleCount);
		Assert.Equal(0, particles.emissionRate);
		Engine.Run(0.4f);
		Assert.True(timed && sparks);
		Engine.Run(0.1f);
		Assert.False(timed || sparks);
		// These are called as an animation would call them: first only the circle collider goes,
		// then the whole object.
		animated.DestroyCircleCollider();
		Frame();
		Assert.Null(animated.GetComponent<CircleCollider2D>());
		animated.DestroyObject();
		Frame();
		Assert.False(animated);
	}

	[Fact]
	public void J16_DestroyOnCollisionWithTagSparesInvulnerableAndOtherTags() {
		GameObject Orb(float x, bool invulnerable) {
			GameObject orb = Body("orb", x);
			Add<DestroyOnCollisionWithTag>(orb, d => {
				d.TriggeringTag1 = "Ground";
				d.invulnerable = invulnerable;
			});
			return orb;
		}
		GameObject shielded = Orb(0, true), elsewhere = Orb(10, false);
		Body("ground", 0.5f, "Ground");
		Body("rock", 10.5f, "Rock");
		Frame();
		Assert.True(shielded && elsewhere);
	}

	[Fact]
	public void J17_OrbsOnDestroy() {
		AudioClip fizzle = new AudioClip("fizzle");
		Sound();
		GameObject orb = Engine.Prefab("orb");
		orb.tag = "Orb";
		CreateOnDestroy Maker(float x, Action<CreateOnDestroy> set) {
			return Add<CreateOnDestroy>(Obj("maker", x, 1), c => {
				c.ObjectToCreate = orb;
				c.XOffset = 1;
				c.fizzleSound = fizzle;
				c.startDisable = false;
				set(c);
			});
		}
		CreateOnDestroy[] makers = {
			Maker(0, c => { }),
			Maker(10, c => c.startDisable = true),
			Maker(20, c => { }),
			Maker(30, c => c.CanBeDisabled = false),
			Maker(40, c => {
				c.randomize = true;
				c.probability = 0;
			}),
			Maker(50, c => { })
		};
		GameObject fader = Obj("fade");
		Add<NewLevelFade>(fader, f => {
			f.waitForEnemies = false;
			f.timeUntilFade = 0.1f;
		});
		// Only this component targets the last maker, so that maker's missing orb shows the
		// component acted within the 0.2 s run.
		Add<DisableCreateOnDestroy>(fader, d => d.CoDToDisable = makers[5]);
		Engine.Run(0.2f);
		makers[2].DisableCreate();
		makers[3].DisableCreate();
		foreach (CreateOnDestroy maker in makers) {
			UnityEngine.Object.Destroy(maker.gameObject);
		}
		Frame();
		// Orbs appear only at 0 + 1 and 30 + 1. Maker 3 ignores DisableCreate because
		// CanBeDisabled is false, while startDisable, probability 0, DisableCreate and the
		// component above stop the rest.
		Assert.Equal(new[] { 1f, 31f }, GameObject.FindGameObjectsWithTag("Orb").Select(o => o.transform.position.x));
		Assert.True(Played(fizzle));
	}

	[Fact]
	public void J18_EnemyShield() {
		AudioClip fizzle = new AudioClip("fizzle");
		Sound();
		GameObject Shot(float x, string tag, bool forBat = true, bool fireImmune = true) {
			GameObject shield = Obj("shield", x);
			Add<CircleCollider2D>(shield, c => c.isTrigger = true);
			Add<HealthController>(shield, h => h.immuneToElement = new[] { fireImmune ? DamageElementType.FIRE : DamageElementType.NONE });
			Add<Enemy_ShieldBehavior>(shield, s => {
				s.fizzleSound = fizzle;
				s.isForBat = forBat;
			});
			GameObject shot = Body("shot", x, tag);
			Obj("trail", x, 0, parent: shot);
			Add<CreateOnDestroy>(shot, c => {
				c.startDisable = false;
				c.ObjectToCreate = Engine.Prefab("orb");
			});
			return shot;
		}
		GameObject fire = Shot(0, "PlayerProjectile"), ice = Shot(10, "IceProjectile"), notBat = Shot(20, "PlayerProjectile", false, false);
		GameObject spared = Shot(30, "PlayerProjectile", fireImmune: false), rock = Shot(40, "Rock");
		// Bat shields remove fire and ice shots, and a non-bat shield removes a player shot. A bat
		// shield without FIRE immunity lets the player shot through, and a Rock shot is ignored.
		// No orb(Clone) appears for any removed shot.
		Frame();
		Assert.False(fire || ice || notBat);
		Assert.True(spared && rock);
		Assert.Null(GameObject.Find("orb(Clone)"));
		Assert.True(Played(fizzle));
		Assert.Equal(5, Enumerable.Range(0, 5).Count(i => GameObject.Find("trail")));
	}

	[Fact]
	public void J19_PumpkinGrowth() {
		GameObject pumpkin = Obj("pumpkin", 0, 0, "Enemy");
		Add<IncreaseScaleOverTime>(pumpkin, s => {
			s.increasingMod = 0;
			s.ScalePerSecond = 2;
			s.MinScale = 1;
			s.DestroyOnMax = s.DestroyOnMin = false;
		});
		Add<ExpandWhenInvuln>(pumpkin);
		HealthController health = Add<HealthController>(pumpkin, h => h.immuneToElement = new[] { DamageElementType.FIRE });
		Frame();
		// FIRE is in the immunity list, so the hit is blocked and the pumpkin grows at 2 per
		// second: 1 + 2 × 0.25 = 1.5.
		health.takeDamage(1, DamageElementType.FIRE);
		Engine.Run(0.25f);
		Assert.Equal(1.5f, pumpkin.transform.localScale.x, 2);
		Engine.Run(0.3f);
		// At 0.55 s the rate alone would give 2.1, yet the scale stays within 1.9..2.
		Assert.InRange(pumpkin.transform.localScale.x, 1.9f, 2);
		Engine.Run(0.6f);
		// Another 0.6 s returns the scale exactly to MinScale 1, and health stays at 1.
		Assert.Equal(1, pumpkin.transform.localScale.x);
		Assert.Equal(1, health.health);
	}

	/// <summary>
	/// Each phase lasts 0.5 s. The sprite is opaque at 0.4 s, has alpha 0.6 with all three
	/// components invulnerable at 0.6 s, and is opaque and vulnerable again at 1.1 s.
	/// </summary>
	[Fact]
	public void J20_Phasing() {
		GameObject ghost = Obj("ghost");
		SpriteRenderer sprite = Add<SpriteRenderer>(ghost);
		DestroyOnCollisionWithTag destroyRule = Add<DestroyOnCollisionWithTag>(ghost);
		HealthController health = Add<HealthController>(ghost);
		FreezeController freeze = Add<FreezeController>(ghost, f => f.iceBlockSprite = Obj("ice", 0, 0, parent: ghost));
		Add<PhasingBehavior>(ghost, p => {
			p.timeInNormalMode = 0.5f;
			p.timeInPhasedMode = 0.5f;
		});
		bool Invulnerable() => destroyRule.invulnerable && health.invulnerable && freeze.invulnerable;
		Engine.Run(0.4f);
		Assert.Equal(1, sprite.color.a);
		Engine.Run(0.2f);
		Assert.Equal(0.6f, sprite.color.a);
		Assert.True(Invulnerable());
		Engine.Run(0.5f);
		Assert.Equal(1, sprite.color.a);
		Assert.False(destroyRule.invulnerable || health.invulnerable || freeze.invulnerable);
	}

	/// <summary>
	/// The first spawner waits 1 s, spawns two bats 0.5 s apart at (5, 5), then wakes the inactive
	/// second spawner, which activates the door.
	/// </summary>
	[Fact]
	public void J21_Spawning() {
		GameObject bat = Engine.Prefab("bat"), door = Obj("door"), second = Obj("second");
		bat.tag = "Enemy";
		door.SetActive(false);
		Add<EnemySpawner>(second, s => {
			s.enemyToSpawn = bat;
			s.activeAtStart = false;
			s.destroySpawnerAfterAllEnemiesHaveSpawned = false;
			s.spawnerToActivate = door;
		});
		GameObject first = Obj("first");
		Add<EnemySpawner>(first, s => {
			s.enemyToSpawn = bat;
			s.enemySpawnLocation = Obj("spot", 5, 5).transform;
			s.timeToStartSpawningInSeconds = 1;
			s.delayBetweenEachSpawnInSeconds = 0.5f;
			s.numberOfEnemiesToSpawnInTotal = 2;
			s.spawnerToActivate = second;
		});
		Engine.Run(0.9f);
		Assert.Equal(0, Count("Enemy"));
		Engine.Run(0.2f);
		Assert.True(Assert.Single(GameObject.FindGameObjectsWithTag("Enemy")).transform.position == new Vector3(5, 5, 0));
		Engine.Run(0.3f);
		Assert.Equal(1, Count("Enemy"));
		// By 1.6 s the first spawner is gone and the woken second spawner has added a third enemy.
		// Its destroy flag is off, so it stays.
		Engine.Run(0.2f);
		Assert.False(first);
		Assert.Equal(3, Count("Enemy"));
		Assert.True(second && door.activeSelf);
	}

	[Fact]
	public void J22_EnemyMovement() {
		Obj("hero", 0, 0, "Player");
		Obj("A", 12, 0, "Waypoint");
		Obj("B", 12, 2, "Waypoint");
		GameObject Mover(float x, float speed, Action<GameObject> add) {
			GameObject go = Obj("mover", x);
			add(go);
			go.GetComponent<MoveBehavior>().speed = speed;
			return go;
		}
		GameObject seeker = Mover(3, 4, go => Add<FindPlayerTransform>(go));
		// From (3, 4) the hero at the origin lies along a 3-4-5 triangle: 4 × (-3, -4) / 5 =
		// (-2.4, -3.2), and atan2 gives -126.87°, read as 233.13°.
		seeker.transform.position = new Vector3(3, 4, 0);
		Add<RotateToMovementDirection>(seeker);
		GameObject bat = Mover(10, 4, go => Add<MoveBatToWaypoints>(go, w => w.waypointNames = new[] { "A", "B", "NONE" }));
		GameObject lost = Mover(20, 4, go => Add<MoveBatToWaypoints>(go, w => w.waypointNames = new[] { "Nowhere" }));
		// The walker starts with upward velocity 3; MoveEnemyOnGround sets x to -2 and keeps that
		// y.
		GameObject walker = Mover(40, 2, go => Add<Rigidbody2D>(go, r => r.velocity = new Vector2(0, 3)).gameObject.AddComponent<MoveEnemyOnGround>());
		Frame();
		Frame();
		Assert.True(Velocity(seeker) == new Vector2(-2.4f, -3.2f));
		Assert.Equal(233.13f, seeker.transform.eulerAngles.z, 1);
		Assert.True(Velocity(bat) == new Vector2(4, 0));
		Assert.True(Velocity(lost) == new Vector2(-4, 0));
		Assert.True(Velocity(walker) == new Vector2(-2, 3));
		// 0.6 s at 4 per second covers the 2 units to A, so the bat now heads straight up to B.
		Engine.Run(0.6f);
		Assert.True(Velocity(bat) == new Vector2(0, 4));
		Engine.Run(0.6f);
		// -0.986 matches the heading from near B (12, 2) to the origin: -12 / √(12² + 2²).
		Assert.Equal(-0.986f, Velocity(bat).normalized.x, 2);
	}

	[Fact]
	public void J23_Ghost() {
		Obj("hero");
		GameObject ghost = Body("ghost", 10), blob = Engine.Prefab("blob"), grave = Obj("grave", 20);
		ghost.transform.position = new Vector3(10, 5, 0);
		Animator animator = Add<Animator>(ghost);
		MoveEnemyOnGround move = Add<MoveEnemyOnGround>(ghost, m => m.speed = 1);
		Add<Rigidbody2D>(blob);
		Add<GhostProjectile_MovementBehavior>(blob, g => {
			g.riseDistance = 1;
			g.riseSpeed = 2;
			g.homingSpeed = 5;
		});
		YellowGhost_Firing_Test firing = Add<YellowGhost_Firing_Test>(ghost, f => {
			f.projectileToFire = blob;
			f.FiringLocation = Obj("mouth", 10, 6, parent: ghost);
			f.firingSpeed = 1;
		});
		Add<EnemyFiringPositionCheck>(ghost);
		GameObject post = Obj("post", 9, 5, "GhostFiringPosition");
		Add<BoxCollider2D>(post, b => b.isTrigger = true);
		GameObject ghostling = Engine.Prefab("ghostling");
		ghostling.tag = "Ghost";
		SpawnGhosts spawner = Add<SpawnGhosts>(grave, s => s.GhostPrefab = ghostling);
		Engine.Run(0.5f);
		Assert.Equal(0, move.speed);
		Assert.False(animator.GetBool("fire"));
		Engine.Run(0.6f);
		Assert.True(animator.GetBool("fire"));
		firing.fireProjectile();
		GameObject shot = GameObject.Find("blob(Clone)");
		Assert.True(shot.transform.position == new Vector3(10, 6, 0));
		Frame();
		Assert.True(Velocity(shot) == new Vector2(0, 2));
		// Rising 1 unit at 2 per second takes 0.5 s, so by now the blob homes at speed 5, moving
		// down and to the left.
		Engine.Run(0.6f);
		Assert.Equal(5, Velocity(shot).magnitude, 3);
		Assert.True(Velocity(shot).x < 0 && Velocity(shot).y < 0);
		Engine.Run(1);
		// An immediate second call adds nothing, and after 2.1 s more a call adds one more
		// ghostling.
		spawner.spawnGhost();
		spawner.spawnGhost();
		Assert.Equal(1, Count("Ghost"));
		Engine.Run(2.1f);
		spawner.spawnGhost();
		Assert.Equal(2, Count("Ghost"));
	}
}
