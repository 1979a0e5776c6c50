/*
 * Builds the three levels as functions that Register lists in build order, with Splash as level 0,
 * Menu as 1 and Game as 2, for the engine to call when a level loads. Each function creates
 * objects with Make, adds components and sets their public fields, wiring objects to each other by
 * direct reference. Objects to be copied at run time, such as spawn templates, the flash and the
 * transition sound, are built first and then taken out of the scene with Engine.Prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three levels the scripts expect, with blank placeholder art named after what it
/// stands for.
/// </summary>
public static class Scenes {

	public static readonly string[] effects = { "Absinth", "Ativan", "Cocaine", "Meth", "DMT", "Marijuana", "PCP" };
	/// <summary>
	/// This cache is static and never cleared, so each art name keeps one Texture for the whole
	/// run, across level reloads and Host.Start.
	/// </summary>
	static Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

	public static void Register () {
		Application.AddLevel("Splash", Splash);
		Application.AddLevel("Menu", Menu);
		Application.AddLevel("Game", Game);
	}

	static GameObject Make (string name, float x, float y, GameObject parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		if (parent != null) {
			// The position is set before parenting and the transform keeps its world position, so
			// x and y are world coordinates, not offsets: Groundcheck made at (0, 0) sits 0.5
			// below the player at y 0.5.
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static GameObject Box (GameObject go, float width, float height, bool trigger = false) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// A repeated name returns the same cached object, so the normal textures handed to
	/// TransformCheck below are the very ones the scenery layers start with.
	/// </summary>
	static Texture Tex (string name) {
		if (!textures.ContainsKey(name)) {
			textures[name] = new Texture(name);
		}
		return textures[name];
	}

	static void Button (string name, UnityEngine.Events.UnityAction click, GameObject parent = null) {
		Make(name, 0, 0, parent).AddComponent<Button>().onClick.AddListener(click);
	}

	static void Splash () {
		Make("Splash", 0, 0).AddComponent<MusicSFXSet>().timeToWait = 1;
	}

	static void Menu () {
		GameObject cam = Make("Main Camera", 0, 1);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<MusicCheck>();
		GameObject highScore = Make("HighScore", 0, 2);
		highScore.AddComponent<Text>();
		highScore.AddComponent<WriteHighScore>().DefaultHighScore = 50;
		MusicSFXToggle toggle = Make("Options", 0, 0).AddComponent<MusicSFXToggle>();
		Button("Music", toggle.ToggleMusic);
		Button("Sound", toggle.ToggleSound);
		LoadLevel play = Make("Play", 0, 0).AddComponent<LoadLevel>();
		play.levelName = "Game";
		// Play starts disabled and its Button only enables it, so its Start and Update first run
		// in the step after the click, since Engine.Step starts enabled scripts alone.
		play.enabled = false;
		play.gameObject.AddComponent<Button>().onClick.AddListener(() => play.enabled = true);
		GameObject cube = Make("Cube", 0, 0, null, "cubes");
		// Cube leaves the scene before SA receives it, so it runs no scripts and Find skips it;
		// only copies made by Instantiate, which keep the tag cubes, take part in frames.
		Engine.Prefab(cube);
		Make("SA", 0, 0).AddComponent<SA>().prefab = cube;
	}

	static void Game () {
		// The player: about one unit tall, running right on a long ground.
		GameObject ground = Make("Ground", 500, -0.5f, null, "Ground");
		// At 2000 wide and centred on x 500, the ground spans x -500 to 1500 with its top at y 0.
		Box(ground, 2000, 1).AddComponent<PlayAudioOnCollide>();
		ground.AddComponent<AudioSource>().enabled = false;

		GameObject player = Make("player", 0, 0.5f, null, "Player");
		player.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		Rigidbody2D body = player.AddComponent<Rigidbody2D>();
		body.mass = 5;
		body.gravityScale = 1.5f;
		jumpcontroller jump = Box(player, 5, 5).AddComponent<jumpcontroller>();
		jump.moveSpeed = 3;
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<AudioSource>();
		Box(Make("Groundcheck", 0, 0, player), 4, 0.5f, true).AddComponent<groundcheck>();
		// These children are made inactive, so their scripts get no Start or Update and
		// GameObject.Find skips them until they are activated; Transform.Find on the player still
		// reaches them.
		foreach (string sound in new[] { "JumpSound", "SlideSound" }) {
			GameObject child = Make(sound, 0, 0.5f, player);
			child.AddComponent<AudioSource>();
			child.AddComponent<SoundCheck>();
			child.SetActive(false);
		}
		// The hitboxes sit 0.7 ahead at the player's height and start inactive; Punching is the
		// tag the bystander's knock below checks for.
		Box(Make("PunchHitbox", 0.7f, 0.5f, player, "Punching"), 3, 3, true).SetActive(false);
		Box(Make("DashHitbox", 0.7f, 0.5f, player, "Dashing"), 3, 3, true).SetActive(false);

		// The visible sprite is not a child of the player; FollowObject gets the player and a y
		// offset of -0.1, and the sprite starts at 0.5 - 0.1 = 0.4.
		GameObject sprite = Make("PlayerSprite", 0, 0.4f);
		sprite.AddComponent<SpriteRenderer>().sprite = new Sprite("player");
		sprite.AddComponent<Animator>();
		FollowObject follow = sprite.AddComponent<FollowObject>();
		follow.target = player.transform;
		follow.offset = new Vector3(0, -0.1f, 0);
		jump.playerSprite = sprite;

		// The camera, its music and one track per effect.
		GameObject cam = Make("Main Camera", 3, 1);
		cam.transform.position = new Vector3(3, 1, -10);
		cam.AddComponent<Camera>();
		CameraControl control = cam.AddComponent<CameraControl>();
		control.camtarget = player.transform;
		control.offset = new Vector3(3, 1, -10);
		control.workWithAbsinth = true;
		control.absinthXOffset = -1;
		control.nonAbsinthXOffset = 3;
		CameraShiftOnEffect shift = cam.AddComponent<CameraShiftOnEffect>();
		shift.zoomMin = 3;
		shift.zoomMax = 5;
		shift.zoomSpeed = 0.02f;
		shift.cokeSpeed = 0.05f;
		shift.effectName = "PCP";
		cam.AddComponent<AudioSource>();
		cam.AddComponent<MusicCheck>();
		foreach (string effect in effects) {
			GameObject track = Make(effect + " music", 3, 1, cam);
			track.AddComponent<AudioSource>().enabled = false;
			track.AddComponent<TransformationBasedAudio>().Transformation = effect;
		}

		// The scenery: its normal look here, each effect's look on its pick-up.
		GameObject env = Make("Environment", 0, 0);
		GameObject sun = Make("Sun", 0, 4, env);
		sun.AddComponent<SpriteRenderer>().sprite = new Sprite("sun");
		TransformChangeSprite sunLook = sun.AddComponent<TransformChangeSprite>();
		sunLook.normalSprite = sun.GetComponent<SpriteRenderer>().sprite;
		sunLook.normalYVal = sunLook.absinthYVal = sunLook.ativanYVal = sunLook.cocaineYVal = sunLook.methYVal = sunLook.mjYVal = sunLook.pcpYVal = 4;
		sunLook.dmtYVal = 2;
		sunLook.absinthSprite = new Sprite("sun Absinth");
		sunLook.ativanSprite = new Sprite("sun Ativan");
		sunLook.cocaineSprite = new Sprite("sun Cocaine");
		sunLook.methSprite = new Sprite("sun Meth");
		sunLook.dmtSprite = new Sprite("sun DMT");
		sunLook.mjSprite = new Sprite("sun Marijuana");
		sunLook.pcpSprite = new Sprite("sun PCP");
		Make("Sky", 0, 2, env).AddComponent<SpriteRenderer>().sprite = new Sprite("sky");
		// speed doubles per layer, so Mountains, Hills, Background and Foreground get 0.01, 0.02,
		// 0.04 and 0.08; Foreground's cocaine and meth speed is then 0.24, and its ativan and
		// marijuana speed is 0.04.
		float speed = 0.01f;
		foreach (string layer in new[] { "Mountains", "Hills", "Background", "Foreground" }) {
			string art = layer.ToLower();
			GameObject go = Make(layer, 0, 0, env);
			// Each layer gets its own Material with the normal texture in slot 0, which Host reads
			// back for Mountains.
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
			go.GetComponent<MeshRenderer>().sharedMaterial.SetTexture(0, Tex(art));
			Scrolling scroll = go.AddComponent<Scrolling>();
			scroll.speed = speed;
			scroll.cocaineSpeed = scroll.methSpeed = speed * 3;
			scroll.ativanSpeed = scroll.marijuanaSpeed = speed / 2;
			scroll.player = player.transform;
			speed *= 2;
			TransformChangeTexture look = go.AddComponent<TransformChangeTexture>();
			look.normalTexture = Tex(art);
			// Art names are the lowercase layer plus the effect, such as mountains Absinth, the
			// same names the pick-ups below pass to Tex, so both hold the same Texture objects.
			look.absinthTexture = Tex(art + " Absinth");
			look.ativanTexture = Tex(art + " Ativan");
			look.cocaineTexture = Tex(art + " Cocaine");
			look.methTexture = Tex(art + " Meth");
			look.dmtTexture = Tex(art + " DMT");
			look.mjTexture = Tex(art + " Marijuana");
			look.pcpTexture = Tex(art + " PCP");
		}
		GameObject filter = Make("Filter", 3, 1, env);
		filter.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		filter.AddComponent<FollowCamera>().offset = new Vector3(0, 0, 9);
		GameObject overlay = Make("Overlay", 3, 1, env);
		overlay.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		overlay.GetComponent<MeshRenderer>().enabled = false;
		overlay.AddComponent<VerticalScrolling>().speed = 0.5f;
		overlay.AddComponent<RenderMeshDuringEffect>().transformationToDisplay = "DMT";

		// The normal look that TransformCheck brings back, with the flash and sound of a change.
		GameObject flash = Make("Flash", 0, 0);
		flash.AddComponent<SpriteRenderer>();
		flash.AddComponent<DeFlash>();
		Engine.Prefab(flash);
		GameObject transition = Make("TransitionSound", 0, 0);
		transition.AddComponent<AudioSource>();
		transition.AddComponent<SoundCheck>();
		transition.AddComponent<DeleteOnTimer>().timeToDelete = 1;
		Engine.Prefab(transition);
		TransformCheck normal = player.AddComponent<TransformCheck>();
		normal.sunSprite = sunLook.normalSprite;
		normal.skySprite = GameObject.Find("Sky").GetComponent<SpriteRenderer>().sprite;
		normal.mountainsTexture = Tex("mountains");
		normal.hillsTexture = Tex("hills");
		normal.backgroundTexture = Tex("background");
		normal.foregroundTexture = Tex("foreground");
		// White, like the Sky renderer's starting colour; moveSpeed 3 equals the jumpcontroller's.
		normal.skyColor = new Vector4(1, 1, 1, 1);
		normal.filterColor = new Vector4(1, 1, 1, 0);
		normal.moveSpeed = 3;
		normal.flashPrefab = flash;
		normal.transitionSFXPrefab = transition;

		// The score, and the pause and death screens.
		GameObject text = Make("Text", 0, 0, Make("score", 0, 0));
		text.AddComponent<Text>();
		text.AddComponent<scorecounter>().player = player;
		GameObject pauseScreen = Make("PauseScreen", 0, 0);
		ResumeButton resume = Make("Resume", 0, 0, pauseScreen).AddComponent<ResumeButton>();
		resume.pauseScreen = pauseScreen;
		// Resume starts disabled and its Button enables it; PauseScreen is deactivated after
		// Resume is made, so while the screen is hidden GameObject.Find cannot reach Resume and a
		// click:Resume step fails.
		resume.enabled = false;
		resume.gameObject.AddComponent<Button>().onClick.AddListener(() => resume.enabled = true);
		pauseScreen.SetActive(false);
		GameObject deathScreen = Make("DeathScreen", 0, 0);
		LoadLevelOnTimer back = deathScreen.AddComponent<LoadLevelOnTimer>();
		back.levelName = "Menu";
		back.timeToLoad = 3;
		back.canSkip = true;
		GameObject fade = Make("Fade", 0, 0, deathScreen);
		fade.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
		FadeIn fadeIn = fade.AddComponent<FadeIn>();
		fadeIn.waitBeforeFadeIn = 0.5f;
		fadeIn.fadeInTime = 2;
		// The screen is made inactive after its children, so LoadLevelOnTimer and FadeIn get no
		// Start until it is activated; the fade starts as transparent black.
		deathScreen.SetActive(false);

		player.AddComponent<DashLogic>();
		player.AddComponent<PunchLogic>();
		PlayerLossState loss = player.AddComponent<PlayerLossState>();
		loss.deathScreen = deathScreen;
		loss.explosionSound = new AudioClip("explosion");
		player.AddComponent<PauseScript>().pauseScreen = pauseScreen;
		player.AddComponent<Debug>().cam = cam;

		// What RandGenScript places ahead: obstacles, a bystander and the pick-ups.
		RandGenScript obstacles = player.AddComponent<RandGenScript>();
		obstacles.rangeMin = 5;
		obstacles.rangeMax = 8;
		obstacles.waitTimePowerUpSpawn = 5;
		obstacles.spawns = new List<RandGenScript.spawnObjs>();
		// Each y is half the height for things resting on the ground top at y 0: Obstacle is 0.6
		// tall at 0.3, while HighObstacle, 2 tall at 1.7, leaves a 0.7 gap beneath it.
		foreach ((string name, float width, float height, float y, int chance) in new[] {
			("Obstacle", 0.5f, 0.6f, 0.3f, 3), ("Punchable", 0.5f, 1f, 0.5f, 2), ("Dashable", 0.5f, 1f, 0.5f, 2),
			("HighObstacle", 0.5f, 2f, 1.7f, 2), ("Bystander", 0.4f, 1f, 0.5f, 2) }) {
			// Obstacle and HighObstacle share the tag Obstacle, which the pick-ups'
			// DestroyObjectsWithTags targets; the others take their own name as tag.
			GameObject go = Make(name, 0, y, null, name.Contains("Obstacle") ? "Obstacle" : name);
			go.AddComponent<SpriteRenderer>().sprite = new Sprite(name.ToLower());
			Box(go, width, height).AddComponent<ObjectAutoDelete>().minDistToDelete = 20;
			if (name != "Obstacle" && name != "HighObstacle") {
				go.AddComponent<Rigidbody2D>().isKinematic = name != "Bystander";
			}
			obstacles.spawns.Add(new RandGenScript.spawnObjs { prefab = go, yLoc = y, minDistToNextSpawn = 3, spawnChance = chance });
		}
		// Index 4 is Bystander only because it comes fifth in the list above; reordering that list
		// changes which template this edits.
		GameObject bystander = obstacles.spawns[4].prefab;
		// The bystander is retagged after its spawn entry is made; Instantiate copies the tag, so
		// every spawned bystander carries Punchable.
		bystander.tag = "Punchable";
		bystander.GetComponent<ObjectAutoDelete>().minDistToDeleteY = 15;
		bystander.AddComponent<ConstantForce2D>().force = new Vector2(10, 20);
		bystander.GetComponent<ConstantForce2D>().enabled = false;
		ActivateComponentOnCollideWithTag knock = bystander.AddComponent<ActivateComponentOnCollideWithTag>();
		knock.tagCheck = "Punching";
		knock.bonusPoints = 100;
		knock.activateBlood = knock.activateSound = true;
		bystander.AddComponent<AudioSource>().enabled = false;
		bystander.AddComponent<DisableAudioSourceOnTimer>().timeToDisable = 1;
		GameObject blood = Make("Blood", 0, 0.5f, bystander);
		blood.AddComponent<SpriteRenderer>().sprite = new Sprite("blood");
		blood.SetActive(false);
		// For i from 0 to 6, bonusMult cycles 0, 1, 2 starting at Absinth; moveSpeed is 3, 4, 5
		// and 6 for Absinth, Cocaine, DMT and PCP and 0 for the rest; PCP's sky colour is (1, 1/7,
		// 6/7, 1).
		for (int i = 0; i < effects.Length; i++) {
			string effect = effects[i];
			GameObject pickUp = Make(effect, 0, 0.5f, null, "PowerUp");
			pickUp.AddComponent<SpriteRenderer>().sprite = new Sprite(effect.ToLower());
			TransformativeMaterials pick = Box(pickUp, 0.6f, 0.6f, true).AddComponent<TransformativeMaterials>();
			pick.effectName = effect;
			pick.effectTime = 5;
			pick.bonusMult = i % 3;
			pick.moveSpeed = i % 2 == 0 ? 3 + i / 2f : 0;
			// Each call makes a new Sprite, so this sun sprite only shares its name with the one
			// given to the Sun's look above, unlike the textures, which are the same cached
			// objects.
			pick.sunSprite = new Sprite("sun " + effect);
			pick.skySprite = new Sprite("sky " + effect);
			pick.mountainsTexture = Tex("mountains " + effect);
			pick.hillsTexture = Tex("hills " + effect);
			pick.backgroundTexture = Tex("background " + effect);
			pick.foregroundTexture = Tex("foreground " + effect);
			pick.skyColor = new Vector4(1, 1 - i / 7f, i / 7f, 1);
			pick.filterColor = new Vector4(i / 7f, 0, 1, 0.3f);
			pickUp.AddComponent<DestroyObjectsWithTags>().tagToDestroy = "Obstacle";
			pickUp.AddComponent<ObjectAutoDelete>().minDistToDelete = 20;
			obstacles.spawns.Add(new RandGenScript.spawnObjs { prefab = pickUp, yLoc = 0.5f, minDistToNextSpawn = 3, spawnChance = 1, isPowerUp = true });
		}
		// The templates stay in the scene until here; Prefab then removes each one, along with
		// children such as Blood, so none of them at x 0 runs scripts or is found by name.
		foreach (RandGenScript.spawnObjs spawn in obstacles.spawns) {
			Engine.Prefab(spawn.prefab);
		}

		// What BackgroundRandGen places: scenery that drifts or moves with the player.
		BackgroundRandGen scenery = player.AddComponent<BackgroundRandGen>();
		scenery.spawns = new List<BackgroundRandGen.spawnObjs>();
		// Cloud and Tree spawn with spawnToLeft false and Bird with true; Bird moves at 5 and
		// Cloud at 0.5, while Tree uses ObjectFalseParallax instead.
		foreach ((string name, float y, bool left) in new[] { ("Cloud", 3.5f, false), ("Tree", 1.5f, false), ("Bird", 2.5f, true) }) {
			GameObject go = Make(name, 0, y, null, "Scenery");
			go.AddComponent<SpriteRenderer>().sprite = new Sprite(name.ToLower());
			if (name == "Tree") {
				go.AddComponent<ObjectFalseParallax>().speed = 0.5f;
			} else {
				go.AddComponent<BGObjectAutoMove>().moveSpeed = left ? 5 : 0.5f;
			}
			go.AddComponent<ObjectAutoDelete>().minDistToDelete = 30;
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = new Vector3(3, 2, 1);
			box.isTrigger = true;
			go.AddComponent<DeleteOnCollideWithSame>();
			scenery.spawns.Add(new BackgroundRandGen.spawnObjs { prefab = go, yLoc = y, zLoc = 5, minDistToNextSpawn = 20, spawnToLeft = left });
			Engine.Prefab(go);
		}
	}
}
