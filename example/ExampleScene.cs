/*
 * Builds the example scene from plain GameObjects. Each public method creates an object, adds its
 * scripts and fills their fields by hand, then returns the script so that Build, Program or a test
 * can adjust it. Objects made with Place join the scene active at a position. Prefab makes
 * inactive templates that frames skip and that scripts copy with Instantiate. Every call creates
 * fresh objects, prefabs included, so calling a builder twice leaves two sets in Scene.objects.
 */
using UnityEngine;

// Lays out the scene as the editor's Inspector would: objects with their scripts and public
// fields, the tags the scripts look for, and the prefabs they copy, made inactive.
// Art is blank: sprites, clips and materials carry a name (and materials a colour).
public static class ExampleScene
{
	/// <summary>
	/// Needs a parameterless constructor. The result carries only its name, which
	/// AudioSource.PlayOneShot writes as "sound &lt;name&gt;".
	/// </summary>
	static T Art<T>(string name) where T : Object, new()
	{
		return new T { name = name };
	}

	/// <summary>
	/// Names count from 1: Sprites("laugh", 3) gives laugh1, laugh2 and laugh3. A count of 0 gives
	/// an empty array.
	/// </summary>
	static Sprite[] Sprites(string name, int count)
	{
		var sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = Art<Sprite>(name + (i + 1));
		return sprites;
	}

	static GameObject Place(string name, Vector3 position)
	{
		var o = new GameObject(name);
		o.transform.position = position;
		return o;
	}

	/// <summary>
	/// Being inactive, the prefab is never started or updated by Scene.Frame and is skipped by
	/// FindGameObjectWithTag. Instantiate gives an active copy named name(Clone) that keeps this
	/// tag.
	/// </summary>
	static GameObject Prefab(string name, string tag)
	{
		var o = new GameObject(name) { tag = tag };
		o.SetActive(false);
		return o;
	}

	// A shot prefab that bursts into an explosion on what it hits.
	public static GameObject Shot(string name, string tag, bool isEnemy)
	{
		var shot = Prefab(name, tag).AddComponent<ProjectileMovement>();
		shot.isEnemy = isEnemy;
		// Each call makes its own Explosion prefab. A clone of the shot shares this reference,
		// because component copies are memberwise.
		shot.particle = Prefab("Explosion", "Untagged");
		shot.particle.AddComponent<ParticleEffect>();
		return shot.gameObject;
	}

	// The player's ship, with its model, shots, sounds and taunts.
	public static PlayerMovement Player()
	{
		// Created active and tagged Player, so Program and the scripts can find the ship by tag.
		var ship = new GameObject("Ship") { tag = "Player" };
		ship.AddComponent<PlayerPosition>();
		ship.AddComponent<AudioSource>();
		var taunts = ship.AddComponent<Taunts>();
		taunts.spawn = Prefab("Taunt", "Untagged");
		taunts.spawn.AddComponent<SpriteRenderer>();
		taunts.spawn.AddComponent<LifeTime>();
		taunts.laughs = Sprites("laugh", 3);
		taunts.taunts = Sprites("taunt", 3);
		taunts.death = Sprites("death", 3);
		var move = ship.AddComponent<PlayerMovement>();
		move.topSpeed = 30f;
		move.minSpeed = 5f;
		move.fireLaser = Art<AudioClip>("laser");
		move.takeHit = Art<AudioClip>("hit");
		move.projectile = Shot("PlayerShot", "Untagged", false);
		move.shipColor = new Material { name = "hull", color = new Color(0.7f, 0.7f, 0.8f) };
		move.shipDamage = new Material { name = "damage", color = new Color(1f, 0f, 0f) };
		move.shipmodel = new GameObject("ShipModel");
		// The model gets its own Material holding a copy of the hull colour (Color is a struct),
		// so recolouring the model leaves shipColor unchanged. ShipModel is a separate object at
		// the origin and does not follow the ship.
		move.shipmodel.AddComponent<Renderer>().material = new Material { name = "model", color = move.shipColor.color };
		return move;
	}

