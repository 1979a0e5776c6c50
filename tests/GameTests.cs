/*
 * Plays the Game level through its main actions and checks the results: running, jumping, sliding,
 * dashing and punching against each obstacle type, dying and the high score, punching a bystander,
 * pausing, and the ground's sound. Obstacles are placed at a chosen x with Play.Spawn. Keys are
 * held with Input.SetKey or Play.Hold, and animator flags are read through Play.Flags. Death is
 * read from PlayerLossState.dead, and player.tag names the active move or is "Player" when no move
 * is active.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {

	[Fact]
	public void PlayerRunsRightWithCameraSpriteAndScoreFollowing () {
		GameObject player = Play.Game();
		Host.Frames(50);
		float x = player.transform.position.x;
		// After 50 frames the player is near x 3, standing at y 0.5, with the camera 3 units
		// ahead. The score is five per unit run, so x 3.0 shows "Score: 15".
		Assert.Equal(3, x, 1);
		Assert.Equal(0.5f, player.transform.position.y, 2);
		Assert.Equal(x + 3, GameObject.Find("Main Camera").transform.position.x, 1);
		Assert.Equal(x, GameObject.Find("PlayerSprite").transform.position.x, 3);
		Assert.Equal("Score: " + (int)(x * 5), GameObject.Find("Text").GetComponent<Text>().text);
		Assert.True(Play.Flags.GetBool("Grounded"));
	}

	[Fact]
	public void JumpClearsALowObstacleAndLands () {
		GameObject player = Play.Game();
		Play.Spawn("Obstacle", 3);
		Host.Frames(30);
		// One frame of W starts the jump and activates the JumpSound child.
		Play.Hold(KeyCode.W, 1);
		Assert.True(Play.Flags.GetBool("Jumping"));
		Assert.True(player.transform.Find("JumpSound").gameObject.activeSelf);
		Host.Frames(10);
		// Ten frames into the jump the player is above 1.2 and off the ground. Fifty more frames
		// bring it back to y 0.5 with the jump state and the sound cleared.
		Assert.True(player.transform.position.y > 1.2f);
		Assert.False(Play.Flags.GetBool("Grounded"));
		Host.Frames(50);
		Assert.False(player.GetComponent<PlayerLossState>().dead);
		Assert.False(player.GetComponent<jumpcontroller>().jumped);
		Assert.False(Play.Flags.GetBool("Jumping"));
		Assert.True(Play.Flags.GetBool("Grounded"));
		Assert.False(player.transform.Find("JumpSound").gameObject.activeSelf);
		Assert.Equal(0.5f, player.transform.position.y, 2);
	}

	[Fact]
	public void SlidePassesUnderAHighObstacleAndStandsUpAgain () {
		GameObject player = Play.Game();
		Play.Spawn("HighObstacle", 2);
		Host.Frames(5);
		// Holding S from frame 5 starts the slide before the player reaches the high obstacle at x
		// 2.
		Input.SetKey(KeyCode.S, true);
		Host.Frames(10);
		Assert.True(Play.Flags.GetBool("Sliding"));
		// Sliding halves the height scale from 0.2 to 0.1 and drops the player's centre from 0.5
		// to 0.25.
		Assert.Equal(0.1f, player.transform.localScale.y);
		Assert.True(player.transform.Find("SlideSound").gameObject.activeSelf);
		Assert.Equal(0.25f, player.transform.position.y, 2);
		Host.Frames(50);
		Input.SetKey(KeyCode.S, false);
		Host.Frames(5);
		Assert.False(player.GetComponent<PlayerLossState>().dead);
		Assert.False(player.GetComponent<jumpcontroller>().jumped);
		Assert.False(Play.Flags.GetBool("Sliding"));
		Assert.Equal(0.2f, player.transform.localScale.y);
		Assert.Equal(0.5f, player.transform.position.y, 2);
	}

	[Fact]
	public void StandingIntoAHighObstacleKills () {
		GameObject player = Play.Game();
		Play.Spawn("HighObstacle", 2);
		// Without a slide, the player runs into the high obstacle and is dead within 40 frames.
		Host.Frames(40);
		Assert.True(player.GetComponent<PlayerLossState>().dead);
	}

	[Theory]
	[InlineData("Dashable", KeyCode.D, "Dashing", "DashHitbox")]
	[InlineData("Punchable", KeyCode.LeftArrow, "Punching", "PunchHitbox")]
	public void DashOrPunchSurvivesItsObstacleWhileHeld (string obstacle, KeyCode key, string move, string hitbox) {
		GameObject player = Play.Game();
		Play.Spawn(obstacle, 2);
		Input.SetKey(key, true);
		Host.Frames(50);
		// While the move is held, the tag is the move's name and its hitbox child is active.
		Assert.Equal(move, player.tag);
		Assert.True(Play.Flags.GetBool(move));
		Assert.True(player.transform.Find(hitbox).gameObject.activeSelf);
		Input.SetKey(key, false);
		Host.Frames(1);
		Assert.False(player.GetComponent<PlayerLossState>().dead);
		// Being past x 2.5 shows the player went through the obstacle instead of being stopped.
		Assert.True(player.transform.position.x > 2.5f);
		Assert.Equal("Player", player.tag);
		Assert.False(Play.Flags.GetBool(move));
		Assert.False(player.transform.Find(hitbox).gameObject.activeSelf);
	}

	[Theory]
	[InlineData("Obstacle", KeyCode.A)]
	[InlineData("Punchable", KeyCode.D)]
	[InlineData("Dashable", KeyCode.A)]
	public void TheWrongMoveAgainstAnObstacleKills (string obstacle, KeyCode key) {
		// Each case uses the wrong move: A punches into a plain obstacle, D dashes into a
		// Punchable and A punches into a Dashable.
		GameObject player = Play.Game();
		Play.Spawn(obstacle, 2);
		Input.SetKey(key, true);
		Host.Frames(50);
		Assert.True(player.GetComponent<PlayerLossState>().dead);
	}

	[Theory]
	[InlineData(KeyCode.D, "Dashing", "DashHitbox")]
	[InlineData(KeyCode.A, "Punching", "PunchHitbox")]
	public void TimedDashOrPunchEndsAfterItsTimeAndStartsAgainOnANewPress (KeyCode key, string move, string hitbox) {
		GameObject player = Play.Game();
		// Both moves are set to time-based, so either one ends after its time even while the key
		// is held.
		player.GetComponent<DashLogic>().timeBased = true;
		player.GetComponent<PunchLogic>().timeBased = true;
		Input.SetKey(key, true);
		// The move is on at 20 frames and has ended by itself at 60. At 80 it is still off with
		// the key down, and it restarts only after a release and a fresh press.
		Host.Frames(20);
		Assert.True(Play.Flags.GetBool(move));
		Host.Frames(40);
		Assert.False(Play.Flags.GetBool(move));
		Assert.False(player.transform.Find(hitbox).gameObject.activeSelf);
		Assert.Equal("Player", player.tag);
		Host.Frames(20);
		Assert.False(Play.Flags.GetBool(move));
		Input.SetKey(key, false);
		Host.Frames(1);
		Play.Hold(key, 1);
		Assert.True(Play.Flags.GetBool(move));
		Assert.Equal(move, player.tag);
		Assert.True(player.transform.Find(hitbox).gameObject.activeSelf);
	}

	[Fact]
	public void DeathStopsThePlayerShowsTheScreenKeepsTheHighScoreAndGoesBackToMenu () {
		GameObject player = Play.Game();
		// The player reaches the obstacle at x 12 and dies within the 200 frames.
		Play.Spawn("Obstacle", 12);
		Host.Frames(200);
		PlayerLossState loss = player.GetComponent<PlayerLossState>();
		Assert.True(loss.dead);
		Assert.Equal("dead", player.GetComponent<TransformCheck>().currentEffect);
		Assert.Equal("explosion", player.GetComponent<AudioSource>().lastOneShot.name);
		Assert.True(loss.deathScreen.activeSelf);
		float x = player.transform.position.x;
		int score = GameObject.Find("Text").GetComponent<scorecounter>().score;
		int highScore = PlayerPrefs.GetInt("highscore");
		// The saved high score may be one below the current score.
		Assert.InRange(highScore, score - 1, score);
		Host.Frames(20);
		Assert.Equal(x, player.transform.position.x);
		// After death, Escape loads the Menu, which shows the saved high score padded to seven
		// digits (15 shows as 0000015).
		Play.Hold(KeyCode.Escape, 1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Host.Frames(1);
		Assert.Equal(highScore.ToString("D7"), GameObject.Find("HighScore").GetComponent<Text>().text);
	}

	[Fact]
	public void DeathKeepsAHigherHighScoreAndLeavesOnItsTimer () {
		GameObject player = Play.Game();
		// A stored 999 is above this run's score, so death leaves it unchanged.
		PlayerPrefs.SetInt("highscore", 999);
		Play.Spawn("Obstacle", 2);
		Host.Frames(40);
		Assert.True(player.GetComponent<PlayerLossState>().dead);
		Assert.Equal(999, PlayerPrefs.GetInt("highscore"));
		// The level is still Game at 140 frames and is Menu by 200, so it returns on a timer with
		// no key pressed.
		Host.Frames(100);
		Assert.Equal("Game", Application.loadedLevelName);
		Host.Frames(60);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CanDieOffSparesThePlayer () {
		GameObject player = Play.Game();
		player.GetComponent<PlayerLossState>().canDie = false;
		Play.Spawn("Obstacle", 2);
		Host.Frames(40);
		Assert.False(player.GetComponent<PlayerLossState>().dead);
		// With canDie off, the obstacle at x 2 holds the player below x 1.5 instead of killing it.
		Assert.True(player.transform.position.x < 1.5f);
	}

	[Fact]
	public void PunchedBystanderFliesOffBleedsAndPaysOnce () {
		GameObject player = Play.Game();
		GameObject bystander = Play.Spawn("Bystander", 2);
		Host.Frames(5);
		Input.SetKey(KeyCode.A, true);
		Host.Frames(20);
		Input.SetKey(KeyCode.A, false);
		// Twenty frames of punching bring the bonus points to 100 and start the bystander's force,
		// blood and sound.
		Assert.Equal(100, GameObject.Find("Text").GetComponent<scorecounter>().bonusPoints);
		Assert.True(bystander.GetComponent<ConstantForce2D>().enabled);
		Assert.True(bystander.transform.Find("Blood").gameObject.activeSelf);
		Assert.True(bystander.GetComponent<AudioSource>().enabled);
		// Fifty frames later the bystander is above y 3 and silent, and the points are still 100,
		// so the hit paid only once.
		Host.Frames(50);
		Assert.False(player.GetComponent<PlayerLossState>().dead);
		Assert.True(bystander.transform.position.y > 3);
		Assert.Equal(100, GameObject.Find("Text").GetComponent<scorecounter>().bonusPoints);
		Assert.False(bystander.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void PauseFreezesTheRunAndResumeOrTheKeyGoesOn () {
		GameObject player = Play.Game();
		Host.Frames(10);
		// Escape shows the pause screen, and over the next 20 frames the player does not move.
		Play.Hold(KeyCode.Escape, 1);
		GameObject pauseScreen = player.GetComponent<PauseScript>().pauseScreen;
		Assert.True(pauseScreen.activeSelf);
		float x = player.transform.position.x;
		Host.Frames(20);
		Assert.Equal(x, player.transform.position.x);
		Host.Click("Resume");
		Host.Frames(1);
		Assert.False(pauseScreen.activeSelf);
		Assert.Equal(1, Time.timeScale);
		// Return toggles the pause screen on and then off, and after that the player moves on
		// again.
		Play.Hold(KeyCode.Return, 1);
		Assert.True(pauseScreen.activeSelf);
		Play.Hold(KeyCode.Return, 1);
		Assert.False(pauseScreen.activeSelf);
		Host.Frames(1);
		Assert.True(player.transform.position.x > x);
	}

	[Fact]
	public void GroundPlaysItsSoundOnFirstContact () {
		Play.Game();
		AudioSource sound = GameObject.Find("Ground").GetComponent<AudioSource>();
		Assert.False(sound.enabled);
		// The ground's sound starts disabled and is enabled within 2 frames, once the player first
		// touches the ground.
		Host.Frames(2);
		Assert.True(sound.enabled);
	}
}
