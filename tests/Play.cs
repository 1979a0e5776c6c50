using UnityEngine;

// Starts the example's Game level and places its prefabs where a test needs them.
static class Play {

	public static GameObject Game () {
		Host.Start(2);
		return GameObject.Find("player");
	}

	public static Animator Flags {
		get { return GameObject.Find("PlayerSprite").GetComponent<Animator>(); }
	}

	public static GameObject Spawn (string name, float x) {
		RandGenScript.spawnObjs spawn = GameObject.Find("player").GetComponent<RandGenScript>().spawns.Find(s => s.prefab.name == name);
		return Object.Instantiate(spawn.prefab, new Vector3(x, spawn.yLoc, 0), Quaternion.identity);
	}

	// Runs through everything: no deaths, no push-backs.
	public static void Ghost (GameObject player) {
		player.GetComponent<PlayerLossState>().canDie = false;
		player.GetComponent<Rigidbody2D>().isKinematic = true;
	}

	public static void Hold (KeyCode key, int frames) {
		Input.SetKey(key, true);
		Host.Frames(frames);
		Input.SetKey(key, false);
	}
}
