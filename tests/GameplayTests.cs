// Level 2, the gameplay: pause, game over, spawning, the zombies and the fire button.
using UnityEngine;
using Xunit;

public class GameplayTests {
	[Fact]
	public void PauseStopsTimeWithOneAdAndResumePlaysOn () {
		Play play = new Play(2);
		// Clicking (45,45) after 1 s pauses the game. The output must hold exactly one Unity Ads
		// interstitial, timeScale 0, the pause dialog with its three buttons, and no active object
		// named flag.
		string paused = play.Do("wait 1\nclick 45 45\nwait 0.5\nlook");
		Assert.Equal(1, Play.Count(paused, "Unity Ads interstitial shown"));
		foreach (string part in new string[] { "timeScale 0", "DrawTexture pauseDaig", "Button resume", "Button restart", "Button menu" }) {
			Assert.Contains(part, paused);
		}
		Assert.DoesNotContain("  flag [", paused);
		// The zombie's whole look line, position included, must be unchanged a second later, so
		// nothing moves while paused.
		string zombie = play.Look("Zombie");
		play.Do("wait 1");
		Assert.Equal(zombie, play.Look("Zombie"));
		// (300,438) is resume. It restores timeScale 1 and the flag reappears.
		string resumed = play.Do("click 300 438\nwait 0.1\nlook");
		Assert.Contains("timeScale 1", resumed);
		Assert.Contains("  flag [", resumed);
		// Escape toggles the pause. The first press shows exactly one more ad, and the second
		// press gives timeScale 1 again.
		Assert.Equal(1, Play.Count(play.Do("key Escape\nwait 0.1\nlook"), "Unity Ads interstitial shown"));
		Assert.Contains("timeScale 1", play.Do("key Escape\nwait 0.1\nlook"));
	}

	[Fact]
	public void RestartAndMenuFromPauseRunTimeAgain () {
		Play play = new Play(2);
		// Restart at (600,438) and menu at (900,438) both set timeScale back to 1, since the pause
		// left it at 0. The menu's AdMob interstitial appears within 3 s of loading level 0.
		string restart = play.Do("key Escape\nwait 0.1\nclick 600 438\nwait 0.1\nlook");
		Assert.Contains("load level 2", restart);
		Assert.Contains("timeScale 1", restart);
		string menu = play.Do("key Escape\nwait 0.1\nclick 900 438\nwait 3");
		Assert.Contains("load level 0", menu);
		Assert.Contains("AdMob interstitial shown", menu);
	}

	[Fact]
	public void ZombieNearThePlayerEndsTheGame () {
		Play play = new Play(2);
		// After 90 s with no input a zombie ends the game. The state becomes over, with one Heyzap
		// ad and the game-over dialog.
		string over = play.Do("wait 90\nlook");
		Assert.Equal("over", GamePlayScript.gameState);
		Assert.Equal(1, Play.Count(over, "Heyzap interstitial shown"));
		foreach (string part in new string[] { "timeScale 0", "DrawTexture overDaig", "Button restart", "Button menu" }) Assert.Contains(part, over);
		// After game over, Escape changes nothing: time stays stopped and the state stays over.
		Assert.Contains("timeScale 0", play.Do("key Escape\nwait 1\nlook"));
		Assert.Equal("over", GamePlayScript.gameState);
		// On the game-over dialog, restart is at (360,438) and menu at (840,438). These differ
		// from the pause dialog's positions. The menu is reached by losing the restarted level
		// after another 90 s.
		string restart = play.Do("click 360 438\nwait 0.1\nlook");
		Assert.Contains("load level 2", restart);
		Assert.Contains("timeScale 1", restart);
		Assert.Contains("load level 0", play.Do("wait 90\nclick 840 438\nwait 0.1"));
	}

