/*
 * Deactivates a pothole once its target has passed it. This means the target is more than 5 units
 * away and lies along its own forward direction from the pothole.
 */
using System;
using UnityEngine;

[Serializable]
public class potholescript : MonoBehaviour {
	public float timea;
	public GameObject target;
	public Vector3 dist;
	public Vector3 distA;
	public float dis;
	public bool noCollider = true;
	public int div;
	public int vid;
	public float dot;
	public Vector3 disnorm;
	public GameObject tempTarget;

	public virtual void Start() {
	}

	public virtual void FixedUpdate() {
		if (target) {
			dist = target.transform.position - transform.position;
			disnorm = Vector3.Normalize(dist);
			dot = Vector3.Dot(disnorm, target.transform.forward);
			dis = dist.magnitude;
			tempTarget = target;
			// For example, a target 6 units directly ahead along its forward gives a dot of 1 and
			// disables the pothole. A target 6 units behind gives -1 and keeps it.
			if (!(dis <= 5) && !(dot <= 0.5F)) gameObject.SetActive(false);
		}
	}

	public virtual void Main() {
	}
}
