/*
 * A camera component holding only audiopause; Scene adds it to Main Camera.
 */
using System;
using UnityEngine;

[Serializable]
public class CarCamera : MonoBehaviour {
	public bool audiopause;
}
