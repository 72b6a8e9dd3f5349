/*
 * Tests for the score controller's run start, HUD digits, end-of-run poster, menus, upgrade shop,
 * purchase buttons and music switching. `Play` runs `playGame`, and `Score` then sets run totals
 * and starts `scoreboard`. Most later tests build on these, with `OnScoreScreen` going on to the
 * score screen. `Pooled` gathers every pooled object, so tests can check that a run start or
 * scoreboard deactivates them all. Values such as gems and upgrade counts pass through
 * `PlayerPrefs`, and the later tests read them back from there.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests {
	readonly Scene s = Scene.Build();
	score sc { get { return s.score; } }

	/// <summary>
	/// One warm-up frame, then `playGame` runs as a coroutine and is given six stepped seconds to
	/// finish its transitions.
	/// </summary>
	void Play() {
		Engine.Frame();
		sc.StartCoroutine(sc.playGame());
		Engine.Frames(6);
	}

	IEnumerable<GameObject> Pooled() {
		pool_Magnet m = sc.poolMag;
		return sc.poolA.coinPoola.Concat(sc.poolH.coinPoolb).Concat(sc.poolHD.coinPoolb).Concat(sc.poolF.coinPoolf)
			.Concat(sc.poolV.coinPoolVehicles).Concat(sc.poolVA.coinPoolVehicles)
			.Concat(sc.poolAp.fruitpool).Concat(sc.poolO.fruitpool).Concat(sc.poolM.fruitpool)
			.Concat(m.coinPoolM).Concat(m.coinPoolS).Concat(m.coinPoolX).Concat(m.coinPoolSa);
	}

	[Fact]
	public void PlayGameStartsAFreshRunOnTheSelectedCharacter() {
		PlayerPrefs.SetInt("sallu", 1);
		PlayerPrefs.SetInt("monkey", 1);
		sc.monkeyselect = true;
		PlayerPrefs.SetInt("tutorial", 1);
		sc.scorer.scoren = 40;
		sc.scorerD.dist = 900;
		sc.scorer.multiplier = 5;
		// Dirty counters, totals and power flags are set first so the test can check that
		// `playGame` resets them.
		sc.poolA.count = sc.poolH.counthill = sc.poolHD.counthill = sc.poolF.count = 2;
		sc.poolMag.magnetPower = sc.poolMag.supPower = sc.poolMag.mulPower = sc.poolMag.rocketPower = true;
		Play();

		// The key "char " is used exactly as it stands, trailing space included.
		Assert.Equal("monkey", PlayerPrefs.GetString("char "));
		Assert.Equal((0, 0, 1), (sc.scorer.scoren, sc.scorerD.dist, sc.scorer.multiplier));
		Assert.False(sc.poolMag.magnetPower || sc.poolMag.supPower || sc.poolMag.mulPower || sc.poolMag.rocketPower);
		Assert.DoesNotContain(Pooled(), o => o.activeSelf);
		Assert.Equal(0, sc.poolA.count + sc.poolH.counthill + sc.poolHD.counthill + sc.poolF.count);
		Assert.True(sc.firstT.activeSelf && sc.firstT.GetComponent<AppleInstantiateFirst>().go);
		Assert.False(sc.first.activeSelf);
		Assert.True(sc.scootScr.go);
		Assert.False(sc.play.activeSelf || sc.upgrade.activeSelf || sc.homeScreen.activeSelf || sc.blakfade.active);
	}

	[Fact]
	public void PlayGameFallsBackToSardarAndTheStreetSpawner() {
		// With `salluselect` set and no tutorial flag, the run falls back to the sardar character
		// and the street spawner.
		PlayerPrefs.SetInt("boss", 1);
		sc.salluselect = true;
		Play();

		Assert.Equal("sardar", PlayerPrefs.GetString("char "));
		Assert.True(sc.first.activeSelf && sc.first.GetComponent<streetAppleInstantiateFirst>().go);
		Assert.False(sc.firstT.activeSelf);
	}

	[Fact]
	public void HudDrawsTheCountersAsDigits() {
		Play();
		sc.scorerD.dist = 1207;
		sc.scorer.scoren = 50;
		sc.scorer.multiplier = 3;
		Engine.Frame();
		// Score, multiplier and distance are each read from their own drawn region. The longer
		// values below check that six-digit and two-digit numbers are drawn in full.
		Assert.Equal("50", Scene.Shown(sc.digits, 80, 0, 100));
		Assert.Equal("3", Scene.Shown(sc.digits, 80, 100, 200));
		Assert.Equal("1207", Scene.Shown(sc.digits, 80, 500));

		sc.scorer.scoren = 123456;
		sc.scorer.multiplier = 12;
		Engine.Frame();
		Assert.Equal("123456", Scene.Shown(sc.digits, 80, 0, 100));
		Assert.Equal("12", Scene.Shown(sc.digits, 80, 100, 200));
	}

	/// <summary>
	/// The run totals are set after `Play` and one frame is drawn before `scoreboard` starts, so
	/// the poster reads these totals.
	/// </summary>
	void Score(int dist, int coins, int multiplier) {
		Play();
		sc.scorerD.dist = dist;
		sc.scorer.scoren = coins;
		sc.scorer.multiplier = multiplier;
		Engine.Frame();
		sc.StartCoroutine(sc.scoreboard());
	}

	[Fact]
	public void PosterCountsUpToTheFinalScoreAndBanksTheCoinsOnce() {
		PlayerPrefs.SetInt("Gemsscore", 30);
		PlayerPrefs.SetInt("HighScore", 100);
		// Final score = distance + coins × multiplier = 1200 + 500 × 4 = 3200. The count starts at
		// 1200 and rises 200 per frame: 1400, then 1600, reaching 3200 by the tenth frame, where
		// it holds.
		Score(1200, 500, 4);
		var counted = new List<float>();
		for (int f = 0; f < 15; f++) {
			Engine.Frame();
			counted.Add(sc.scoreFinal);
		}
		Assert.Equal(1400, counted[0]);
		Assert.Equal(1600, counted[1]);
		Assert.Equal(3200, counted[10]);
		Assert.Equal(3200, counted[14]);
		Assert.Equal(3200, PlayerPrefs.GetInt("HighScore"));
		Engine.Frames(1);
		// Coins are banked once: 30 + 500 = 530.
		Assert.Equal(530, PlayerPrefs.GetInt("Gemsscore"));
		Assert.Equal("3200", Scene.Shown(sc.digits, 890));
		Assert.Equal("530", Scene.Shown(sc.digits, sc.down, 600));
	}

	[Fact]
	public void PosterLeavesAHigherHighScore() {
		PlayerPrefs.SetInt("HighScore", 5000);
		// With no coins the final score is just the 1200 distance. It is below 5000, so the stored
		// high score stays, and no gems are added.
		Score(1200, 0, 3);
		Engine.Frames(1);
		Assert.Equal(1200, sc.scoreFinal);
		Assert.Equal(5000, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("Gemsscore"));
	}

	[Fact]
	public void HomeScreenScoreSlidesOffLeftInTheFirstSecond() {
		sc.scoreFinal = 345;
		Engine.Frame();
		Assert.Equal("345", Scene.Shown(sc.digits_01, 990, -1000));
		// The score starts at x = 78 and moves left 720 over the first second. The first frame's
		// 14.4 is one fiftieth of that total.
		Assert.Equal(78 - 14.4f, Ones(), 2);
		Engine.Frames(0.5f);
		Assert.InRange(Ones(), 78 - 400, 78 - 300);
		Engine.Frames(1);
		Assert.Equal("345", Scene.Shown(sc.digits_01, 990, -1000));
		Assert.Equal(78 - 720, Ones(), 2);

		float Ones() { return GUI.draws.Find(d => d.texture == sc.digits_01).rect.x; }
	}

	[Fact]
	public void ScoreboardClearsTheRunAndShowsTheScoreScreen() {
		Play();
		sc.cam.GetComponent<CarCamera>().audiopause = true;
		// Counts 2, 3 and 4 give 15, 20 and 25 seconds, the same 5 + 5·count rule as the power-up
		// pool.
		PlayerPrefs.SetInt("magcount", 2);
		PlayerPrefs.SetInt("supcount", 3);
		PlayerPrefs.SetInt("mulcount", 4);
		// Every pooled object and counter is dirtied first, so the asserts show that `scoreboard`
		// clears them.
		foreach (GameObject o in Pooled()) o.SetActive(true);
		sc.poolA.count = sc.poolH.counthill = sc.poolHD.counthill = sc.poolF.count = 2;
		sc.StartCoroutine(sc.scoreboard());
		Engine.Frames(1);

		Assert.True(AdMobPlugin.bannerShown);
		Assert.DoesNotContain(Pooled(), o => o.activeSelf);
		Assert.Equal(0, sc.poolA.count + sc.poolH.counthill + sc.poolHD.counthill + sc.poolF.count);
		Assert.Equal((15f, 20f, 25f), (sc.poolMag.plrprefmagtime, sc.poolMag.plrprefsuptime, sc.poolMag.plrprefmultime));
		Assert.False(sc.scoot.activeSelf || sc.scootScr.sardar.activeSelf);
		Assert.True(sc.retry.activeSelf && sc.home.activeSelf && sc.upgrade.activeSelf);
		Assert.True(AudioListener.pause);
	}

	void OnScoreScreen() {
		Score(1200, 50, 3);
		Engine.Frames(2);
	}

	[Fact]
	public void RetryHidesTheBannerAndStartsANewRun() {
		OnScoreScreen();
		// The banner hides at once on retry. The new run then needs six seconds before its totals
		// and the scooter are checked.
		sc.FuRetry();
		Assert.False(AdMobPlugin.bannerShown);
		Engine.Frames(6);
		Assert.Equal((0, 0, 1), (sc.scorer.scoren, sc.scorerD.dist, sc.scorer.multiplier));
		Assert.False(sc.black || sc.blackScreen.activeSelf);
		Assert.True(sc.first.activeSelf);
		Assert.True(sc.scoot.activeSelf && sc.scootScr.sardar.activeSelf && sc.scootScr.go);
	}

	[Fact]
	public void SocialMenuReversesThePanelsAndLeavesPomenuFalse() {
		OnScoreScreen();
		// `pomenu` and `buys` are set true so the test can show `facefriendPower` clears them
		// while playing the reverse animations.
		sc.pomenu = true;
		sc.buys = true;
		sc.StartCoroutine(sc.facefriendPower());
		Engine.Frames(1);

		Assert.False(sc.pomenu || sc.gemscoreplayed || sc.buys);
		Assert.True(sc.gemsscore.animation.IsPlaying("gemScoreReverse"));
		Assert.True(sc.facefriend.animation.IsPlaying("facefriendReverse"));
		Assert.True(sc.buysallu.animation.IsPlaying("homeReverse"));
		Assert.Equal(-1, sc.menuDown);
	}

	[Fact]
	public void BackFromABuyScreenClosesItAndShowsTheUpgradeMenu() {
		OnScoreScreen();
		sc.buyr = true;
		sc.homemenu = true;
		sc.upgradeplayed = false;
		sc.upgrade.SetActive(false);
		sc.StartCoroutine(sc.Buy());
		Engine.Frame();

		Assert.True(sc.buyrajni.animation.IsPlaying("homeReverse"));
		Assert.False(sc.buyr || sc.homemenu);
		Assert.True(sc.black && sc.upgradeplayed && sc.upgrade.activeSelf);
		Assert.True(sc.upgrade.animation.IsPlaying("upgradePower"));
	}

	/// <summary>
	/// The gem total is stored before a frame runs and before `upgradePower` starts.
	/// </summary>
	void UpgradeMenu(int gems) {
		PlayerPrefs.SetInt("Gemsscore", gems);
		Engine.Frame();
		sc.StartCoroutine(sc.upgradePower());
		Engine.Frames(1);
	}

	[Fact]
	public void UpgradeWindowSellsLevelsForGems() {
		UpgradeMenu(100);
		// The magnet button costs 25 for level 1 (100 to 75), then 50 for level 2 (75 to 25). A
		// third tap with 25 left changes nothing.
		Scene.Tap(535, 430);
		Assert.Equal((1, 75), (PlayerPrefs.GetInt("magcount"), PlayerPrefs.GetInt("Gemsscore")));
		Scene.Tap(535, 430);
		Assert.Equal((2, 25), (PlayerPrefs.GetInt("magcount"), PlayerPrefs.GetInt("Gemsscore")));
		Scene.Tap(535, 430);
		Assert.Equal((2, 25), (PlayerPrefs.GetInt("magcount"), PlayerPrefs.GetInt("Gemsscore")));
		Assert.Equal("2", Scene.Shown(sc.digits, 180, 400, 500));
		Assert.Equal(25, sc.GemsscoreTemp);

		// `Start` rereads `magcount`, so level 2 gives 15 seconds.
		s.magnet.Start();
		Assert.Equal(15, s.magnet.plrprefmagtime);
	}

	[Fact]
	public void UpgradeWindowStopsAtLevelFourAndScrollsWithinItsBounds() {
		PlayerPrefs.SetInt("rocketcount", 4);
		UpgradeMenu(1000);
		// Level 4 is the cap: the tap takes no gems even with 1000 available.
		Scene.Tap(535, 970);
		Assert.Equal((4, 1000), (PlayerPrefs.GetInt("rocketcount"), PlayerPrefs.GetInt("Gemsscore")));

		// A downward drag of −30 held for a second must stop at `scrollMin`, and the row label
		// shifts by that same offset.
		sc.deltaY = -30;
		Engine.Frames(1);
		Assert.Equal(sc.scrollMin, sc.scrollVector);
		Assert.Equal("4", Scene.Shown(sc.digits, 180 + 270 + sc.scrollMin, 400, 500));
	}

	[Fact]
	public void AHeldRocketCarriesTheStartOfTheRun() {
		PlayerPrefs.SetInt("rocketcount", 1);
		Play();
		pool_Magnet m = sc.poolMag;
		// The held rocket is used up at run start, so the count returns to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("rocketcount"));
		Assert.True(m.rocketPower && m.RocketO.activeSelf && m.rocketpart.activeSelf);
		Assert.False(m.ScooterO.activeSelf || m.scootpart.activeSelf);

		// Part of the rocket time has already passed during `Play`. Subtracting `rockettime` lands
		// just past ten seconds of rocket time.
		Engine.Frames(10.1f - m.rockettime);
		Assert.Equal(120, sc.scootScr.maxSpeed);
		Assert.True(m.RocketO.activeSelf);
		Engine.Frames(3);
		Assert.True(m.ScooterO.activeSelf && m.scootpart.activeSelf);
		Assert.False(m.RocketO.activeSelf || m.rocketpart.activeSelf || m.rocketPower);
	}

	[Fact]
	public void WithoutARocketTheRunStartsOnTheScooter() {
		Play();
		pool_Magnet m = sc.poolMag;
		Assert.False(m.rocketPower || m.RocketO.activeSelf);
		Assert.True(m.ScooterO.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("rocketcount"));
	}

	[Fact]
	public void BuyMenuAsksEachPurchaseUnderItsScaleAndCreditsNothingUnpaid() {
		PlayerPrefs.SetInt("Gemsscore", 40);
		// The screen is set to 360 by 640 while the taps keep fixed coordinates.
		Screen.width = 360;
		Screen.height = 640;
		Engine.Frame();
		sc.buymenu = true;
		Engine.Frames(1);
		foreach (string purchase in new[] { "A", "B", "C", "D" }) {
			sc.sC.clicksound.Stop();
			// `purchase[0] - 'A'` gives 0 to 3, so the taps land at y = 285, 505, 725 and 945.
			Scene.Tap(495, 285 + 220 * (purchase[0] - 'A'));
			Assert.True(sc.sC.clicksound.isPlaying);
			// Each button only asks for its purchase. Nothing is paid, so the gem total stays at
			// 40.
			Assert.Equal((purchase, false), (sc.iabtest.asked, sc.iabtest.paid));
			Assert.Equal(40, sc.GemsscoreTemp);
		}
		Assert.Equal(40, PlayerPrefs.GetInt("Gemsscore"));

		// A stored total changed from outside shows on screen after about a second.
		PlayerPrefs.SetInt("Gemsscore", 77);
		Engine.Frames(1.1f);
		Assert.Equal("77", Scene.Shown(sc.digits, sc.down, 600));
	}

	[Fact]
	public void MenuMusicAndRunMusicTakeTurns() {
		SoundController sound = sc.sC;
		Engine.Frame();
		Assert.True(sound.bmM.isPlaying && !sound.bm.isPlaying);
		sc.StartCoroutine(sc.playGame());
		// While `playGame` runs, neither menu music nor run music plays until the start sound has
		// passed.
		Engine.Frames(0.5f);
		Assert.True(sound.playsound.isPlaying && sound.stopM);
		Assert.False(sound.bmM.isPlaying || sound.bm.isPlaying);
		Engine.Frames(1);
		Assert.True(sound.bm.isPlaying);

		Engine.Frames(5);
		sc.StartCoroutine(sc.scoreboard());
		Engine.Frame();
		Assert.True(sound.bmM.isPlaying && sound.stop);
		Assert.False(sound.bm.isPlaying || sound.stopM);
	}
}
