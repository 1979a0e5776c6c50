/*
 * Checks the spawners and the moving background: how obstacles and power-ups are placed, how far
 * ahead scenery appears, how layers scroll, how finished objects are cleaned up, the flash and
 * death-screen fades, and what follows the camera or the player. Watch runs the level frame by
 * frame and records each newly tagged object with the time and player x at which it was first
 * seen. Weights rewrites spawn chances so a test can make some prefabs likely and others
 * impossible.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneryTests {

	// Runs frames one at a time and lists each new spawn with the time it came.
	static List<(GameObject go, float time, float playerX)> Watch (int frames, params string[] tags) {
		HashSet<GameObject> seen = new HashSet<GameObject>();
		List<(GameObject, float, float)> spawned = new List<(GameObject, float, float)>();
		for (int i = 0; i < frames; i++) {
			Host.Frames(1);
			foreach (string tag in tags) {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) {
					if (seen.Add(go)) {
						// Player x is read in the same frame the object is first seen, so
						// distances can be measured from where the player was then.
						spawned.Add((go, Time.time, GameObject.Find("player").transform.position.x));
					}
				}
			}
		}
		return spawned;
	}

	static void Weights (RandGenScript gen, System.Func<RandGenScript.spawnObjs, int> chance) {
		for (int i = 0; i < gen.spawns.Count; i++) {
			RandGenScript.spawnObjs spawn = gen.spawns[i];
			spawn.spawnChance = chance(spawn);
			// Writing the entry back keeps the change even if spawnObjs is a value type, since the
			// list indexer then returns a copy.
			gen.spawns[i] = spawn;
		}
	}

	[Fact]
	public void ObstaclesChainAheadAndZeroWeightsAreNeverPicked () {
		GameObject player = Play.Game();
		Play.Ghost(player);
		// Only Dashable and Bystander get weight 1, so a spawn with any other name fails the check
		// below.
		Weights(player.GetComponent<RandGenScript>(), s => s.prefab.name == "Dashable" || s.prefab.name == "Bystander" ? 1 : 0);
		List<(GameObject go, float time, float playerX)> spawned = Watch(300, "Obstacle", "Dashable", "Punchable", "PowerUp");
		Assert.True(spawned.Count >= 3);
		// The first spawn lands 15 to 18 units out, and each later one 8 to 11 past the one before
		// (for example 16, then 25).
		Assert.InRange(spawned[0].go.transform.position.x, 15, 18);
		for (int i = 0; i < spawned.Count; i++) {
			Assert.Contains(spawned[i].go.name, new[] { "Dashable(Clone)", "Bystander(Clone)" });
			if (i > 0) {
				Assert.InRange(spawned[i].go.transform.position.x - spawned[i - 1].go.transform.position.x, 8, 11);
			}
		}
	}

	[Fact]
	public void PowerUpsWaitTheirTimeBetweenSpawns () {
		GameObject player = Play.Game();
		Play.Ghost(player);
		// Speed 20 brings spawns quickly, so the power-up wait is what limits PCP even with its
		// weight of 1000.
		player.GetComponent<jumpcontroller>().moveSpeed = 20;
		Weights(player.GetComponent<RandGenScript>(), s => s.prefab.name == "PCP" ? 1000 : s.prefab.name == "Obstacle" ? 1 : 0);
		List<float> powerUps = new List<float>();
		foreach ((GameObject go, float time, float playerX) in Watch(600, "Obstacle", "PowerUp")) {
			if (go.tag == "PowerUp") {
				powerUps.Add(time);
			}
		}
		Assert.True(powerUps.Count >= 2);
		// The first power-up comes at Time.time 5 or later, and the next one at least 5 after
		// that.
		Assert.True(powerUps[0] >= 5);
		Assert.True(powerUps[1] - powerUps[0] >= 5);
	}

	[Fact]
	public void SceneryComesAtDrawnDistancesAhead () {
		GameObject player = Play.Game();
		Play.Ghost(player);
		player.GetComponent<jumpcontroller>().moveSpeed = 20;
		List<(GameObject go, float time, float playerX)> spawned = Watch(300, "Scenery");
		Assert.True(spawned.Count >= 3);
		foreach ((GameObject go, float time, float playerX) in spawned) {
			Vector3 p = go.transform.position;
			// Birds come from behind, so their gap is measured the other way. All scenery appears
			// 20 to 60 units from the player, at z 5.
			float gap = go.name == "Bird(Clone)" ? playerX - p.x : p.x - playerX;
			Assert.InRange(gap, 20, 60);
			Assert.Equal(5, p.z);
		}
	}

	[Fact]
	public void LayersScrollWithDistanceAndEffectAndSceneryDriftsOrFollows () {
		GameObject player = Play.Game();
		List<BackgroundRandGen.spawnObjs> scenery = player.GetComponent<BackgroundRandGen>().spawns;
		GameObject cloud = Object.Instantiate(scenery[0].prefab, new Vector3(10, 3, 5), Quaternion.identity);
		GameObject tree = Object.Instantiate(scenery[1].prefab, new Vector3(20, 1, 5), Quaternion.identity);
		Host.Frames(50);
		float x = player.transform.position.x;
		Material mountains = GameObject.Find("Mountains").GetComponent<MeshRenderer>().sharedMaterial;
		// Mountains scroll by 0.01 of the player's x and hills by 0.02, so at x 3 the offsets are
		// 0.03 and 0.06.
		Assert.Equal(x * 0.01f, mountains.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(x * 0.02f, GameObject.Find("Hills").GetComponent<MeshRenderer>().sharedMaterial.GetTextureOffset("_MainTex").x, 4);
		// The overlay scrolls 0.5 per second, wraps at 1 and uses the time one frame back. For
		// example, Time.time 1.02 with deltaTime 0.02 gives 0.5.
		Assert.Equal(Mathf.Repeat((Time.time - Time.deltaTime) * 0.5f, 1), GameObject.Find("Overlay").GetComponent<MeshRenderer>().sharedMaterial.GetTextureOffset("_MainTex").y, 4);
		// Over these frames the cloud drifts half a unit on its own. The tree moves by half the
		// player's distance, so at x 3 it sits at 21.5.
		Assert.Equal(10.5f, cloud.transform.position.x, 3);
		Assert.Equal(20 + x * 0.5f, tree.transform.position.x, 2);
		player.GetComponent<TransformCheck>().currentEffect = "Cocaine";
		player.GetComponent<TransformCheck>().effectTimer = 5;
		Host.Frames(10);
		// Under Cocaine the mountain offset is 0.03 of the whole x, not just of the distance run
		// since the effect began.
		Assert.Equal(player.transform.position.x * 0.03f, mountains.GetTextureOffset("_MainTex").x, 4);
	}

	[Fact]
	public void CleanUpScriptsRemoveWhatIsDoneWith () {
		GameObject player = Play.Game();
		TransformCheck look = player.GetComponent<TransformCheck>();
		List<BackgroundRandGen.spawnObjs> scenery = player.GetComponent<BackgroundRandGen>().spawns;
		GameObject sound = Object.Instantiate(look.transitionSFXPrefab, new Vector3(0, 0, -9), Quaternion.identity);
		// Each object sets up one clean-up case: an obstacle far behind, an obstacle sharing x 8
		// with a pick-up, two scenery pieces one unit apart, and a lone piece at x 20.
		GameObject behind = Play.Spawn("Obstacle", -30);
		GameObject pickUp = Play.Spawn("Ativan", 8);
		GameObject covered = Play.Spawn("Obstacle", 8);
		GameObject cloud = Object.Instantiate(scenery[0].prefab, new Vector3(10, 3, 5), Quaternion.identity);
		GameObject other = Object.Instantiate(scenery[1].prefab, new Vector3(11, 3, 5), Quaternion.identity);
		GameObject apart = Object.Instantiate(scenery[1].prefab, new Vector3(20, 3, 5), Quaternion.identity);
		Host.Frames(2);
		// Within 2 frames the obstacle behind and the one on the pick-up are gone while the
		// pick-up stays. Both close scenery pieces go, and the lone one stays.
		Assert.True(behind == null);
		Assert.True(covered == null);
		Assert.False(pickUp == null);
		Assert.True(cloud == null && other == null);
		Assert.False(apart == null);
		// The transition sound is still there after 49 frames and gone by 51.
		Host.Frames(47);
		Assert.False(sound == null);
		Host.Frames(2);
		Assert.True(sound == null);
	}

	[Fact]
	public void FlashFadesOutAndDeathScreenFadesIn () {
		GameObject player = Play.Game();
		GameObject flash = Object.Instantiate(player.GetComponent<TransformCheck>().flashPrefab, new Vector3(0, 0, -9), Quaternion.identity);
		Play.Spawn("Obstacle", 2);
		Host.Frames(25);
		// At 25 frames the flash has faded to alpha 0.6, and the death screen's fade has not
		// begun.
		Assert.Equal(0.6f, flash.GetComponent<SpriteRenderer>().color.a, 3);
		SpriteRenderer fade = player.GetComponent<PlayerLossState>().deathScreen.transform.Find("Fade").GetComponent<SpriteRenderer>();
		Assert.Equal(0, fade.color.a);
		// By 65 frames the flash is gone and the black fade has reached alpha 0.19; by 155 it is
		// fully opaque.
		Host.Frames(40);
		Assert.True(flash == null);
		Assert.Equal(0.19f, fade.color.a, 2);
		Assert.Equal(0, fade.color.r);
		Host.Frames(90);
		Assert.True(fade.color.a >= 1);
	}

	[Fact]
	public void FilterFollowsTheCameraAndSpriteThePlayer () {
		GameObject player = Play.Game();
		Host.Frames(10);
		Vector3 cam = GameObject.Find("Main Camera").transform.position;
		Vector3 filter = GameObject.Find("Filter").transform.position;
		// The filter takes the camera's x and sits 9 units further along z.
		Assert.Equal(cam.x, filter.x);
		Assert.Equal(cam.z + 9, filter.z);
		Transform sprite = GameObject.Find("PlayerSprite").transform;
		// The sprite sits 0.1 below the player, and holding the down arrow for one frame moves it
		// to 0.1 above.
		Assert.Equal(player.transform.position.y - 0.1f, sprite.position.y, 4);
		Play.Hold(KeyCode.DownArrow, 1);
		Assert.Equal(player.transform.position.y + 0.1f, sprite.position.y, 4);
	}
}
