/*
 * Builds Level scenes and plays commands through Run, checking the status line, positions,
 * velocities and which objects are gone. Shoot fires a given number of arrows by pressing at (0,
 * 150) and releasing, then optionally reports a hit on the last one. Turn gives the last arrow a
 * velocity, runs one frame and reads its angle.
 */
using System.IO;
using UnityEngine;
using Xunit;

// One class: the scripts share static state.
public class GameTests {
	static Level Shoot (int iLevel, int iArrows, string strHit = null) {
		Level level = new Level (iLevel);
		for (int i = 0; i < iArrows; i++) {
			level.Run ("mouse 0 150");
			level.Run ("up");
		}
		if (strHit != null) level.Run ("hit " + strHit);
		return level;
	}

	static float Turn (Level level, float x, float y) {
		level.Find ("arrow").GetComponent<Rigidbody2D> ().velocity = new Vector2 (x, y);
		level.Run ("frames 1");
		return level.Find ("arrow").transform.rotation.angle;
	}

	[Fact]
	public void StartLoadsTheFirstArrow () {
		Level level = new Level (1);
		Assert.StartsWith ("x   3 | bow 0 | hits 0/2 | playing", level.Run ("frames 1"));
		Assert.Contains (GameObject.s_all, g => g.transform.parent == level.Find ("bow").transform && g.GetComponent<jian2> ());
	}

	[Fact]
	public void HandAimsPullsAndShoots () {
		Level level = new Level (1);
		// The pointer sits 100 left of and 50 below the bow at (100, 150), and atan(50/100) is
		// 26.6 degrees.
		Assert.StartsWith ("x   3 | bow 26.6", level.Run ("mouse 0 100"));
		Assert.StartsWith ("x   2", level.Run ("up"));
		Vector2 v = level.Find ("arrow").GetComponent<Rigidbody2D> ().velocity;
		// The velocity keeps that 2:1 direction.
		Assert.Equal (20, v.x, 1);
		Assert.Equal (10, v.y, 1);
		Assert.Equal (100, level.Find ("hand").transform.position.x);

		level = Shoot (1, 3);
		GameObject last = level.Find ("arrow");
		level.Run ("mouse 0 150");
		Assert.StartsWith ("x   0", level.Run ("up"));
		// With no arrows left a release shoots nothing, so the last arrow is unchanged.
		Assert.Same (last, level.Find ("arrow"));
	}

	[Fact]
	public void ArrowTurnsAlongItsFlight () {
		// A velocity of (10, -10) points at -45 degrees.
		Assert.Equal (-45, Turn (Shoot (1, 1), 10, -10), 1);
	}

	[Fact]
	public void HitsCountPlayersOnceGroundRemovesWallStopsTurning () {
		Level level = Shoot (1, 1, "player_1");
		level.Run ("mouse 0 150");
		level.Run ("up");
		Assert.Contains ("hits 1/2", level.Run ("hit player_1"));
		level.Run ("hit di_mian");
		Assert.False (level.Find ("arrow"));

		level = Shoot (1, 1, "tan_huang_q");
		Assert.Equal (45, Turn (level, 10, 10), 1);
		level.Run ("hit wall");
		// After the wall the angle stays 45 although the velocity now points at -45.
		Assert.Equal (45, Turn (level, 10, -10), 1);
	}

	[Fact]
	public void WinSavesTheLevelAndShowsTheInterstitial () {
		StringWriter console = new StringWriter ();
		// The stub ads plugin writes a line to the console when it shows an interstitial.
		System.Console.SetOut (console);
		foreach (int i in new[] { 5, 42 }) {
			Level level = Shoot (i, 1, "player_1");
			level.Run ("mouse 0 150");
			level.Run ("up");
			// Winning stores the level number in level_value; level 5 offers next, while level 42
			// shows only the end title.
			Assert.Contains (i == 5 ? "w i n [next] | level_value 5" : "w i n [end_title] | level_value 42", level.Run ("hit player_2"));
		}
		Assert.Contains ("interstitial shown", console.ToString ());
	}

	[Fact]
	public void LoseWhenTheLastArrowRestsOrIsGone () {
		Level level = Shoot (1, 3);
		// The arrow is still flying after 45 frames; the loss comes once it is stopped.
		Assert.Contains ("playing", level.Run ("frames 45"));
		level.Run ("rest");
		Assert.Contains ("l o s e []", level.Run ("frames 45"));

		level = Shoot (1, 3, "di_mian");
		Assert.Contains ("l o s e []", level.Run ("frames 21"));
		Assert.Contains ("l o s e []", level.Run ("key Escape"));
	}

	[Fact]
	public void PauseShowsContinue () {
		Assert.Contains ("p a u s e [continue]", new Level (1).Run ("key Home"));
	}

	[Fact]
	public void WarningStopsThePlayerThenRemovesItsImages () {
		Level level = Shoot (1, 1, "player_1");
		Assert.False (level.Find ("player_1").GetComponent<Rigidbody2D> ());
		level.Run ("send warning_1 custom_warning");
		Assert.False (level.Find ("player_1") || level.Find ("warning_1") || level.Find ("arrow"));
	}

	[Fact]
	public void LevelPiecesMoveAndWrap () {
		Level level = new Level (1);
		level.Run ("frames 1");
		// Each piece sits near its bound, so the one frame run here carries player_2 from 699 back
		// to 300 and wraps san and log_1 to the far side.
		level.Find ("player_2").transform.position = new Vector3 (699, 300);
		level.Find ("san").transform.position = new Vector3 (300, -330);
		level.Find ("log_1").transform.position = new Vector3 (400, 489);
		level.Run ("send player_1 OnCollisionEnter2D");
		Assert.Equal (300, level.Find ("player_2").transform.position.x);
		Assert.InRange (level.Find ("san").transform.position.y, 465, 469);
		Assert.InRange (level.Find ("log_1").transform.position.y, -210, -209);
		Assert.True (level.Find ("player_1").transform.position.y > 150);
	}
}
