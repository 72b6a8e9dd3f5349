/*
 * Plays the rider's crash. Start finds the scooter collider and controller. Die then picks a death
 * variant and sound, shows and places the dead replacement model, sets its animation, and
 * deactivates this object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ragdoll : MonoBehaviour {
	public GameObject handle;
	public GameObject deadReplacement;
	private float t;
	public bool done;
	public GameObject target;
	private collision col;
	public int dieran;
	public Animator anim;
	public scooterScr scoot;
	public AudioClip[] diesounds;
	public SoundController sC;
	public float rightcollide;

	public virtual void Start() {
		col = (collision) GameObject.Find("ScooterFrontCollider").GetComponent(typeof(collision));
		scoot = (scooterScr) GameObject.Find("Scooter").GetComponent(typeof(scooterScr));
		anim = (Animator) deadReplacement.GetComponent(typeof(Animator));
	}

	public virtual void Awake() {
	}

	public virtual IEnumerator Die() {
		// A pothole hit always uses variant 7. Other hits pick from 1 to 5, since the int Range
		// excludes 6. The sound index is dieran - 1, so the pothole path needs at least 7 clips.
		if (col.hittruck.tag == "pothole") dieran = 7;
		else dieran = UnityEngine.Random.Range(1, 6);
		sC.dieaudio.clip = diesounds[dieran - 1];
		sC.diePlay();
		Vector3 vel = Vector3.zero;
		vel = target.transform.forward * 5 * 2;
		deadReplacement.SetActive(true);
		// Waits one frame after enabling the replacement before placing it.
		yield return null;
		// Places the body 0.4 up and 1.6 back from the wheel hit point. Non-pothole crashes also
		// shift it sideways, so rightcollide 1 puts it 3 units to the target's left.
		if (col.hittruck.tag != "pothole") deadReplacement.transform.position = scoot.wh.point + Vector3.up * 0.4F + target.transform.forward * -1.6F + target.transform.right * rightcollide * -3F;
		else deadReplacement.transform.position = scoot.wh.point + Vector3.up * 0.4F + target.transform.forward * -1.6F;
		deadReplacement.transform.rotation = target.transform.localRotation;
		handle.SetActive(true);
		anim.SetInteger("acc", dieran);
		yield return null;
		gameObject.SetActive(false);
	}

	public virtual void Update() {
	}

	/// <summary>
	/// Copies world position and rotation from src to dst. It then recurses into each child of dst
	/// that has a same-named direct child under src. Unmatched children keep their own transforms.
	/// </summary>
	public virtual void CopyTransformsRecurse(Transform src, Transform dst, Vector3 velocity) {
		dst.position = src.position;
		dst.rotation = src.rotation;
		foreach (Transform child in dst) {
			Transform srcChild = src.Find(child.name);
			if (srcChild) {
				CopyTransformsRecurse(srcChild, child, velocity);
			}
		}
	}

	public virtual void Main() {
	}
}
