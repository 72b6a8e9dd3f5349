using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests {
	readonly Scene s = Scene.Build();
	score sc { get { return s.score; } }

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
		sc.poolA.count = sc.poolH.counthill = sc.poolHD.counthill = sc.poolF.count = 2;
		sc.poolMag.magnetPower = sc.poolMag.supPower = sc.poolMag.mulPower = sc.poolMag.rocketPower = true;
		Play();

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
		PlayerPrefs.SetInt("boss", 1);
		sc.salluselect = true;
		Play();

		Assert.Equal("sardar", PlayerPrefs.GetString("char "));
		Assert.True(sc.first.activeSelf && sc.first.GetComponent<streetAppleInstantiateFirst>().go);
		Assert.False(sc.firstT.activeSelf);
	}
}
