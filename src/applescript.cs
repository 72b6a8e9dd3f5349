/*
 * Holds one float, timea; Scene adds one to every pooled fruit.
 */
using System;
using UnityEngine;

[Serializable]
public class applescript : MonoBehaviour {
	public float timea;
}
