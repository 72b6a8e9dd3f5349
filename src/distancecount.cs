/*
 * Holds dist and GameOver; Program sets dist directly before the poster.
 */
using System;
using UnityEngine;

[Serializable]
public class distancecount : MonoBehaviour {
	public int dist;
	public bool GameOver;
}
