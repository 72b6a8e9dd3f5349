/*
 * Plain scooter state: rocket, speed cap, rider, bank, jump, wheel hit and go.
 */
using System;
using UnityEngine;

[Serializable]
public class scooterScr : MonoBehaviour {
	public int rocket;
	public float maxSpeed;
	public GameObject sardar;
	public float sardarbank;
	public bool jumpc;
	public WheelHit wh;
	public bool go;
}
