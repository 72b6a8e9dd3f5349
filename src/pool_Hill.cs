/*
 * Holds a list of pooled hills and counthill; Scene fills each list with three.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class pool_Hill : MonoBehaviour {
	public List<GameObject> coinPoolb = new List<GameObject>();
	public int counthill;
}
