// The engine's part: builds the game's levels in code, wired as the editor would wire them, and runs the
// level named by the argument (0 when none) on the engine stand-in's loop, on commands typed on standard
// input. Textures and GUI styles are blank placeholders named after the field they fill.
using UnityEngine;

public static class Levels {

	public static void Main (string[] args) {
		// The optional first argument picks the level; int.Parse throws on text that is not a
		// whole number, before the engine starts.
		Engine.Run(Build, args.Length > 0 ? int.Parse(args[0]) : 0, System.Console.In, System.Console.Out);
	}

	/// <summary>Builds level 0 (main menu), 1 (party intro), 2 (gameplay) or 3 (ad test screen).</summary>
	public static void Build (int level) {
		// Each case only creates objects and components, and Awake reaches them after the build. A
		// number outside 0 to 3 matches no case and leaves the level empty.
		switch (level) {
		case 0:
			Menu();
			break;
		case 1:
			Party();
			break;
		case 2:
			Gameplay();
			break;
		case 3:
			new GameObject("Ad Test").AddComponent<NewBehaviourScript>();
			break;
		}
	}

	static void Menu () {
		MainCamera("Main Camera", 0, 1, -10);
		MainMenu menu = new GameObject("Main Menu").AddComponent<MainMenu>();
		menu.Background = Art("Background");
		menu.title = Art("title");
		menu.quitDaig = Art("quitDaig");
		menu.playBtn = Style("playBtn");
		menu.shareBtn = Style("shareBtn");
		menu.moreBtn = Style("moreBtn");
		menu.yes = Style("yes");
		menu.no = Style("no");
		GameObject a = new GameObject("A");
		A button = a.AddComponent<A>();
		button.sound = Art("sound");
		button.debutton = Art("debutton");
		button.music = Sound(a, "music");
		// Started while the level is built, so the music is already marked playing when the first
		// frame runs.
		button.music.Play();
		GameObject zombie = Make("Zombie", 3, 0, 5);
		Dancer(zombie, Make("Table", 5, 0, 8).transform);
		zombie.AddComponent<MainMenuZombieScript>();
		// In front of the camera, where pixels (300, 300) and (900, 300) show them.
		GameObject speaker = Make("Sound Touch", -4.33f, 2.44f, 0);
		speaker.AddComponent<TriggerSoundTouch>();
		// A radius of 1 gives the click ray a sphere to hit, since the engine's mouse test finds
		// only sphere colliders.
		speaker.AddComponent<SphereCollider>().radius = 1;
		Sound(speaker, "tap");
		GameObject sparks = Make("Particles Touch", 4.33f, 2.44f, 0);
		sparks.AddComponent<TriggerParticlesTouch>();
		sparks.AddComponent<SphereCollider>().radius = 1;
		sparks.AddComponent<ParticleSystem>();
	}

	static void Party () {
		Transform table = Make("Table", 0, 0, 0).transform;
		GameObject walker = Make("Walking Zombie", 3, 0.2f, 0);
		Dancer(walker, table);
		// The walker sets off at z 0 toward the destination at z -14, on the same x as the pickup
		// at z -6, so its path crosses the pickup.
		walker.AddComponent<moveZombie>().destination = Make("Destination", 3, 0, -14).transform;
		walker.AddComponent<RemovePickups>();
		// Making the walker's sphere a trigger is what lets its overlap with the pickup raise
		// OnTriggerEnter, since two non-trigger spheres raise nothing. With both radii at the
		// default 0.5 and heights 0.2 against 0, the centres come within 1 once the walker is
		// about 0.98 from the pickup along z.
		walker.AddComponent<SphereCollider>().isTrigger = true;
		Dancer(Make("Zombie", -3, 0.2f, 0), table);
		Dancer(Make("Zombie", 0, 0.2f, 3), table);
		GameObject pickup = Make("Pickup", 3, 0, -6);
		// Pickup is one of the tags the engine accepts; a tag outside its list throws when set.
		pickup.tag = "Pickup";
		pickup.AddComponent<SphereCollider>();

		GameObject pivot = Make("Camera Pivot", 0, 0, 0);
		pivot.AddComponent<Rotate>().speed = 20;
		Camera camera = MainCamera("Main Camera", 0, 3, -10);
		// Parenting keeps the camera's world place, (0, 3, -10), so from then on it moves with
		// whatever rotation the pivot takes.
		camera.transform.parent = pivot.transform;
		cameraScript intro = camera.gameObject.AddComponent<cameraScript>();
		intro.table = table;
		intro.goingZombie = walker.transform;
		camera.gameObject.AddComponent<EdgeDetectEffect>();
		Make("Disco Ball", 0, 4, 0).AddComponent<Rotate>().speed = 45;

		load dialog = new GameObject("Quit Dialog").AddComponent<load>();
		dialog.yes = Style("yes");
		dialog.no = Style("no");
		dialog.quit = Style("quit");
		dialog.style = Style("style");
		dialog.skin = Resources.Load<GUISkin>("skin");

		// i takes -1 and then 1, giving two candles at x -1 and x 1.
		for (int i = -1; i <= 1; i += 2) {
			GameObject candle = Make("Candle", i, 1, 1);
			candle.AddComponent<Light>();
			candle.AddComponent<CandleLight>();
		}
		GameObject disco = Make("Disco Light", 0, 4, 0);
		disco.AddComponent<Light>();
		disco.AddComponent<CycleCookiesTimer>().cookies = new Cubemap[] {
			Resources.Load<Cubemap>("cookies[0]"), Resources.Load<Cubemap>("cookies[1]"), Resources.Load<Cubemap>("cookies[2]") };
		GameObject particles = Make("Party Particles", 0, 0, 5);
		particles.AddComponent<ParticleSystem>();
		Sound(particles, "party");
		TriggerParticlesTimer timer = particles.AddComponent<TriggerParticlesTimer>();
		timer.delay = 3;
		timer.interval = 5;

		GameObject near = Make("Near Prop", 0, 0, -5);
		near.AddComponent<Renderer>();
		near.AddComponent<QT_DistanceDropout>();
		GameObject far = Make("Far Prop", 0, 0, 40);
		far.AddComponent<Renderer>();
		far.AddComponent<QT_DistanceDropout>().CustomCamera = camera;
	}