	// The enemy prefab, which chases the player and fires at it.
	public static GameObject Enemy()
	{
		var enemy = Prefab("Enemy", "Enemy");
		var fire = enemy.AddComponent<FireBasedOnPlayerLocation>();
		// Enemy shots carry the EnemyProjectile tag and isEnemy true; the tests expect such a shot
		// to burst on Player and not on Enemy.
		fire.projectile = Shot("EnemyShot", "EnemyProjectile", true);
		fire.shotDelay = 2f;
		fire.shotCap = 5;
		enemy.AddComponent<EnemyHealth>();
		enemy.AddComponent<EnemyMovement2>();
		return enemy;
	}

	public static EnemySpawn Spawner(Vector3 position)
	{
		var spawn = Place("EnemySpawner", position).AddComponent<EnemySpawn>();
		spawn.spawner = Enemy();
		spawn.spawnTime = 2f;
		return spawn;
	}

	public static TriProjectile Turret(Vector3 position)
	{
		var turret = Place("Turret", position).AddComponent<TriProjectile>();
		turret.projectile = Shot("TurretShot", "EnemyProjectile", true);
		return turret;
	}

	// The sprite slots, filled at start through setSprite, as a button would.
	public static SpriteController Slots()
	{
		var slots = Place("SpriteSlots", new Vector3(0f, 50f, 0f));
		slots.tag = "SpriteSpawn";
		var control = slots.AddComponent<SpriteController>();
		control.SpawnSprite = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Slots sit 10 units apart: x = -20, -10, 0, 10, 20.
			control.SpawnSprite[i] = Place("Slot" + (i + 1), new Vector3(-20f + 10f * i, 50f, 60f));
			control.SpawnSprite[i].AddComponent<SpriteRenderer>();
		}
		control.sprites = Sprites("icon", 5);
		// One setSprite call per slot, made before any frame runs.
		for (int i = 0; i < 5; i++)
			control.setSprite();
		return control;
	}

	public static ScriptDialogue Dialogue()
	{
		var dialogue = Place("Dialogue", new Vector3(0f, 50f, -60f)).AddComponent<ScriptDialogue>();
		dialogue.text = Sprites("line", 4);
		dialogue.children = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Each line sits 5 units further back: z = -65, -70, -75, -80.
			dialogue.children[i] = Place("DialogueLine" + (i + 1), new Vector3(0f, 50f, -60f - 5f * (i + 1)));
			dialogue.children[i].AddComponent<SpriteRenderer>();
		}
		return dialogue;
	}

	public static SpamScript Spam()
	{
		var spam = Place("Spam", new Vector3(0f, 50f, 40f)).AddComponent<SpamScript>();
		spam.spamdelay = 3f;
		spam.spam = new GameObject[3];
		spam.spamLocations = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// These names count from 0 (Spam0 to Spam2), unlike Sprites. Locations sit at x = -30,
			// 0, 30.
			spam.spam[i] = Prefab("Spam" + i, "Untagged");
			spam.spam[i].AddComponent<LifeTime>();
			spam.spamLocations[i] = Place("SpamLocation" + i, new Vector3(-30f + 30f * i, 50f, 40f));
		}
		return spam;
	}

	public static SpawnTexture Comment()
	{
		var comment = Place("Comment", new Vector3(30f, 50f, -60f));
		comment.AddComponent<SpriteRenderer>();
		var spawn = comment.AddComponent<SpawnTexture>();
		spawn.aTexture = Art<Sprite>("comment");
		return spawn;
	}

	// The whole scene.
	public static void Build()
	{
		// Creation order is the order of Scene.objects, and so the order in which each frame
		// starts and updates the scripts.
		Player();
		Spawner(new Vector3(0f, 0f, 40f));
		Turret(new Vector3(-40f, 0f, -40f));
		Place("SineShot", new Vector3(0f, 0f, -20f)).AddComponent<SineProjectile>();
		Place("Border", new Vector3(50f, 0f, 0f)).AddComponent<Boundary>();
		Place("Reset", new Vector3(0f, 50f, 80f)).AddComponent<reset>();
		Slots();
		Dialogue();
		Spam();
		Comment();
	}
}