	[Fact]
	public void FirstZombieComesAtFiftySecondsFromTheSpawner () {
		Play play = new Play(2);
		// No clone exists at 49.9 s, and by 50.05 s one named Zombie1 to Zombie4 is present.
		Assert.DoesNotContain("(Clone) [Zombie]", play.Do("wait 49.9\nlook"));
		Assert.Matches(@"\n  Zombie[1-4]\(Clone\) \[Zombie\]", play.Do("wait 0.15\nlook"));
		// Index 1 is taken as the new clone, which counts on the level's own Zombie coming first
		// in the tag search.
		Transform zombie = GameObject.FindGameObjectsWithTag("Zombie")[1].transform;
		Assert.InRange(Vector3.Distance(zombie.position, GameObject.Find("Zombie Spawner").transform.position), 0.1f, 0.4f);
	}

	[Fact]
	public void SpawnIntervalShrinksWithTimeToAFloorOfThreeSeconds () {
		GameObject prefab = Engine.Prefab("Zombie");
		prefab.tag = "Zombie";
		// The level builder ignores its argument and builds only a spawner with four copies of the
		// prefab. This leaves no placed zombie, so every tagged object found is a spawn.
		Play play = new Play(level => new GameObject("Spawner").AddComponent<InstantiateZombies>().Zombies = new GameObject[] { prefab, prefab, prefab, prefab }, 0);
		// There is exactly one zombie at 98.9 s and two at 99.1 s. There are still two at 147.0 s,
		// so the third spawn comes more than 47.9 s after the second.
		play.Do("wait 98.9");
		Assert.Single(GameObject.FindGameObjectsWithTag("Zombie"));
		play.Do("wait 0.2");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Zombie").Length);
		play.Do("wait 47.9");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Zombie").Length);
		// By a total of 2447.2 s the interval must be at its 3 s floor, so 30 more seconds give
		// exactly 10 spawns.
		play.Do("wait 0.2\nwait 2300");
		int count = GameObject.FindGameObjectsWithTag("Zombie").Length;
		play.Do("wait 30");
		Assert.Equal(count + 10, GameObject.FindGameObjectsWithTag("Zombie").Length);
	}

	[Fact]
	public void ZombieWalksToTheFirstPointThenChasesThePlayerWithSound () {
		Play play = new Play(2);
		Transform zombie = GameObject.Find("Zombie").transform;
		play.Do("wait 0.5");
		// The expected value counts 0.5 s as 30 frames, each moving 0.02 along -z from z 22, which
		// gives 21.4.
		Assert.Equal(22 - 30 * 0.02f, zombie.position.z, 0.01);
		play.Do("wait 4.5");
		// The first point at z 20.94 is 1.06 units away, about 0.88 s at that pace. The remaining
		// 4.12 s of chasing move 0.6 units a second. The zombie stays at height 0.2 and faces yaw
		// 180.
		Assert.Equal(20.94f - (5 - 0.88f) * 0.6f, zombie.position.z, 0.02);
		Assert.Equal(0.2f, zombie.position.y, 0.001);
		Assert.Equal(180, zombie.eulerAngles.y, 0.01);
		Assert.Contains("renderer on 10", play.Look("healthBar"));
		// One of four zombie sounds plays. If it is stopped by hand, a sound starts again within
		// one frame.
		Assert.Matches("audio playing sound[1-4]$", play.Look("Audiosource"));
		GameObject.Find("Audiosource").audio.Stop();
		play.Do("wait 0.02");
		Assert.Matches("audio playing sound[1-4]$", play.Look("Audiosource"));
	}

