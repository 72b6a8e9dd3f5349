/*
 * Holds only one flag, go; Scene puts it on FirstT.
 */
using System;
using UnityEngine;

[Serializable]
public class AppleInstantiateFirst : MonoBehaviour {
	public bool go;
}
