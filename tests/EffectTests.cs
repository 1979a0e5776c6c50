/*
 * Drives the player's TransformCheck effect, either through a picked-up item or by direct
 * assignment, and checks what each effect changes: score bonus, run speed and gravity, scenery
 * textures and sprites, music, camera offset, zoom and tilt, and the debug keys. Each test starts
 * a fresh Game level with Play.Game and advances it with Host.Frames. Effects are plain strings
 * such as "Cocaine" or "dead", and "none" brings back the normal look.
 */
using UnityEngine;
using Xunit;

public class EffectTests {

	static string Texture (string layer) {
		return GameObject.Find(layer).GetComponent<MeshRenderer>().material.GetTexture(0).name;
	}

	static string SunSprite () {
		return GameObject.Find("Sun").GetComponent<SpriteRenderer>().sprite.name;
	}

	/// <summary>
	/// Sets the effect straight away with a timer of 5, skipping any pick-up, then runs one frame
	/// so the scripts that read the effect have acted before the caller asserts.
	/// </summary>
	static TransformCheck Effect (GameObject player, string effect) {
		TransformCheck look = player.GetComponent<TransformCheck>();
		look.currentEffect = effect;
		look.effectTimer = 5;
		Host.Frames(1);
		return look;
	}

	[Fact]
	public void PickUpAppliesItsEffectUntilItsTimeIsOver () {
		GameObject player = Play.Game();
		// Ghost keeps the player alive and unblocked, so it runs straight through the pick-up at x
		// 2.
		Play.Ghost(player);
		PlayerPrefs.SetInt("sound", 1);
		Play.Spawn("Cocaine", 2);
		Host.Frames(25);
		TransformCheck look = player.GetComponent<TransformCheck>();
		scorecounter score = GameObject.Find("Text").GetComponent<scorecounter>();
		Assert.Equal("Cocaine", look.currentEffect);
		// The timer starts at 5 and has run down only a little since the pick-up, so it lies
		// between 4.5 and 5.
		Assert.InRange(look.effectTimer, 4.5f, 5);
		Assert.Null(GameObject.Find("Cocaine(Clone)"));
		Assert.True(score.bonus);
		// Bonus points start at 50 (see the Meth test below) and grow while the bonus runs.
		Assert.InRange(score.bonusPoints, 50, 60);
		Assert.Equal(4, player.GetComponent<jumpcontroller>().moveSpeed);
		Assert.Equal(2, player.GetComponent<Rigidbody2D>().gravityScale);
		Assert.Equal("mountains Cocaine", Texture("Mountains"));
		Assert.Equal("sky Cocaine", GameObject.Find("Sky").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0.3f, GameObject.Find("Filter").GetComponent<SpriteRenderer>().color.a);
		Assert.NotNull(GameObject.Find("Flash(Clone)"));
		Assert.Equal(1, GameObject.Find("TransitionSound(Clone)").GetComponent<AudioSource>().volume);
		// These 250 frames outlast the timer, so the effect falls back to none and speed, gravity,
		// textures and filter return to normal.
		Host.Frames(250);
		Assert.Equal("none", look.currentEffect);
		Assert.False(score.bonus);
		// Above 60 shows the points kept what they gained; ending the bonus does not reset them.
		Assert.True(score.bonusPoints > 60);
		Assert.Equal(3, player.GetComponent<jumpcontroller>().moveSpeed);
		Assert.Equal(1.5f, player.GetComponent<Rigidbody2D>().gravityScale);
		Assert.Equal("mountains", Texture("Mountains"));
		Assert.Equal("sky", GameObject.Find("Sky").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, GameObject.Find("Filter").GetComponent<SpriteRenderer>().color.a);
		Assert.NotNull(GameObject.Find("Flash(Clone)"));
	}

	[Fact]
	public void PickUpWithoutSpeedOrMultiplierKeepsNormalSpeedAndGivesNoBonus () {
		GameObject player = Play.Game();
		// Speed is raised to 5 first, so the check below shows that Meth sets it back to the
		// normal 3.
		player.GetComponent<jumpcontroller>().moveSpeed = 5;
		Play.Spawn("Meth", 2);
		Host.Frames(25);
		scorecounter score = GameObject.Find("Text").GetComponent<scorecounter>();
		Assert.Equal("Meth", player.GetComponent<TransformCheck>().currentEffect);
		Assert.Equal(3, player.GetComponent<jumpcontroller>().moveSpeed);
		Assert.Equal(1.5f, player.GetComponent<Rigidbody2D>().gravityScale);
		Assert.False(score.bonus);
		// With no multiplier the points stay at their starting 50.
		Assert.Equal(50, score.bonusPoints);
	}

