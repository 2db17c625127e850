/*
 * Drives the example's scripts through Scene.Frame at 60 frames per second and checks timing,
 * movement, spawning and sounds against the values ExampleScene sets. The constructor empties the
 * shared scene and captures console output, so that sounds and logs can be counted with Lines. Run
 * advances a fixed number of frames, while Until advances until a condition holds and reports the
 * seconds taken. Takes checks such a time against an expected delay, and Near, Speed and Heading
 * read positions and directions. xUnit makes a new instance per test, so each test starts with no
 * objects and no keys held.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is shared: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// One frame is about 0.0167 s, and timing tolerances are counted in these steps.
	/// </summary>
	const float step = 1f / 60f;
	readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		// Also clears held keys and touching pairs; otherwise the previous test's objects would
		// keep running and colliding.
		Scene.Clear();
		// PlayOneShot and Debug.Log write to the console, so this log holds lines such as "sound
		// laser".
		System.Console.SetOut(log);
	}

	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			Scene.Frame(step);
	}

	// Runs frames until done holds; gives the seconds that took.
	static float Until(System.Func<bool> done)
	{
		float seconds = 0f;
		// The condition is checked before each frame, so one that already holds gives 0 seconds.
		while (!done())
		{
			// 60 s is 3600 frames; failing here stops a test that would otherwise loop forever.
			Assert.True(seconds < 60f, "it never happened");
			Scene.Frame(step);
			seconds += step;
		}
		return seconds;
	}

	// What waits for a time happens on the first frame after it.
	static void Takes(float expected, float seconds)
	{
		// For an expected 2 s, the accepted range is about 1.9917 to 2.025 s.
		Assert.InRange(seconds, expected - step / 2f, expected + 1.5f * step);
	}

	static GameObject[] Named(string name)
	{
		// Matches whole names and includes inactive prefabs. Copies carry "(Clone)", so
		// Named("Enemy(Clone)") counts only instantiated enemies.
		return Scene.objects.Where(o => o.name == name).ToArray();
	}

	static bool Gone(GameObject o)
	{
		// Destroyed objects leave the list at the end of a frame, so this turns true only after
		// that frame.
		return !Scene.objects.Contains(o);
	}

	int Lines(string line)
	{
		// Counts whole-line matches only.
		return log.ToString().Split('\n').Count(l => l == line);
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	// How far the object goes in one frame, per second.
	static float Speed(GameObject o)
	{
		// Advances the scene by one frame as a side effect.
		var before = o.transform.position;
		Run(1);
		// Moving 0.5 units in a frame gives 30 per second.
		return (o.transform.position - before).magnitude / step;
	}

	// Degrees from +z toward +x.
	static float Heading(GameObject o)
	{
		var f = o.transform.forward;
		// +z gives 0, +x gives 90 and -x gives -90.
		return System.MathF.Atan2(f.x, f.z) * 180f / Mathf.PI;
	}

	// The example's ship at topSpeed (30), three frames on.
	static PlayerMovement PlayerAtTopSpeed()
	{
		var ship = ExampleScene.Player();
		ship.acceleration = 1000f;
		Input.held.Add(KeyCode.W);
		Run(3);
		// W is released, so later frames run without it.
		Input.held.Clear();
		return ship;
	}

	[Fact]
	public void ShipFlight()
	{
		var ship = ExampleScene.Player();
		ship.acceleration = ship.deceleration = 20f;
		ship.transform.position = new Vector3(0f, 0f, -60f);
		Input.held.Add(KeyCode.W);
		Run(60);
		// Speed runs a 61st frame, so each reading includes one more frame of change. For example,
		// the range 9.5 to 9.8 below brackets 30 − 20 × 61/60 ≈ 9.67.
		Assert.InRange(Speed(ship.gameObject), 25.2f, 25.5f);
		Run(60);
		Assert.InRange(Speed(ship.gameObject), 29.9f, 30.1f);
		Input.held.Clear();
		Input.held.Add(KeyCode.S);
		Run(60);
		Assert.InRange(Speed(ship.gameObject), 9.5f, 9.8f);
		Run(60);
		Assert.InRange(Speed(ship.gameObject), 4.9f, 5.1f);
		Input.held.Clear();
		Input.held.Add(KeyCode.D);
		Run(60);
		Assert.InRange(Heading(ship.gameObject), 15f, 15.5f);
		Input.held.Clear();
		// Ten frames with no key must leave the heading unchanged. Then 60 frames of A must bring
		// it back to about 0.
		Run(10);
		Assert.InRange(Heading(ship.gameObject), 15f, 15.5f);
		Input.held.Add(KeyCode.A);
		Run(60);
		Assert.InRange(Heading(ship.gameObject), -0.1f, 0.1f);
	}

	[Fact]
	public void ShipFiring()
	{
		var ship = ExampleScene.Player();
		// A yaw of 90 faces the ship along +x, so the shot must appear one unit ahead at (1, 0, 0)
		// with the same rotation.
		ship.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Input.held.Add(KeyCode.Space);
		Run(1);
		var shot = Named("PlayerShot(Clone)").Single();
		Near(new Vector3(1f, 0f, 0f), shot.transform.position);
		Assert.Equal(ship.transform.rotation, shot.transform.rotation);
		Assert.Equal(1, Lines("sound laser"));
		// The second laser must sound fireDelay later, within three frames.
		Assert.InRange(Until(() => Lines("sound laser") == 2), ship.fireDelay, ship.fireDelay + 3 * step);
	}

	[Fact]
	public void TheBurstStopsAtMaxCountAndStartsAgainAfterFireresetDelay()
	{
		var ship = ExampleScene.Player();
		Input.held.Add(KeyCode.Space);
		Until(() => Lines("sound laser") == ship.maxCount);
		var paused = Until(() => Lines("sound laser") == ship.maxCount + 1);
		// After maxCount shots, the gap to the next shot must be fireresetDelay plus fireDelay,
		// within 0.1 s.
		Assert.InRange(paused, ship.fireresetDelay + ship.fireDelay, ship.fireresetDelay + ship.fireDelay + 0.1f);
	}

	[Theory]
	[InlineData(95f, 0f, 90f, true)]
	[InlineData(-95f, 0f, -90f, true)]
	[InlineData(0f, 70f, 0f, true)]
	[InlineData(0f, -70f, 180f, true)]
	[InlineData(-95f, 0f, -90f, false)]
	public void ArenaWalls(float x, float z, float yaw, bool fast)
	{
		// PlayerAtTopSpeed runs its three frames at the origin before the ship is moved past a
		// wall.
		var ship = fast ? PlayerAtTopSpeed() : ExampleScene.Player();
		ship.transform.position = new Vector3(x, 0f, z);
		ship.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
		var outward = ship.transform.forward;
		Run(1);
		Near(outward * -1f, ship.transform.forward);
		// The ship is expected on the wall, then one frame back inward. For x 95 and fast: the
		// wall point is (90, 0, 0) and outward is (1, 0, 0). The step back is 30/4 × 1/60 = 0.125,
		// giving (89.875, 0, 0).
		var onWall = new Vector3(System.Math.Clamp(x, -90f, 90f), 0f, System.Math.Clamp(z, -65f, 65f));
		// a quarter of the speed, but no cut at minSpeed
		Near(onWall - outward * ((fast ? ship.topSpeed / 4f : ship.minSpeed) * step), ship.transform.position);
	}

	[Fact]
	public void ShipHit()
	{
		var ship = PlayerAtTopSpeed();
		// The model's own material, compared by colour against shipDamage and shipColor.
		var model = ship.shipmodel.renderer.material;
		var taunts = ship.GetComponent<Taunts>();
		for (int i = 0; i < 10; i++)
			taunts.Damage(); // the next call shows a laugh
		// Instantiated on the ship, so the two are within 1 unit and touch on the next frame.
		Object.Instantiate(ExampleScene.Shot("EnemyShot", "EnemyProjectile", true), ship.transform.position, Quaternion.identity);
		Run(1);
		Assert.Equal(1, Lines("sound hit"));
		Assert.Equal(ship.shipDamage.color, model.color);
		Assert.InRange(Speed(ship.gameObject), 3.7f, 3.8f);
		Run(30);
		// Half a second later the model must be back to the hull colour, and exactly one taunt
		// shown.
		Assert.Equal(ship.shipColor.color, model.color);
		Assert.Single(Named("Taunt(Clone)"));
	}

	[Fact]
	public void NoSecondSlowdownUntilDamagetimePasses()
	{
		var ship = PlayerAtTopSpeed();
		// A bare object with no scripts that touches the ship only where the test places it.
		var enemy = new GameObject("Enemy") { tag = "Enemy" };
		var shot = ExampleScene.Shot("EnemyShot", "EnemyProjectile", true);
		Object.Instantiate(shot, ship.transform.position, Quaternion.identity);
		Run(1);
		// a hit below minSpeed would set minSpeed
		Object.Instantiate(shot, ship.transform.position, Quaternion.identity);
		// A second shot and the enemy both touch the ship in the same frame. A second hit sound
		// must be logged, yet the speed must stay at 3.7 to 3.8.
		enemy.transform.position = ship.transform.position;
		Run(1);
		Assert.Equal(2, Lines("sound hit"));
		Assert.InRange(Speed(ship.gameObject), 3.7f, 3.8f);
		Run(30);
		// After half a second a touch counts again, and the test expects a reading near minSpeed.
		enemy.transform.position = ship.transform.position;
		Run(1);
		Assert.InRange(Speed(ship.gameObject), 4.9f, 5.1f);
	}

	[Fact]
	public void Taunts()
	{
		var taunts = ExampleScene.Player().GetComponent<Taunts>();
		// One frame first, so Start has run for every script.
		Run(1);
		var above = taunts.transform.position + new Vector3(0f, 30f, 0f);
		for (int hit = 1; hit <= 51; hit++)
		{
			taunts.Damage();
			var shown = Named("Taunt(Clone)");
			// For example, hit 25 gives 15 taunts shown. Hit 51 adds none, because no frames run
			// and nothing is removed.
			Assert.Equal(System.Math.Clamp(hit - 10, 0, 40), shown.Length);
			// Hits 11–20 use laughs, 21–30 taunts and 31–50 death; hit 51 is not checked.
			var lines = hit <= 10 ? null : hit <= 20 ? taunts.laughs : hit <= 30 ? taunts.taunts : hit <= 50 ? taunts.death : null;
			if (lines != null)
			{
				Assert.Contains(shown.Last().GetComponent<SpriteRenderer>().sprite, lines);
				Near(above, shown.Last().transform.position);
			}
		}
	}

	[Theory]
	[InlineData(55f, 0f, -45f, 0f)]
	[InlineData(-55f, 0f, 45f, 0f)]
	[InlineData(0f, 55f, 0f, -45f)]
	[InlineData(0f, -55f, 0f, 45f)]
	[InlineData(45f, 45f, 45f, 45f)]
	public void WrapAroundBorder(float x, float z, float toX, float toZ)
	{
		var ship = ExampleScene.Player();
		ship.minSpeed = 0f; // holds still
		new GameObject("Border").AddComponent<Boundary>();
		// A frame runs Start before the move. The next single frame must then wrap the ship, for
		// example x 55 to -45, while (45, 45) stays put.
		Run(1);
		ship.transform.position = new Vector3(x, 0f, z);
		Run(1);
		Near(new Vector3(toX, 0f, toZ), ship.transform.position);
	}

	[Fact]
	public void EnemySpawner()
	{
		ExampleScene.Player();
		var spawn = ExampleScene.Spawner(new Vector3(10f, 0f, 40f));
		Takes(spawn.spawnTime, Until(() => Named("Enemy(Clone)").Length == 1));
		Near(spawn.transform.position, Named("Enemy(Clone)")[0].transform.position);
		Takes(spawn.spawnTime, Until(() => Named("Enemy(Clone)").Length == 2));
	}

	[Fact]
	public void EnemyChaseAndFire()
	{
		// Placed far along -z so the enemy heads straight down -z and touches nothing.
		new GameObject("Ship") { tag = "Player" }.transform.position = new Vector3(0f, 0f, -500f);
		var enemy = (GameObject)Object.Instantiate(ExampleScene.Enemy(), new Vector3(), Quaternion.Euler(0f, 90f, 0f));
		var fire = enemy.GetComponent<FireBasedOnPlayerLocation>();
		// Set on the prefab, so every copy inherits it through the memberwise clone and lives
		// through the test.
		fire.projectile.GetComponent<ProjectileMovement>().lifeTime = 100f;
		var waited = Until(() => Named("EnemyShot(Clone)").Length == 1);
		Takes(fire.shotDelay, waited);
		Near(new Vector3(0f, 0f, -fire.speed * waited), enemy.transform.position);
		var shot = Named("EnemyShot(Clone)")[0].transform;
		// The shot appears at the enemy's position of the frame before, moved directOffset further
		// along -z, and faces back.
		Near(new Vector3(0f, 0f, -fire.speed * (waited - step) - fire.directOffset), shot.position);
		Near(Vector3.back, shot.forward);
		// shotCap more frames leave exactly shotCap shots; the next one must then come shotDelay
		// later.
		Run(fire.shotCap);
		Assert.Equal(fire.shotCap, Named("EnemyShot(Clone)").Length);
		Takes(fire.shotDelay, Until(() => Named("EnemyShot(Clone)").Length == fire.shotCap + 1));
	}

	[Fact]
	public void ProjectileFlight()
	{
		var shot = (GameObject)Object.Instantiate(ExampleScene.Shot("PlayerShot", "Untagged", false), new Vector3(), Quaternion.Euler(0f, 90f, 0f));
		var move = shot.GetComponent<ProjectileMovement>();
		Run(30);
		Near(new Vector3(move.speed / 2f, 0f, 0f), shot.transform.position);
		// Half a second has already passed, so it is added to compare the shot's whole life with
		// lifeTime.
		Takes(move.lifeTime, 0.5f + Until(() => Gone(shot)));
	}

	[Theory]
	[InlineData(false, "Enemy", true)]
	[InlineData(true, "Player", true)]
	[InlineData(false, "Player", false)]
	[InlineData(true, "Enemy", false)]
	public void AShotBurstsOnlyOnItsTarget(bool isEnemy, string tag, bool bursts)
	{
		var shot = (GameObject)Object.Instantiate(ExampleScene.Shot("Shot", "Untagged", isEnemy), new Vector3(), Quaternion.identity);
		// Created at the origin with the shot, so they touch on the first frame.
		new GameObject("Target") { tag = tag };
		Run(1);
		Assert.Equal(bursts, Gone(shot));
		Assert.Equal(bursts ? 1 : 0, Named("Explosion(Clone)").Length);
	}

	[Fact]
	public void SineProjectile()
	{
		var sine = new GameObject("SineShot").AddComponent<SineProjectile>();
		sine.transform.position = new Vector3(0f, 0f, 10f);
		Run(16); // the swing takes the time before the frame: a quarter second
		// x gains amplitude per second while z swings by amplitude around 10.
		Near(new Vector3(sine.amplitude * 16f * step, 0f, 10f + sine.amplitude), sine.transform.position);
		Run(30);
		Near(new Vector3(sine.amplitude * 46f * step, 0f, 10f - sine.amplitude), sine.transform.position);
	}

	[Fact]
	public void TripleShot()
	{
		var turret = ExampleScene.Turret(new Vector3());
		turret.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		// The three shots start one unit from the turret: straight along +x, and at ±45°, where
		// √2/2 ≈ 0.707.
		Takes(turret.fireDelay, Until(() => Named("TurretShot(Clone)").Length == 3));
		var shots = Named("TurretShot(Clone)");
		var side = Mathf.Sqrt(2f) / 2f;
		Near(new Vector3(1f, 0f, 0f), shots[0].transform.position);
		Near(new Vector3(side, 0f, -side), shots[1].transform.position);
		Near(new Vector3(side, 0f, side), shots[2].transform.position);
		Assert.All(shots, s => Assert.Equal(turret.transform.rotation, s.transform.rotation));
	}

	[Fact]
	public void TimedRemoval()
	{
		var popup = new GameObject("Popup").AddComponent<LifeTime>();
		var burst = new GameObject("Burst").AddComponent<ParticleEffect>();
		var first = Until(() => Gone(burst.gameObject));
		Takes(burst.lifetimer, first);
		// The waits add up, so the popup's removal is timed from the start.
		Takes(popup.lifeTime, first + Until(() => Gone(popup.gameObject)));
	}

	[Fact]
	public void Dialogue()
	{
		var dialogue = ExampleScene.Dialogue();
		for (int i = 0; i < 4; i++)
		{
			var line = dialogue.children[i].GetComponent<SpriteRenderer>();
			// Each line must appear chatDelay after the one before, in order, and the object must
			// leave chatDelay after the last line.
			Takes(dialogue.chatDelay, Until(() => line.sprite != null));
			Assert.Equal(dialogue.text[i], line.sprite);
		}
		Takes(dialogue.chatDelay, Until(() => Gone(dialogue.gameObject)));
	}

	[Fact]
	public void SpamPopUps()
	{
		var spam = ExampleScene.Spam();
		// The fourth wait checks that the cycle returns to Spam0 after Spam2.
		foreach (var i in new[] { 0, 1, 2, 0 })
		{
			Takes(spam.spamdelay, Until(() => Named("Spam" + i + "(Clone)").Length == 1));
			var popup = Named("Spam" + i + "(Clone)")[0].transform;
			Near(spam.spamLocations[i].transform.position, popup.position);
			Near(new Vector3(0f, -1f, 0f), popup.forward); // turned 90° about x
		}
	}

	[Fact]
	public void CommentOnK()
	{
		var comment = ExampleScene.Comment();
		var shown = comment.GetComponent<SpriteRenderer>();
		shown.sprite = comment.aTexture;
		Run(5);
		Assert.Null(shown.sprite);
		Input.held.Add(KeyCode.K);
		Run(1);
		Input.held.Clear();
		Run(5);
		Assert.Equal(comment.aTexture, shown.sprite);
	}

	[Fact]
	public void SpriteSlots()
	{
		var slots = ExampleScene.Slots(); // filled at start through setSprite
		for (int i = 0; i < 5; i++)
		{
			// Alpha1 to Alpha5 follow each other in KeyCode, so adding i picks key i + 1. It is
			// held for one frame, so GetKeyDown is true once. Exactly slot i must empty, and
			// setSprite must refill it with sprites[i].
			Input.held.Add(KeyCode.Alpha1 + i);
			Run(1);
			Input.held.Clear();
			Assert.Equal(new[] { i }, Enumerable.Range(0, 5).Where(j => slots.SpawnSprite[j].GetComponent<SpriteRenderer>().sprite == null));
			slots.setSprite();
			Assert.Equal(slots.sprites[i], slots.SpawnSprite[i].GetComponent<SpriteRenderer>().sprite);
		}
	}
}
