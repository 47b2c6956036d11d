// Level 1, the party intro: the dances, the walk-off, the intro camera and the quit dialog.
using UnityEngine;
using Xunit;

public class PartyTests {
	[Fact]
	public void PartyZombiesFaceTheTableAndHoldEachDanceForItsTime () {
		// hold[n] is how many seconds dance n lasts; index 0 is unused. Each dance must last hold
		// × 60 frames, within one frame, and be followed by 0, and each rest at 0 must lead into a
		// dance from 1 to 6.
		float[] hold = { 0, 2.5f, 2.5f, 2, 3, 1.5f, 1.5f };
		Play play = new Play(1);
		int dance = -1, frames = 0, dances = 0;
		for (int frame = 0; frame < 580; frame++) {
			play.Do("wait 0.0167");
			int now = play.Dance("Zombie");
			frames++;
			if (now == dance) continue;
			if (dance > 0) {
				Assert.Equal(0, now);
				Assert.InRange(frames, hold[dance] * 60 - 1, hold[dance] * 60 + 1);
				dances++;
			}
			else if (dance == 0) Assert.InRange(now, 1, 6);
			dance = now;
			frames = 0;
		}
		// At least three dances must end within 580 frames, about 9.7 s, and the zombie faces yaw
		// 90.
		Assert.True(dances > 2);
		Assert.Equal(90, GameObject.Find("Zombie").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void WalkingZombieLeavesAfterTenSecondsAndLoadsTheGameplay () {
		Play play = new Play(1);
		Transform walker = GameObject.Find("Walking Zombie").transform;
		// The walker stays at z 0 up to 9.9 s. By 11 s it plays dance 7 and has walked about 60
		// frames × 0.035 along -z, so the walk starts near 10 s. Level 2 then loads between 14.3
		// and 16.3 s.
		play.Do("wait 9.9");
		Assert.Equal(0, walker.position.z);
		Assert.NotEqual(7, play.Dance("Walking Zombie"));
		play.Do("wait 1.1");
		Assert.Equal(7, play.Dance("Walking Zombie"));
		Assert.InRange(walker.position.z, -0.035f * 61, -0.035f * 59);
		Assert.Equal(0.2f, walker.position.y);
		Assert.Equal(180, walker.eulerAngles.y, 1);
		play.Do("wait 3");
		Assert.Equal(7, play.Dance("Walking Zombie"));
		Assert.DoesNotContain("load level 2", play.Do("wait 0.3"));
		Assert.Contains("load level 2", play.Do("wait 2"));
	}

	[Fact]
	public void IntroCameraRisesAtTheTableThenTiltsWhileThePivotTurnsForTwelveSeconds () {
		Play play = new Play(1);
		Transform camera = GameObject.Find("Main Camera").transform, pivot = GameObject.Find("Camera Pivot").transform, ball = GameObject.Find("Disco Ball").transform;
		play.Do("wait 1");
		float height = camera.position.y;
		play.Do("wait 1");
		// Between 1 s and 2 s the height rises by 3.6·ln 2, about 2.5, which matches a height
		// growing as 3.6·ln(time). Meanwhile the camera keeps looking at the origin.
		Assert.Equal(height + 3.6 * System.Math.Log(2), camera.position.y, 0.05);
		Vector3 look = Quaternion.LookRotation(new Vector3(0, 0, 0) - camera.position).eulerAngles;
		Assert.Equal(look.x, camera.eulerAngles.x, 0.5);
		Assert.Equal(look.y, camera.eulerAngles.y, 0.5);
		play.Do("wait 10.5");
		// From 12.5 s to 13.5 s the pivot no longer turns and the ball spins 45 degrees. The tilt
		// drops by 75·ln(13.5/12.5), about 5.77 degrees.
		float turn = pivot.eulerAngles.y, spin = ball.eulerAngles.y, tilt = camera.eulerAngles.x;
		play.Do("wait 1");
		Assert.Equal(turn, pivot.eulerAngles.y);
		Assert.Equal((spin + 45) % 360, ball.eulerAngles.y, 1);
		Assert.Equal((tilt + 360 - 75 * System.Math.Log(13.5 / 12.5)) % 360, camera.eulerAngles.x, 0.05);
	}

	[Fact]
	public void EscapeShowsTheQuitBoxWhoseNoLoadsTheMenuAndYesQuits () {
		Play play = new Play(1);
		Assert.DoesNotContain("Box quit", play.Do("wait 0.1\nlook"));
		// Escape shows the quit box. No at (718,398) loads the menu, and on a fresh Play, yes at
		// (496,398) quits.
		string box = play.Do("key Escape\nwait 0.1\nlook");
		Assert.Contains("Box quit", box);
		Assert.Contains("Button yes", box);
		Assert.Contains("Button no", box);
		Assert.Equal("load level 0\n", play.Do("click 718 398\nwait 0.1"));
		play = new Play(1);
		Assert.Equal("quit\n", play.Do("key Escape\nwait 0.1\nclick 496 398\nwait 0.1"));
	}
}
