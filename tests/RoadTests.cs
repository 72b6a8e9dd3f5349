/*
 * Tests for road pieces and the power-up pool, driven through `Scene` and `Engine`. `Enable` sets
 * a piece's random rolls by hand so each test can check where fruit, power-ups and potholes land.
 * Every test shares one freshly built scene and one warm-up frame from the constructor. The
 * magnet, cape, multiplier and rocket tests set a power's flag and zero its timer, then step
 * frames and check its state in stages. The upgrade test checks the seconds each upgrade count
 * gives.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoadTests {
	readonly Scene s = Scene.Build();
	/// <summary>
	/// Shorthand for the scene's power-up pool, which the tests reach through many fields.
	/// </summary>
	pool_Magnet m { get { return s.magnet; } }

	/// <summary>
	/// One frame runs before any test, so its setup starts from a scene that has already stepped
	/// once.
	/// </summary>
	public RoadTests() {
		Engine.Frame();
	}

	/// <summary>Enables a piece with the given rolls, once its Start, which rolls too, has run out of range.</summary>
	fruit_apple_instantiate Enable(int piece, int fruitrand, int posrand, int potholeran) {
		// The order matters: the piece is activated far away (z = 1000) so its own Start rolls
		// nothing in range. Only then is the position restored and the rolls overwritten. If the
		// rolls were set first, Start would replace them.
		fruit_apple_instantiate road = s.pieces[piece];
		Vector3 at = road.transform.position;
		road.transform.position = new Vector3(0, 0, 1000);
		road.gameObject.SetActive(true);
		Engine.Frame();
		road.transform.position = at;
		road.fruitrand = fruitrand;
		road.posrand = posrand;
		road.potholeran = potholeran;
		return road;
	}

	/// <summary>
	/// Apples, oranges and the third fruit pool are joined in that order, so counts cover all
	/// spawned fruit.
	/// </summary>
	IEnumerable<GameObject> Fruit() { return s.score.poolAp.fruitpool.Concat(s.score.poolO.fruitpool).Concat(s.score.poolM.fruitpool); }

	/// <summary>
	/// Compares by distance with a 0.001 tolerance rather than exact equality, since the positions
	/// come from transform sums.
	/// </summary>
	internal static void Near(Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 0.001f, expected + " != " + actual);
	}

	[Fact]
	public void ANearRoadPieceSpawnsPowerUpsPotholesAndTwoFruitRows() {
		fruit_apple_instantiate piece = Enable(0, 1, 2, 1);
		piece.curve = 1;
		Transform road = piece.transform;
		s.street.level = 2;
		m.time = 26;
		m.savetime = 61;
		m.suptime = 36;
		Engine.Frame();

		// At street level 2 with all three timers running, spawning power-ups resets each timer,
		// so their sum must be zero.
		Assert.Equal(0, m.time + m.savetime + m.suptime);
		// Each power-up sits 6 up and 25 back from its fruit place.
		Near(road.Find("FruitPlace2").position + new Vector3(0, 6, -25), m.coinPoolM[0].transform.position);
		Assert.True(m.coinPoolS[0].activeSelf);
		Near(road.Find("FruitPlace3").position + new Vector3(0, 6, -25), m.coinPoolSa[0].transform.position);
		var potholes = s.potholes.fruitpool.Where(o => o.activeSelf).Select(o => o.transform.position).ToList();
		// With `potholeran` 1 the potholes fill places 1, 3 and 5, in that order.
		Assert.Equal(new[] { 1, 3, 5 }.Select(p => road.Find("PotHolePlace" + p).position), potholes);

		// The fruit rows are checked one frame after the power-ups.
		Engine.Frame();
		Vector3 lane = road.Find("FruitPlace1").position, lane1 = road.Find("FruitPlace3").position;
		for (int i = 0; i < 11; i++) {
			// Height follows sqrt(20i − 2i²), with two endpoint overrides. For i = 0 the height is
			// 0 and z is −50. At i = 1 the value is sqrt(12) rather than sqrt(18). At i = 5 it is
			// sqrt(50) at z = −27.5. At i = 10 the formula gives 0, but −0.4 is expected at z =
			// −5.
			var arc = new Vector3(0, i == 1 ? Mathf.Sqrt(12) : i == 10 ? -0.4f : Mathf.Sqrt(20 * i - 2 * i * i), 4.5f * i - 50);
			GameObject apple = s.score.poolAp.fruitpool[i], orange = s.score.poolO.fruitpool[i];
			Near(lane + arc, apple.transform.position);
			Near(lane1 + arc, orange.transform.position);
			// Both rows stagger their timers by 18 per fruit, from 0 up to 180.
			Assert.Equal(i * 18, apple.GetComponent<applescript>().timea);
			Assert.Equal(i * 18, orange.GetComponent<applescript>().timea);
			Assert.Equal(20, apple.transform.eulerAngles.y, 3);
		}
		// 11 apples plus 11 oranges.
		Assert.Equal(22, Fruit().Count(o => o.activeSelf));
	}

	[Fact]
	public void APieceSpawnsOncePerEnableWhenNearAndPotholesOnlyOnAStreetRoadPastLevelOne() {
		// Piece 1 with these rolls is expected to spawn nothing within this span.
		Enable(1, 1, 1, 1);
		Engine.Frames(0.2f);
		Assert.Equal(0, Fruit().Count(o => o.activeSelf));

		fruit_apple_instantiate road = Enable(0, 2, 1, 2);
		Engine.Frames(1);
		Assert.Equal(22, Fruit().Count(o => o.activeSelf));
		// Fruit already spawned stays active after its piece is disabled, so re-enabling adds
		// another 22 to make 44.
		road.gameObject.SetActive(false);
		Enable(0, 3, 3, 3);
		Engine.Frames(1);
		Assert.Equal(44, Fruit().Count(o => o.activeSelf));

		s.street.level = 2;
		// Piece 4 is placed at z = 50 before enabling. It adds fruit (66 in total) but no
		// potholes, even at level 2.
		s.pieces[4].transform.position = new Vector3(0, 0, 50);
		Enable(4, 1, 1, 1);
		Engine.Frames(1);
		Assert.Equal(66, Fruit().Count(o => o.activeSelf));
		Assert.DoesNotContain(s.potholes.fruitpool, o => o.activeSelf);
	}

	[Fact]
	public void UpgradeCountsGiveFiveToTwentyFiveSecondsAndOtherCountsKeepTheOldValue() {
		foreach (int count in new[] { 0, 1, 2, 3, 4, 7 }) {
			PlayerPrefs.SetInt("magcount", count);
			PlayerPrefs.SetInt("supcount", count);
			PlayerPrefs.SetInt("mulcount", count);
			m.magtimeF();
			m.suptimeF();
			m.multtimeF();
			// Counts 0 to 4 map to 5 + 5·count, giving 5, 10, 15, 20 and 25. Count 7 would compute
			// 40, so it comes after 4 and is expected to keep 25.
			float seconds = count == 7 ? 25 : 5 + 5 * count;
			Assert.Equal((seconds, seconds, seconds, (int) seconds), (m.plrprefmagtime, m.plrprefsuptime, m.plrprefmultime, m.xsuptime));
		}
	}

	[Fact]
	public void MagnetFlickersThenSwitchesOff() {
		m.magnetPower = true;
		m.time = 0;
		m.mag.SetActive(true);
		Engine.Frames(1.9f);
		// Alpha stays at 1 during the early part, then flickers before the magnet switches off.
		Assert.Equal(1, m.magmat.color.a);
		Engine.Frames(1);
		Assert.NotEqual(1, m.magmat.color.a);
		Assert.True(m.mag.activeSelf);
		Engine.Frames(2.2f);
		Assert.False(m.magnetPower || m.mag.activeSelf);
	}

	[Fact]
	public void CapeFlickersEndsAndFreesTheSuperPoseTwoSecondsLater() {
		m.supPower = true;
		m.suptime = 0;
		s.sardar.kape.SetActive(true);
		Engine.Frames(1.9f);
		Assert.True(m.supPowert);
		Engine.Frames(1);
		Assert.False(m.supPowert);
		Assert.NotEqual(1, m.capemat.color.a);
		Engine.Frames(2.2f);
		Assert.False(m.supPower || s.sardar.kape.activeSelf);
		Assert.Equal(1, m.capemat.color.a);
		// After the cape ends, `supPowert` stays false for a while and is true again about two
		// seconds later.
		Engine.Frames(1.5f);
		Assert.False(m.supPowert);
		Engine.Frames(0.6f);
		Assert.True(m.supPowert);
	}

	[Fact]
	public void MultiplierIconPulsesThenEnds() {
		m.mulPower = true;
		m.multtime = 0;
		var tints = new HashSet<float>();
		// Time is accumulated by `Time.deltaTime` so every frame is sampled. Each tint must be a
		// grey with r = g = b, between 0.2 and 0.6, and both ends must occur.
		for (float t = 0; t < 4.9f; t += Time.deltaTime) {
			Engine.Frame();
			Color c = m.mulicon.color;
			Assert.InRange(c.r, 0.2f, 0.6f);
			Assert.Equal((c.r, c.r), (c.g, c.b));
			tints.Add(c.r);
		}
		Assert.Contains(0.2f, tints);
		Assert.Contains(0.6f, tints);
		Engine.Frames(0.2f);
		Assert.False(m.mulPower);
		Assert.Equal(0.2f, m.mulicon.color.r);
	}

	[Fact]
	public void RocketSlowsAtTenSecondsAndEndsWithTheCapeAtThirteen() {
		m.rocketPower = true;
		m.rockettime = 0;
		m.RocketO.SetActive(true);
		m.ScooterO.SetActive(false);
		m.supPower = true;
		m.plrprefsuptime = 100;
		Engine.Frames(9.9f);
		// Before ten seconds the top speed is 160. Just after, it drops to 120 and `rocket`
		// becomes 1.
		Assert.Equal(160, s.score.scootScr.maxSpeed);
		Engine.Frames(0.2f);
		Assert.Equal((120f, 1), (s.score.scootScr.maxSpeed, s.score.scootScr.rocket));
		Assert.True(s.score.sC.rstop);
		Assert.False(m.rocketPowert);
		Engine.Frames(3);
		Assert.True(m.ScooterO.activeSelf);
		Assert.False(m.RocketO.activeSelf || m.rocketPower || m.supPower);
		Assert.Equal(m.xsuptime, m.plrprefsuptime);
	}

	[Fact]
	public void APotholeReturnsToItsPoolOnceMoreThanFiveUnitsBehind() {
		// Positions z = −6 and z = −4 straddle the 5-unit limit. The one at x = 20, z = −2 stays
		// active, so only the z distance counts.
		var places = new[] { new Vector3(0, 0, -6), new Vector3(0, 0, -4), new Vector3(0, 0, 20), new Vector3(20, 0, -2) };
		for (int i = 0; i < places.Length; i++) {
			s.potholes.fruitpool[i].SetActive(true);
			s.potholes.fruitpool[i].transform.position = places[i];
		}
		Engine.Frames(0.1f);
		Assert.Equal(new[] { false, true, true, true }, s.potholes.fruitpool.Take(4).Select(o => o.activeSelf));
	}
}
