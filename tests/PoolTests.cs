/*
 * Checks the street pool's random pick and its name predicates, and checks that every object pool
 * offers only inactive objects. xUnit creates a new PoolTests, and so a new scene, for each test,
 * so pieces that one test adds never reach another.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PoolTests {
	readonly Scene s = Scene.Build();

	GameObject Piece(string name, bool active) {
		var piece = new GameObject(name);
		piece.SetActive(active);
		return piece;
	}

	[Fact]
	public void StreetPoolPicksOneOfTheFirstEightPiecesEachFrame() {
		// A ninth, inactive piece is added past the eight roadPieces; the expected set shows that
		// it is never picked, and 300 frames make missing one of the eight unlikely.
		s.street.coinPoola.Add(Piece("Ninth", false));
		var picked = new HashSet<int>();
		for (int f = 0; f < 300; f++) {
			Engine.Frame();
			picked.Add(s.street.randompoolhighway);
			// The picked index and the picked name must stay in step.
			Assert.Equal(s.street.coinPoola[s.street.randompoolhighway].name, s.street.randomhighwayname);
		}
		Assert.Equal(new HashSet<int> { 0, 1, 2, 3, 4, 5, 6, 7 }, picked);
	}

	[Fact]
	public void StreetPoolPredicatesTakeOnlyInactivePiecesOfTheirNames() {
		s.street.randomhighwayname = "Tunnel";
		Assert.True(s.street.IsCoinFree(Piece("Tunnel", false)));
		Assert.False(s.street.IsCoinFree(Piece("Tunnel", true)));
		Assert.False(s.street.IsCoinFree(Piece("Street_Road", false)));

		foreach (string name in new[] { "Street_Road", "Street_CurveL", "Street_CurveR", "HighWay_UpDown", "Tunnel" }) {
			GameObject free = Piece(name, false), used = Piece(name, true);
			bool straightOrCurve = name.StartsWith("Street_");
			// Expected: Street_ pieces for IsCoinHFree, all but Street_Road for isCoinPlaneFree,
			// HighWay_UpDown alone for isCoinRightFree and Tunnel alone for isCoinTunnelFree.
			Assert.Equal(straightOrCurve, s.street.IsCoinHFree(free));
			Assert.Equal(name != "Street_Road", s.street.isCoinPlaneFree(free));
			Assert.Equal(name == "HighWay_UpDown", s.street.isCoinRightFree(free));
			Assert.Equal(name == "Tunnel", s.street.isCoinTunnelFree(free));
			Assert.False(s.street.IsCoinHFree(used) || s.street.isCoinPlaneFree(used) || s.street.isCoinRightFree(used) || s.street.isCoinTunnelFree(used));
		}
	}

	[Fact]
	public void ObjectPoolsOfferOnlyInactiveObjects() {
		var parent = Piece("Parent", false);
		// underInactive is active itself but sits under an inactive parent, so a pool must check
		// activeInHierarchy, as pool_Apple's IsCoinFree does.
		GameObject free = Piece("Item", false), used = Piece("Item", true), underInactive = Piece("Item", true);
		underInactive.transform.parent = parent.transform;
		score sc = s.score;
		var predicates = new List<System.Predicate<GameObject>> {
			sc.poolAp.IsCoinFree, sc.poolO.IsCoinFree, sc.poolM.IsCoinFree, s.potholes.IsCoinFree,
			sc.poolV.IsCoinFree, sc.poolVA.IsCoinFree, sc.poolMag.IsCoinFree, sc.poolMag.IsCoinXFree,
		};
		foreach (var isFree in predicates) {
			Assert.True(isFree(free));
			Assert.True(isFree(underInactive));
			Assert.False(isFree(used));
		}
	}
}