	[Fact]
	public void HealthBarStepsAndDeathOnlyAtZero () {
		Play play = new Play(2);
		PlayerScript zombie = GameObject.Find("Zombie").GetComponent<PlayerScript>();
		play.Do("wait 0.1");
		foreach (int health in new int[] { 90, 10, 5, 95 }) {
			zombie.zombieHealth = health;
			play.Do("wait 0.02");
			// The expected step is health / 10 for 90 and 10, giving 9 and 1. Both 5 and 95 must
			// give 0, so 95 does not round down to step 9.
			Assert.Contains("renderer on " + (health == 5 || health == 95 ? 0 : health / 10), play.Look("healthBar"));
		}
		zombie.zombieHealth = 1;
		play.Do("wait 0.02");
		Assert.Contains("Zombie [Zombie]", play.Look("Zombie"));
		// Health 1 keeps the Zombie tag. At 0 the zombie is untagged and dances about 30, and the
		// body stays listed at 9.9 s and is gone by 10.1 s.
		zombie.zombieHealth = 0;
		play.Do("wait 0.02");
		Assert.InRange(play.Dance("Zombie"), 29, 31);
		Assert.Contains("Zombie [Untagged] ", play.Look("Zombie"));
		play.Do("wait 9.9");
		Assert.NotNull(play.Look("Zombie"));
		play.Do("wait 0.2");
		Assert.Null(play.Look("Zombie"));
	}

	[Fact]
	public void FireButtonMakesTheZombieInViewReactThenDanceWhilePushedBack () {
		Play play = new Play(2);
		PlayerScript zombie = GameObject.Find("Zombie").GetComponent<PlayerScript>();
		Assert.Contains("DrawTexture helpTexture", play.Do("wait 2\nlook"));
		// (1050,150) is the fire button. Touching it makes the zombie in view react with a dance
		// from 1 to 21, and the help texture shown at 2 s disappears.
		play.Do("touch 1050 150\nwait 0.05");
		Assert.InRange(play.Dance("Zombie"), 1, 21);
		Assert.DoesNotContain("helpTexture", play.Do("look"));
		float z = zombie.transform.position.z;
		play.Do("wait 1.1");
		Assert.InRange(play.Dance("Zombie"), 22, 28);
		// After 1.1 s, which is 66 frames, the reaction has become a dance from 22 to 28. The
		// zombie has been pushed 66 × 0.0025 = 0.165 along +z and has lost 2 health.
		Assert.Equal(z + 66 * 0.0025f, zombie.transform.position.z, 0.001);
		Assert.Equal(98, zombie.zombieHealth);
		// Moving the touch to (100,700), off the button, keeps the dance for 0.05 s, and it is
		// back to 0 by 0.15 s.
		play.Do("touch 100 700\nwait 0.05");
		Assert.InRange(play.Dance("Zombie"), 22, 28);
		play.Do("wait 0.1");
		Assert.Equal(0, play.Dance("Zombie"));
		// A press released at once still shows the reaction 0.5 s later, and it is over by 1.05 s.
		play.Do("touch 1050 150\nwait 0.05\nrelease\nwait 0.5");
		Assert.InRange(play.Dance("Zombie"), 1, 21);
		play.Do("wait 0.55");
		Assert.Equal(0, play.Dance("Zombie"));
	}

	[Fact]
	public void FireLeavesAZombieWhenTheAimMovesToAnotherOrToNothing () {
		Play play = new Play(2);
		GameObject zombie = GameObject.Find("Zombie");
		GameObject other = (GameObject)Object.Instantiate(zombie, new Vector3(20, 0.2f, 10), zombie.transform.rotation);
		play.Do("wait 2\ntouch 1050 150\nwait 0.05");
		// Moving the clone to z 8 puts it in the line of fire, closer than the original, so the
		// clone reacts and the original is back to dance 0.
		other.transform.position = new Vector3(0, 0.2f, 8);
		play.Do("wait 0.05");
		Assert.InRange(play.Dance("Zombie(Clone)"), 1, 21);
		play.Do("wait 1.1");
		Assert.Equal(0, play.Dance("Zombie"));
		// Both zombies are moved 10 units sideways, so neither is in line, and the clone's dance
		// drops to 0 within 0.2 s.
		zombie.transform.position += new Vector3(10, 0, 0);
		other.transform.position += new Vector3(-10, 0, 0);
		play.Do("wait 0.2");
		Assert.Equal(0, play.Dance("Zombie(Clone)"));
	}
}
