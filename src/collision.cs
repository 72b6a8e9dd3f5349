/*
 * Holds hittruck, which the host sets to the crashed-into object before Die.
 */
using System;
using UnityEngine;

[Serializable]
public class collision : MonoBehaviour {
	public GameObject hittruck;
}
