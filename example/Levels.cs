using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The two levels that the scripts load by name, built in code with the objects that the scripts look
/// up and the fields that a scene would set. The game is played top-down on the x-z plane: Player 1's
/// base is at x -100, Player 2's at x 100, the mothership between them; the droppings lie beyond each
/// base, 30 units apart, and coins fly from z 150 to z -150 across the mothership.
/// </summary>
public static class Levels {

	public static void Register() {
		Engine.levels["MainMenu"] = BuildMainMenu;
		Engine.levels["Scene1"] = BuildScene1;
	}

	static void BuildMainMenu() {
		GameObject menu = new GameObject("MainMenuCamera");
		Art(menu.AddComponent<MainMenu>());
		menu.AddComponent<PlayMusic>().track = Enumerable.Range(0, 5).Select(i => new AudioClip { name = "track" + i }).ToArray();
		menu.AddComponent<AudioSource>();
	}

	static void BuildScene1() {
		GameObject camera = new GameObject("Main Camera");
		Art(camera.AddComponent<HUD>());
		Art(camera.AddComponent<ManageAudio>());
		camera.AddComponent<AudioSource>();

		GameObject fartEffect = Engine.Prefab(new GameObject("FartEffect"));
		fartEffect.AddComponent<DestroyParticle>();
		GameObject laserContactEffect = Engine.Prefab(new GameObject("LaserContactEffect"));
		laserContactEffect.AddComponent<DestroyParticle>();
		Player(1, -1, typeof(PlayerControl), typeof(PlayerMoveForward), typeof(PlayerRotate), fartEffect, laserContactEffect);
		Player(2, 1, typeof(Player2Control), typeof(Player2MoveForward), typeof(Player2Rotate), fartEffect, laserContactEffect);

		GameObject mothership = Make("MothershipVisual", 0, 0, 0, "mothership", 10);
		LaserDirected laser = mothership.AddComponent<LaserDirected>();
		laser.attackPoint = Make("AttackPoint", 0, 10, 0);
		laser.launcher = Make("Launcher", 0, 10, 0);
		laser.particleLaunch = Make("ParticleLaunch", 0, 10, 0);
		laser.particleLaunch.AddComponent<ParticleSystem>();
		laser.targetDistance = 5;
		Spin(mothership, 10);

		Spin(Make("Carrot", -100, 0, -40, "artifact", 5), 30);
		Spin(Make("Corn", 100, 0, -40, "artifact", 5), 30);
		Make("Asteroid", 60, 0, 60, "asteroid", 8).AddComponent<RotateAsteroid>().rotateSpeed2 = 5;

		WreckageSpawn spawner = Make("WreckageSpawner", 0, 0, 150).AddComponent<WreckageSpawn>();
		spawner.target = Make("WreckageTarget", 0, 0, -150);
		spawner.wreckage = Engine.Prefab(new GameObject("Wreckage"));
		spawner.wreckage.AddComponent<Wreckage>();
		spawner.pickup = Engine.Prefab(Make("Pickup", 0, 0, 0, "pickup", 12));
		spawner.pickup.AddComponent<Pickup>();

		// The scenery scrolls below the field, so it touches nothing but its end marker.
		GameObject tile = Engine.Prefab(Make("SceneryTile", 0, -100, 0, "Untagged", 5));
		ScrollTexture scroll = tile.AddComponent<ScrollTexture>();
		scroll.theTexture = tile;
		scroll.begin = Make("SceneryStart", 200, -100, 0);
		UnityEngine.Object.Instantiate(tile, tile.transform.position, Quaternion.identity).name = "SceneryTile";
		Make("SceneryEnd", -200, -100, 0, "Untagged", 5);
		Spin(Make("Rotater", 0, -100, 100), 20);
	}

	/// <summary>The holder and its ship beside the base, facing +x: Player 1 thrusts away from its facing, Player 2 toward it, each onto a dropping.</summary>
	static void Player(int n, float side, Type control, Type moveForward, Type rotate, GameObject fartEffect, GameObject laserContactEffect) {
		string prefix = n == 1 ? "Player" : "Player2";
		GameObject holder = Make(prefix + "Holder", side * 130, 0, 0);
		holder.AddComponent(control);
		Component move = holder.AddComponent(moveForward);
		GameObject ship = Make(prefix + "Ship", 0, 0, 0, "player" + n, 5, holder);
		ship.transform.rotation = Quaternion.Euler(0, 90, 0);
		Set(move, "fartEffect", fartEffect);
		Set(move, "fartEffectPoint", Make("FartEffectPoint", 0, 0, -side * 5, "Untagged", 0, ship));

		GameObject playerBase = Make("Player" + n + "Base", side * 100, 0, 0, "poopDepositPlayer" + n, 10);
		GameObject ring = Spin(Make("RotateArtifactsP" + n, side * 100, 0, 0), 20);
		Component script = ship.AddComponent(rotate);
		Set(script, "laserContactEffect", laserContactEffect);
		foreach (string visual in new[] { "poopHoldingVisual", "cornHoldingVisual", "carrotHoldingVisual", "pickupHoldingVisual" }) Set(script, visual, Hidden(visual, ship));
		Set(script, "cornDepositVisual", Hidden("cornDepositVisual", ring));
		Set(script, "carrotDepositVisual", Hidden("carrotDepositVisual", ring));
		Set(script, "poopDepositVisual", Hidden("poopDepositVisual", playerBase));
		Set(script, "depositSizes", Enumerable.Range(1, 10).Select(i => Hidden("DepositSize" + i, playerBase)).ToList());

		for (int i = 0; i < 5; i++) {
			PoopHealth poop = Make("Poop", side * (160 + 30 * i), 0, 0, "poop", 5).AddComponent<PoopHealth>();
			poop.big = Make("big", 0, 0, 0, "Untagged", 0, poop.gameObject);
			poop.small = Hidden("small", poop.gameObject);
			poop.rotateSpeed = 30;
		}
	}

	/// <summary>An object at a place, which for a child is in its parent's axes; with a radius, also a collider.</summary>
	static GameObject Make(string name, float x, float y, float z, string tag = "Untagged", float radius = 0, GameObject parent = null) {
		GameObject made = new GameObject(name) { tag = tag };
		if (radius > 0) made.AddComponent<Collider>().radius = radius;
		made.transform.parent = parent?.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	static GameObject Hidden(string name, GameObject parent) {
		GameObject hidden = Make(name, 0, 0, 0, "Untagged", 0, parent);
		hidden.active = false;
		return hidden;
	}

	static GameObject Spin(GameObject spinning, float speed) {
		spinning.AddComponent<RotateSteady>().rotateSpeed = speed;
		return spinning;
	}

	/// <summary>The art and sound are blank placeholders named after their fields; each sound list gets two.</summary>
	static void Art(Component script) {
		foreach (FieldInfo field in script.GetType().GetFields()) {
			if (field.FieldType == typeof(Texture)) field.SetValue(script, new Texture { name = field.Name });
			if (field.FieldType == typeof(GUISkin)) field.SetValue(script, new GUISkin { name = field.Name });
			if (field.FieldType == typeof(List<AudioClip>)) field.SetValue(script, new List<AudioClip> { new AudioClip { name = field.Name + "1" }, new AudioClip { name = field.Name + "2" } });
		}
	}

	static void Set(Component script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);
}
