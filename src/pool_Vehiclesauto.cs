/*
 * Holds a list of vehicle objects for reuse. IsCoinFree treats a vehicle as available when it is
 * inactive in the hierarchy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class pool_Vehiclesauto : MonoBehaviour {
	public GameObject coinPrefab;
	public List<GameObject> coinPoolVehicles = new List<GameObject>();
	public int count;

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	public virtual bool IsCoinFree(GameObject vehi) {
		return !vehi.activeInHierarchy;
	}

	public virtual void Main() {
	}
}
