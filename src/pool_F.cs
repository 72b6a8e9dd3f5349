/*
 * Holds a list of pooled objects and a count; Scene fills the list with three.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class pool_F : MonoBehaviour {
	public List<GameObject> coinPoolf = new List<GameObject>();
	public int count;
}