	[Fact]
	public void SceneryAndMusicFollowTheEffectAndFreezeOnDeath () {
		GameObject player = Play.Game();
		Host.Frames(1);
		Effect(player, "DMT");
		Assert.Equal("sun DMT", SunSprite());
		Assert.Equal(2, GameObject.Find("Sun").transform.position.y);
		Assert.Equal("mountains DMT", Texture("Mountains"));
		Assert.Equal("foreground DMT", Texture("Foreground"));
		Assert.True(GameObject.Find("Overlay").GetComponent<MeshRenderer>().enabled);
		Assert.True(GameObject.Find("DMT music").GetComponent<AudioSource>().enabled);
		Assert.False(GameObject.Find("PCP music").GetComponent<AudioSource>().enabled);
		// The dead effect keeps the DMT sun, hills and overlay in place but turns the DMT music
		// off.
		Effect(player, "dead");
		Assert.Equal("sun DMT", SunSprite());
		Assert.Equal("hills DMT", Texture("Hills"));
		Assert.True(GameObject.Find("Overlay").GetComponent<MeshRenderer>().enabled);
		Assert.False(GameObject.Find("DMT music").GetComponent<AudioSource>().enabled);
		Effect(player, "none");
		Assert.Equal("sun", SunSprite());
		// The sun sits at y 4 normally and at 2 under DMT.
		Assert.Equal(4, GameObject.Find("Sun").transform.position.y);
		Assert.Equal("mountains", Texture("Mountains"));
		Assert.False(GameObject.Find("Overlay").GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void CameraFollowsShiftsZoomsSpinsTiltsAndResets () {
		GameObject player = Play.Game();
		Transform cam = GameObject.Find("Main Camera").transform;
		Camera camera = cam.GetComponent<Camera>();
		Host.Frames(1);
		// Normally the camera leads the player by 3 units; Absinth puts it 1 unit behind.
		Assert.Equal(player.transform.position.x + 3, cam.position.x, 3);
		Effect(player, "Absinth");
		Assert.Equal(player.transform.position.x - 1, cam.position.x, 3);
		Assert.Equal(5, camera.orthographicSize);
		// After 9 more frames each effect has its own zoom against the resting 5: PCP gives 4.8,
		// DMT and Marijuana give 4.9 and also tilt the camera.
		Effect(player, "PCP");
		Host.Frames(9);
		Assert.Equal(4.8f, camera.orthographicSize, 3);
		Effect(player, "DMT");
		Host.Frames(9);
		Assert.Equal(4.9f, camera.orthographicSize, 3);
		Assert.True(cam.rotation.z > 0);
		// Meth leaves the size at 5 or more for its first frame, and one frame later it is 3 or
		// less.
		Effect(player, "Meth");
		Assert.True(camera.orthographicSize >= 5);
		Host.Frames(1);
		Assert.True(camera.orthographicSize <= 3);
		Effect(player, "Marijuana");
		Host.Frames(9);
		Assert.Equal(4.9f, camera.orthographicSize, 3);
		Assert.True(cam.rotation.z > 0);
		// Setting none resets size, tilt and offset within the one frame that Effect runs.
		Effect(player, "none");
		Assert.Equal(5, camera.orthographicSize);
		Assert.Equal(0, cam.rotation.z);
		Assert.Equal(player.transform.position.x + 3, cam.position.x, 3);
	}

	[Fact]
	public void CocainePulsesAtItsOwnSpeed () {
		GameObject player = Play.Game();
		Host.Frames(1);
		// At the same 9 frames PCP gives 4.8, while Cocaine gives 4.5.
		Effect(player, "Cocaine");
		Host.Frames(9);
		Assert.Equal(4.5f, GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize, 3);
	}

	[Fact]
	public void DebugKeysChangeSpeedInvulnerabilityAndLook () {
		GameObject player = Play.Game();
		Host.Frames(1);
		// With debugActive still false the plus key has no effect and speed stays 3.
		Play.Hold(KeyCode.KeypadPlus, 2);
		Assert.Equal(3, player.GetComponent<jumpcontroller>().moveSpeed);
		player.GetComponent<Debug>().debugActive = true;
		// Once debug is on, holding plus for 2 frames takes speed from 3 to 5.
		Play.Hold(KeyCode.KeypadPlus, 2);
		Assert.Equal(5, player.GetComponent<jumpcontroller>().moveSpeed);
		// Holding multiply for 3 frames turns canDie off and draws the player with no blue and
		// zero alpha, and Keypad8 then sets alpha to 0.6.
		Play.Hold(KeyCode.KeypadMultiply, 3);
		Assert.False(player.GetComponent<PlayerLossState>().canDie);
		Color color = player.GetComponent<SpriteRenderer>().color;
		Assert.Equal(0, color.b);
		Assert.Equal(0, color.a);
		Play.Hold(KeyCode.Keypad8, 1);
		Assert.Equal(0.6f, player.GetComponent<SpriteRenderer>().color.a);
		// An obstacle at x 3 does not kill the player while canDie is off.
		Play.Spawn("Obstacle", 3);
		Host.Frames(30);
		Assert.False(player.GetComponent<PlayerLossState>().dead);
	}
}
