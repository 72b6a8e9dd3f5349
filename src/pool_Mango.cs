/*
 * Holds a list of fruit objects for reuse. IsCoinFree counts an object as available whenever it is
 * inactive in the hierarchy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class pool_Mango : MonoBehaviour {
	public GameObject coinPrefab;
	public List<GameObject> fruitpool = new List<GameObject>();
	public int count;
	public bool coinfree;

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	public virtual bool IsCoinFree(GameObject coin) {
		return !coin.activeInHierarchy;
	}

	public virtual void Main() {
	}
}
