// Levels 0 and 1: candles, the disco light, particles on a timer and on a tap, the edge effect, distance
// dropout and pickups.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a fresh Play on one level and reads the engine's printed lines. Engine.Start
/// and Engine.Command are static, so the tests share that state and run one at a time.
/// </summary>
public class EffectsTests {
	[Fact]
	public void CandleFlickersEveryTwentiethOfASecond () {
		// Sixty waits of 0.0167 s cover about one second. A colour change every twentieth of a
		// second gives about 20 changes, and the range 15 to 20 allows for how those frames fall
		// against the 0.05 s period.
		Play play = new Play(1);
		Light candle = GameObject.Find("Candle").light;
		int changes = 0;
		float green = -1;
		for (int frame = 0; frame < 60; frame++) {
			play.Do("wait 0.0167");
			// Only frames where green changed are checked. Red and blue stay fixed, while green
			// follows 0.85 + 0.15·sin(10·time), so it stays between 0.7 and 1.0.
			if (candle.color.g == green) continue;
			changes++;
			green = candle.color.g;
			Assert.Equal(0.85 + 0.15 * Math.Sin(Time.time * 10), green, 0.001);
			Assert.Equal(1f, candle.color.r);
			Assert.Equal(0.35f, candle.color.b);
		}
		Assert.InRange(changes, 15, 20);
	}

	[Fact]
	public void DiscoLightCyclesItsCookiesAndWrapsRound () {
		Play play = new Play(1);
		// Each step is "seconds expected-index", and the times add up. At 0.1 s and 4.9 s the
		// cookie is 0, at 5.1 s it is 1, at 10.1 s it is 2, and at 15.1 s it is 0 again. So the
		// cookie changes every 5 s and wraps back to 0 after index 2.
		foreach (string step in new string[] { "0.1 0", "4.8 0", "0.2 1", "5 2", "5 0" }) {
			play.Do("wait " + step.Split(' ')[0]);
			Assert.EndsWith("cookie cookies[" + step.Split(' ')[1] + "]", play.Look("Disco Light"));
		}
	}

	[Fact]
	public void TimedParticlesStartAfterTheDelayWithTheirSoundThenEveryInterval () {
		Play play = new Play(1);
		// Nothing plays at 2.9 s and both play by 3.1 s, so the first start is near 3 s. After
		// being stopped by hand they stay off at 7.9 s and play again by 8.1 s, which puts the
		// next start 5 s after the first.
		play.Do("wait 2.9");
		Assert.EndsWith("particles stopped audio stopped", play.Look("Party Particles"));
		play.Do("wait 0.2");
		Assert.EndsWith("particles playing audio playing party", play.Look("Party Particles"));
		GameObject particles = GameObject.Find("Party Particles");
		particles.particleSystem.Stop();
		particles.audio.Stop();
		play.Do("wait 4.8");
		Assert.EndsWith("particles stopped audio stopped", play.Look("Party Particles"));
		play.Do("wait 0.2");
		Assert.EndsWith("particles playing audio playing party", play.Look("Party Particles"));
	}

	[Fact]
	public void TapsPlayParticlesAndSoundAndAnObjectWithoutSoundStaysSilent () {
		Play play = new Play(0);
		// The taps print nothing. The Particles Touch line ends at its particle state, so the
		// object tapped there has no audio to start.
		Assert.Equal("", play.Do("click 300 300\nwait 0.1\nclick 900 300\nwait 0.1"));
		Assert.EndsWith("audio playing tap", play.Look("Sound Touch"));
		Assert.EndsWith("particles playing", play.Look("Particles Touch"));
	}

	[Fact]
	public void EdgeEffectGivesItsMaterialTheSquaredThresholdEveryFrame () {
		Play play = new Play(1);
		// The material gets the threshold squared. The 0.04 seen first is 0.2 squared, and after
		// the threshold is set to 0.5 the next frame sends 0.25.
		Assert.Contains("  Blit through material _Treshold 0.04\n", play.Do("wait 0.02\nlook"));
		GameObject.Find("Main Camera").GetComponent<EdgeDetectEffect>().threshold = 0.5f;
		Assert.Contains("  Blit through material _Treshold 0.25\n", play.Do("wait 0.02\nlook"));
	}

	[Fact]
	public void DistanceDropoutHidesPropsFromTheirOwnCameraOrTheMainOne () {
		Play play = new Play(1);
		play.Do("wait 0.1");
		Assert.EndsWith("renderer on", play.Look("Near Prop"));
		Assert.EndsWith("renderer off", play.Look("Far Prop"));
		GameObject near = GameObject.Find("Near Prop");
		GameObject eye = new GameObject("Eye");
		eye.transform.position = near.transform.position + new Vector3(0, 0, 25);
		// With a custom camera 25 units away Near Prop is hidden, and at 24.9 units it shows. So
		// the distance is taken from the custom camera when one is set, and the cutoff lies
		// between 24.9 and 25.
		near.GetComponent<QT_DistanceDropout>().CustomCamera = eye.AddComponent<Camera>();
		// Far Prop loses its custom camera, so it measures from Camera.main. Moving the main
		// camera, once detached from its parent, to z 16 brings Far Prop into range.
		GameObject.Find("Far Prop").GetComponent<QT_DistanceDropout>().CustomCamera = null;
		play.Do("wait 0.02");
		Assert.EndsWith("renderer off", play.Look("Near Prop"));
		eye.transform.position = near.transform.position + new Vector3(0, 0, 24.9f);
		Camera.main.transform.parent = null;
		Camera.main.transform.position = new Vector3(0, 0, 16);
		play.Do("wait 0.02");
		Assert.EndsWith("renderer on", play.Look("Near Prop"));
		Assert.EndsWith("renderer on", play.Look("Far Prop"));
	}

	[Fact]
	public void WalkingZombieTakesThePickupAndLeavesOtherObjects () {
		Play play = new Play(1);
		GameObject pickup = GameObject.Find("Pickup"), crate = new GameObject("Crate");
		crate.transform.position = new Vector3(3, 0, -9);
		// A second object with a collider stands near the walk, and it must still be listed at the
		// end. This shows that only the object named Pickup is taken.
		crate.AddComponent<SphereCollider>();
		play.Do("wait 12");
		Assert.NotNull(play.Look("Pickup"));
		play.Do("wait 3");
		// Look lists only active objects, so the pickup stops being shown between 12 s and 15 s,
		// while the GameObject reference itself still tests true.
		Assert.Null(play.Look("Pickup"));
		Assert.True(pickup);
		Assert.NotNull(play.Look("Crate"));
	}
}
