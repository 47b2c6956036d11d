// Level 2, the partner: its cutscene and its fire.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartnerTests {
	[Fact]
	public void FirstChasingZombieNearThePlayerStartsThePartnerCutsceneOnce () {
		Play play = new Play(2);
		// At 13 s the gameplay camera still fills 1200×800. By 14.2 s its rect is zero, the demo
		// camera fills the screen and the state is demo.
		Assert.Contains("Gameplay Camera [MainCamera] (0.00, 1.00, 0.00) camera (0, 0, 1200, 800)", play.Do("wait 13\nlook"));
		string demo = play.Do("wait 1.2\nlook");
		Assert.Contains("Gameplay Camera [MainCamera] (0.00, 1.00, 0.00) camera (0, 0, 0, 0)", demo);
		Assert.EndsWith("camera (0, 0, 1200, 800)", play.Look("Demo Camera"));
		Assert.Equal("demo", GamePlayScript.gameState);
		Transform partner = GameObject.Find("Partner").transform;
		Vector3 from = partner.position;
		string zombie = play.Look("Zombie");
		// During the cutscene Escape shows no ad and does not pause. In 0.1 s, or 6 frames, the
		// partner moves 6 × 0.17 = 1.02 units while the zombie's line stays the same.
		Assert.DoesNotContain("Unity Ads", play.Do("key Escape\nwait 0.1"));
		Assert.Equal(6 * 0.17f, Vector3.Distance(from, partner.position), 0.001);
		Assert.Equal(zombie, play.Look("Zombie"));
		Assert.Equal("demo", GamePlayScript.gameState);
		// At 15.1 s the partner plays dance 1 with its script enabled. The state is still demo at
		// 16.9 s, and by 17.2 s the gameplay camera is back and the state is play.
		play.Do("wait 0.8");
		Assert.Equal(1, play.Dance("Partner"));
		Assert.True(partner.GetComponent<partnerScript>().enabled);
		play.Do("wait 1.8");
		Assert.Equal("demo", GamePlayScript.gameState);
		Assert.Contains("Gameplay Camera [MainCamera] (0.00, 1.00, 0.00) camera (0, 0, 1200, 800)", play.Do("wait 0.3\nlook"));
		Assert.Equal("play", GamePlayScript.gameState);
		// Sixty seconds later the state is still play, not over, and the spawned zombie is between
		// 5 and 13 units from the origin.
		play.Do("wait 60");
		Assert.InRange(Vector3.Distance(GameObject.FindGameObjectsWithTag("Zombie")[1].transform.position, new Vector3(0, 0, 0)), 5, 13);
		Assert.Equal("play", GamePlayScript.gameState);
	}

	[Fact]
	public void PartnerFiresBurstsAtItsTargetWhichDancesAndLosesHealth () {
		Play play = new Play(2);
		play.Do("wait 18");
		PlayerScript zombie = GameObject.Find("Zombie").GetComponent<PlayerScript>();
		Transform partner = GameObject.Find("Partner").transform;
		Assert.True(zombie.partnerFire);
		// At 18 s the partner is firing at the placed zombie, which shows a hit dance from 22 to
		// 28 and has lost 1 or 2 health. The partner's yaw is 20 degrees past the direct line to
		// it.
		Assert.InRange(play.Dance("Zombie"), 22, 28);
		Assert.InRange(zombie.zombieHealth, 98, 99);
		float yaw = Quaternion.LookRotation(zombie.transform.position - partner.position).eulerAngles.y;
		Assert.Equal((yaw + 20) % 360, partner.eulerAngles.y, 0.01);
		List<float> shots = new List<float>();
		// Over 600 frames, or 10 s, a shot is counted when the newest bullet's printed position
		// equals the gun's. Offset 25 is the length of "Bullet(Clone) [Untagged] ". At most 13
		// bullets may exist at once.
		for (int frame = 0; frame < 600; frame++) {
			string look = play.Do("wait 0.0167\nlook");
			int newest = look.LastIndexOf("Bullet(Clone) [Untagged] ");
			Assert.InRange(Play.Count(look, "Bullet(Clone)"), 1, 13);
			if (newest >= 0 && look.Substring(newest + 25).StartsWith(GameObject.Find("gun").transform.position.ToString())) shots.Add(frame / 60f);
		}
		int bursts = 0;
		for (int i = 1; i < shots.Count; i++) {
			float gap = shots[i] - shots[i - 1];
			// Gaps of 0.19 to 0.23 s fall within a burst, and gaps of 0.99 to 1.05 s fall between
			// bursts. The i % 15 check makes the shots between breaks a multiple of 15. bursts
			// holds the last break's index, so bursts > 15 needs a break after the 15th shot.
			if (gap > 0.5f) {
				Assert.InRange(gap, 0.99f, 1.05f);
				Assert.True(bursts == 0 || i % 15 == bursts % 15);
				bursts = i;
			}
			else Assert.InRange(gap, 0.19f, 0.23f);
		}
		Assert.True(bursts > 15);
	}

	[Fact]
	public void PartnerSkipsTheZombieThatThePlayerHitsAndStopsItsLastTarget () {
		Play play = new Play(2);
		// At 50.2 s the partner is firing at the placed zombie while the spawned one is untouched.
		// Once the player fires at the placed zombie, the partner moves to the spawned one, which
		// is recorded as lastZombie.
		play.Do("wait 50.2");
		PlayerScript placed = GameObject.Find("Zombie").GetComponent<PlayerScript>();
		PlayerScript spawned = GameObject.FindGameObjectsWithTag("Zombie")[1].GetComponent<PlayerScript>();
		Assert.True(placed.partnerFire);
		Assert.False(spawned.partnerFire);
		play.Do("touch 1050 150\nwait 0.05");
		Assert.Equal(0, play.Dance("Zombie"));
		Assert.True(spawned.partnerFire);
		Assert.InRange(play.Dance(spawned.name), 22, 28);
		Assert.Same(spawned.gameObject, GameObject.Find("Partner").GetComponent<partnerScript>().lastZombie);

		play = new Play(2);
		// With no other zombie present, the player's fire at 18 s clears partnerFire on the only
		// zombie and its dance drops to 0.
		play.Do("wait 18\ntouch 1050 150\nwait 0.05");
		Assert.Equal(0, play.Dance("Zombie"));
		Assert.False(GameObject.Find("Zombie").GetComponent<PlayerScript>().partnerFire);
	}
}
