/*
 * Drives the game without a window. Start clears the engine stub and saved settings, registers the
 * three levels, seeds UnityEngine.Random with 7 so its numbers repeat from run to run, and queues
 * a level that the following Engine.Step builds. Run then takes the plan's entries in order: it
 * holds or releases a key, fires a named button's listeners, or steps frames and prints Status,
 * which reads the level's state back from objects found by name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: registers the levels, loads one, then runs a plan of frames, keys and
/// clicks, printing a status line after each run of frames.
/// </summary>
public static class Host {

	static void Main (string[] plan) {
		// Level 0 is Splash, the first level Scenes.Register adds.
		Start(0);
		Run(plan);
	}

	public static void Start (int level) {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.Register();
		UnityEngine.Random.InitState(7);
		Application.LoadLevel(level);
		// After this step the level exists and frameCount is 1.
		Engine.Step();
	}

	// N: run N frames, then print; +KEY / -KEY: hold / release; click:NAME: press a button.
	public static void Run (string[] plan) {
		foreach (string step in plan) {
			if (step.StartsWith("+") || step.StartsWith("-")) {
				// A key name outside KeyCode makes Enum.Parse throw, and pressing a key that is
				// already held gives no new key-down.
				Input.SetKey(Enum.Parse<KeyCode>(step.Substring(1)), step[0] == '+');
			} else if (step.StartsWith("click:")) {
				// GameObject.Find skips inactive objects, so a button under a hidden screen is not
				// found and this throws.
				Click(step.Substring(6));
			} else {
				Frames(int.Parse(step));
				Console.WriteLine(Status());
			}
		}
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Step();
		}
	}

	public static void Click (string name) {
		GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
	}

	public static string Status () {
		string line = "frame " + Engine.frameCount + " " + Application.loadedLevelName;
		if (Application.loadedLevelName == "Menu") {
			return line + ": high score " + GameObject.Find("HighScore").GetComponent<Text>().text
				+ ", music " + PlayerPrefs.GetInt("music") + ", sound " + PlayerPrefs.GetInt("sound");
		}
		GameObject player = GameObject.Find("player");
		// The Splash level has no player, so there only the frame and the level name are printed.
		if (player == null) {
			return line;
		}
		Animator animator = GameObject.Find("PlayerSprite").GetComponent<Animator>();
		TransformCheck look = player.GetComponent<TransformCheck>();
		line += string.Format(": x {0:0.00} y {1:0.00}, {2}, effect {3} {4:0.00}, tag {5}, dead {6},",
			player.transform.position.x, player.transform.position.y, GameObject.Find("Text").GetComponent<Text>().text,
			look.currentEffect, look.effectTimer, player.tag, player.GetComponent<PlayerLossState>().dead);
		foreach (string flag in new[] { "Jumping", "Sliding", "Dashing", "Punching", "Grounded" }) {
			line += " " + flag + " " + animator.GetBool(flag);
		}
		return line + string.Format(", paused {0}, death screen {1}, camera {2:0.00}, mountains {3}",
			player.GetComponent<PauseScript>().pauseScreen.activeSelf, player.GetComponent<PlayerLossState>().deathScreen.activeSelf,
			GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize,
			GameObject.Find("Mountains").GetComponent<MeshRenderer>().material.GetTexture(0).name);
	}
}
