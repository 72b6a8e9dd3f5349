/*
 * Holds scoren, multiplier and mul; Program sets the first two directly.
 */
using System;
using UnityEngine;

[Serializable]
public class fruitcollection : MonoBehaviour {
	public int scoren;
	public int multiplier;
	public bool mul;
}
