/*
 * Pools potholes; one counts as free while inactive in the hierarchy, parent included.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class pool_Jack : MonoBehaviour {
	public List<GameObject> fruitpool = new List<GameObject>();

	public virtual bool IsCoinFree(GameObject coin) {
		return !coin.activeInHierarchy;
	}
}
