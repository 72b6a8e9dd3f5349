/*
 * Holds one flag, go, which Program reads on First after play starts.
 */
using System;
using UnityEngine;

[Serializable]
public class streetAppleInstantiateFirst : MonoBehaviour {
	public bool go;
}
