/*
 * Checks the Splash and Menu levels: the splash's default settings and its hand-off to the Menu,
 * the Music and Sound buttons, ToggleMusic, the high score display and the ring of cubes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {

	[Fact]
	public void SplashTurnsMusicAndSoundOnThenPlayLoadsTheGame () {
		// Index 0 is Splash: by frame 40 music and sound are set to 1, and by frame 60 the Menu
		// has loaded.
		Host.Start(0);
		Host.Frames(40);
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Host.Frames(20);
		Assert.Equal("Menu", Application.loadedLevelName);
		Host.Click("Play");
		Host.Frames(2);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("player"));
	}

	[Fact]
	public void MusicAndSoundButtonsFlipTheSettingsAndMusicFollows () {
		Host.Start(1);
		Host.Frames(1);
		// Starting at index 1 skips the splash, so music is off and the volume starts at 0.
		AudioSource music = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		Assert.Equal(0, music.volume);
		Host.Click("Music");
		Host.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, music.volume);
		Host.Click("Music");
		Host.Click("Sound");
		Host.Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0, music.volume);
	}

	[Fact]
	public void ToggleMusicFlipsOnceAndGoes () {
		Host.Start(1);
		// ToggleMusic flips music to 1 and destroys its own object, so a second frame changes
		// nothing.
		new GameObject("toggle").AddComponent<ToggleMusic>();
		Host.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Null(GameObject.Find("toggle"));
		Host.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void HighScoreShowsSevenDigitsAndAtLeastItsFloor () {
		Host.Start(1);
		Host.Frames(1);
		// With no saved score, the floor of 50 is shown as seven digits and saved.
		Assert.Equal("0000050", GameObject.Find("HighScore").GetComponent<Text>().text);
		Assert.Equal(50, PlayerPrefs.GetInt("highscore"));
		Host.Start(1);
		PlayerPrefs.SetInt("highscore", 1234);
		Host.Frames(1);
		Assert.Equal("0001234", GameObject.Find("HighScore").GetComponent<Text>().text);
	}

	[Fact]
	public void RingPlacesTwentyCubesOnACircle () {
		Host.Start(1);
		Host.Frames(1);
		GameObject[] cubes = GameObject.FindGameObjectsWithTag("cubes");
		Assert.Equal(20, cubes.Length);
		Assert.Equal(20, GameObject.Find("SA").GetComponent<SA>().cubes.Length);
		foreach (GameObject cube in cubes) {
			Vector3 p = cube.transform.position;
			// All 20 cubes sit 5 units from the vertical axis, at y 0.
			Assert.Equal(5, System.Math.Sqrt(p.x * p.x + p.z * p.z), 3);
			Assert.Equal(0, p.y);
		}
	}
}
