// Level 0, the main menu with the sound button and the menu zombie, and level 3, the ad test screen.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void MenuShowsItsButtonsAdsOnceAndPlayLoadsTheIntro () {
		Play play = new Play(0);
		// No AdMob line appears in the first 1.9 s. Within the next 5 s, exactly one interstitial
		// and one banner are shown.
		string menu = play.Do("wait 1.9\nlook");
		foreach (string part in new string[] { "DrawTexture Background", "DrawTexture title", "Button playBtn", "Button shareBtn", "Button moreBtn" }) {
			Assert.Contains(part, menu);
		}
		Assert.DoesNotContain("AdMob", menu);
		string ads = play.Do("wait 5");
		Assert.Equal(1, Play.Count(ads, "AdMob interstitial shown"));
		Assert.Equal(1, Play.Count(ads, "AdMob banner shown"));
		// (180,538) shares a title with the store link, and (1020,538) opens the developer page.
		string share = play.Do("click 180 538\nwait 0.1");
		Assert.StartsWith("share ", share);
		Assert.Contains(" https://play.google.com/store/apps/details?id=", share);
		Assert.StartsWith("open URL https://play.google.com/store/apps/dev?id=", play.Do("click 1020 538\nwait 0.1"));
		// Play at (600,498) hides the banner before loading level 1 and prints nothing else.
		Assert.Equal("AdMob banner hidden\nload level 1\n", play.Do("click 600 498\nwait 0.1"));
	}

	[Fact]
	public void EscapeFlipsBetweenMenuAndQuitDialog () {
		Play play = new Play(0);
		string dialog = play.Do("key Escape\nwait 0.1\nlook");
		Assert.Contains("DrawTexture quitDaig", dialog);
		Assert.DoesNotContain("playBtn", dialog);
		// On the quit dialog, (840,438) is no and goes back to the menu. Escape swaps between the
		// menu and the dialog, and yes at (360,438) prints only quit.
		Assert.Contains("Button playBtn", play.Do("click 840 438\nwait 0.1\nlook"));
		Assert.Contains("Button yes", play.Do("key Escape\nwait 0.1\nlook"));
		Assert.Contains("Button playBtn", play.Do("key Escape\nwait 0.1\nlook"));
		Assert.Equal("quit\n", play.Do("key Escape\nwait 0.1\nclick 360 438\nwait 0.1"));
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndOnAndTheGameKeepsItOff () {
		Play play = new Play(0);
		// Turning sound off at (1100,390) sets volume 0, stores SoundOFF as 1, shows the debutton
		// texture and stops music source A. Turning it on reverses each of these.
		string off = play.Do("wait 0.1\nclick 1100 390\nwait 0.1\nlook");
		Assert.Contains("sound off", off);
		Assert.Contains("volume 0", off);
		Assert.Contains("Button debutton", off);
		Assert.Contains("A [Untagged] (0.00, 0.00, 0.00) audio stopped", off);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOFF"));
		string on = play.Do("click 1100 390\nwait 0.1\nlook");
		Assert.Contains("sound on", on);
		Assert.Contains("volume 1", on);
		Assert.Contains("Button sound", on);
		Assert.Contains("audio playing music", on);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOFF"));
		// Sound is turned off again and play starts the intro. Level 2 loads within 16.1 s and
		// still runs at volume 0.
		string game = play.Do("click 1100 390\nwait 0.1\nclick 600 498\nwait 16.1\nlook");
		Assert.Contains("load level 2", game);
		Assert.Contains("timeScale 1, volume 0", game);
	}

	[Fact]
	public void MenuZombieDancesInPlace () {
		Play play = new Play(0);
		HashSet<int> dances = new HashSet<int>();
		// Forty samples, each 0.5 s apart, cover 20 s. The zombie never leaves (3,0,5), every
		// dance is from 0 to 6, and at least three different values appear.
		for (int i = 0; i < 40; i++) {
			play.Do("wait 0.5");
			Assert.Contains("Zombie [Untagged] (3.00, 0.00, 5.00)", play.Look("Zombie"));
			dances.Add(play.Dance("Zombie"));
		}
		foreach (int dance in dances) Assert.InRange(dance, 0, 6);
		Assert.True(dances.Count > 2);
	}

	[Fact]
	public void AdTestScreenShowsTheBannerAndEachNetworksInterstitial () {
		Play play = new Play(3);
		// The banner appears before any click. Each click, at y 50, 170 and 290, shows one
		// network's interstitial in that order.
		Assert.Equal("AdMob banner shown\nAdMob interstitial shown\nLeadbolt interstitial shown\nHeyzap interstitial shown\n",
			play.Do("wait 0.1\nclick 50 50\nwait 0.1\nclick 50 170\nwait 0.1\nclick 50 290\nwait 0.1"));
	}
}
