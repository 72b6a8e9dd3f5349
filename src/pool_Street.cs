/*
 * Holds a pool of road pieces and offers predicates that pick a free piece. A piece is free only
 * when it is inactive. Most predicates also match it by name, and one excludes a name instead.
 * Update picks a new random piece name every frame for IsCoinFree to match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class pool_Street : MonoBehaviour {
	public GameObject coinPrefab;
	public List<GameObject> coinPoola = new List<GameObject>();
	public int randompoolhighway;
	public System.String randomhighwayname;
	public int count;
	public bool coinfree;
	public int randompoolhighwayL;
	public System.String randomhighwaynameL;
	public int randompoolhighwayR;
	public System.String randomhighwaynameR;
	public int level;
	public GameObject black;
	public bool restart;
	public GameObject coin;

	public virtual void Start() {
		level = 1;
	}

	public virtual void Update() {
		// Range with int arguments excludes the maximum, so the index runs from 0 to 7. coinPoola
		// therefore needs at least 8 entries.
		randompoolhighway = UnityEngine.Random.Range(0, 8);
		randomhighwayname = coinPoola[randompoolhighway].name;
	}

	public virtual bool IsCoinFree(GameObject coin) {
		// Accepts only inactive pieces whose name equals this frame's random pick. Other names are
		// rejected even when they are inactive.
		bool a = coin.name == randomhighwayname;
		if (a) {
			a = !coin.activeInHierarchy;
		}
		return a;
	}

	public virtual bool IsCoinHFree(GameObject coin) {
		bool a = !coin.activeInHierarchy;
		if (a) {
			a = coin.name == "Street_Road";
			if (!a) {
				a = coin.name == "Street_CurveL";
			}
			if (!a) {
				a = coin.name == "Street_CurveR";
			}
		}
		return a;
	}

	public virtual bool isCoinPlaneFree(GameObject coin) {
		// Accepts any inactive piece except a plain Street_Road.
		bool a = !coin.activeInHierarchy;
		if (a) {
			a = coin.name != "Street_Road";
		}
		return a;
	}

	public virtual bool isCoinRightFree(GameObject coin) {
		bool a = !coin.activeInHierarchy;
		if (a) {
			a = coin.name == "HighWay_UpDown";
		}
		return a;
	}

	public virtual bool isCoinTunnelFree(GameObject coin) {
		bool a = !coin.activeInHierarchy;
		if (a) {
			a = coin.name == "Tunnel";
		}
		return a;
	}

	public virtual void Main() {
	}
}