	static void Gameplay () {
		GameObject player = Make("Player", 0, 0, 0);
		player.tag = "Player";
		PlayerFire fire = player.AddComponent<PlayerFire>();
		fire.fireBtn = Style("fireBtn");
		fire.helpTexture = Art("helpTexture");
		Transform first = Make("fristPoint", 0, 1, 16).transform;
		new GameObject("Audiosource").AddComponent<AudioSource>();
		Camera gameplay = MainCamera("Gameplay Camera", 0, 1, 0);
		// From (0, 1, 0) toward (0, 1, 16) the look direction is straight along +z.
		gameplay.transform.LookAt(first);
		// Not tagged MainCamera, so Camera.main finds only the gameplay camera while that one is
		// enabled.
		Camera demo = Make("Demo Camera", -8, 3, 4).AddComponent<Camera>();

		GamePlayScript game = new GameObject("Game").AddComponent<GamePlayScript>();
		game.gameplay = gameplay;
		game.demo = demo;
		game.flag = new GameObject("flag");
		game.restart = Style("restart");
		game.menu = Style("menu");
		game.resume = Style("resume");
		game.pause = Style("pause");
		game.overDaig = Art("overDaig");
		game.pauseDaig = Art("pauseDaig");

		GameObject[] prefabs = new GameObject[4];
		// Prefabs stay outside the level until instantiated; Zombie parents each health bar to its
		// zombie, so a clone copies the bar with it, 2.2 above.
		for (int i = 0; i < 4; i++) prefabs[i] = Zombie(Engine.Prefab("Zombie" + (i + 1)), Engine.Prefab("healthBar"));
		Make("Zombie Spawner", 10, 0, 30).AddComponent<InstantiateZombies>().Zombies = prefabs;
		// This zombie is in the level from the start, and its health bar lands at (0, 2.4, 22).
		GameObject placed = Zombie(Make("Zombie", 0, 0.2f, 22), new GameObject("healthBar"));

		GameObject partner = Make("Partner", -8, 0, -8);
		partner.AddComponent<Animator>();
		partnerMotion motion = partner.AddComponent<partnerMotion>();
		motion.position = Make("Partner Spot", -2, 0, 2).transform;
		motion.gameplay = gameplay;
		motion.demo = demo;
		demo.transform.LookAt(motion.position);
		partnerScript shooter = partner.AddComponent<partnerScript>();
		GameObject bullet = Engine.Prefab("Bullet");
		bullet.AddComponent<Rigidbody>();
		shooter.bullets = bullet.transform;
		shooter.gun = Make("gun", -8, 1.2f, -7.5f);
		// Parenting after placing keeps the gun's world spot, so relative to the unrotated partner
		// at (-8, 0, -8) it sits at local (0, 1.2, 0.5).
		shooter.gun.transform.parent = partner.transform;
		shooter.lastZombie = placed;
	}

	/// <summary>A zombie of the gameplay, its health bar above it.</summary>
	static GameObject Zombie (GameObject zombie, GameObject healthBar) {
		zombie.tag = "Zombie";
		zombie.AddComponent<Animator>();
		zombie.AddComponent<PlayerScript>();
		// Clicks and triggers test against this centre, lifted 0.8 above the zombie's position,
		// with radius 1.
		SphereCollider body = zombie.AddComponent<SphereCollider>();
		body.center = new Vector3(0, 0.8f, 0);
		body.radius = 1;
		healthBar.AddComponent<Renderer>();
		// The bar is placed 2.2 above the zombie before parenting; since parenting keeps world
		// positions, it then follows the zombie at that offset.
		healthBar.transform.position = zombie.transform.position + new Vector3(0, 2.2f, 0);
		healthBar.transform.parent = zombie.transform;
		return zombie;
	}

	static void Dancer (GameObject zombie, Transform table) {
		zombie.AddComponent<Animator>();
		zombie.AddComponent<PartyAnimationScript>().table = table;
	}

	static GameObject Make (string name, float x, float y, float z) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static Camera MainCamera (string name, float x, float y, float z) {
		GameObject g = Make(name, x, y, z);
		g.tag = "MainCamera";
		return g.AddComponent<Camera>();
	}

	static AudioSource Sound (GameObject g, string clip) {
		AudioSource audio = g.AddComponent<AudioSource>();
		audio.clip = Resources.Load<AudioClip>(clip);
		return audio;
	}

	static Texture Art (string name) {
		return Resources.Load<Texture>(name);
	}

	static GUIStyle Style (string name) {
		GUIStyle style = new GUIStyle();
		style.name = name;
		style.normal.background = Resources.Load<Texture2D>(name);
		return style;
	}
}
