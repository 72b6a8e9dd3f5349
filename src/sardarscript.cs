/*
 * Keeps the rider model on its seat anchor and drives its Animator. It mirrors the scooter's bank
 * and jump state, the super power flags from pool_Magnet, and a random idle variation.
 */
using System;
using UnityEngine;

[Serializable]
public class sardarscript : MonoBehaviour {
	public float rotz;
	private Animator anim;
	public scooterScr scoot;
	public GameObject sardarpos;
	public GameObject steering;
	public float steer;
	public float jumpTime;
	public bool jumpDone;
	public bool Begin;
	public float time;
	public fruitcollection aswitch;
	public int atakState;
	public AnimatorStateInfo currentBaseState;
	public float idletime;
	public int ran = 1;
	public pool_Magnet poom;
	public GameObject kape;

	public virtual void Start() {
		anim = (Animator) GetComponent(typeof(Animator));
		scoot = (scooterScr) GameObject.Find("Scooter").GetComponent(typeof(scooterScr));
		aswitch = (fruitcollection) GameObject.Find("Scooter").GetComponent(typeof(fruitcollection));
		atakState = Animator.StringToHash("Base Layer.idle");
		poom = (pool_Magnet) GameObject.Find("RoadSpawner").GetComponent(typeof(pool_Magnet));
	}

	public virtual void Update() {
		// The super pose shows only while both flags hold. It therefore drops during the cape's
		// final 3-second flicker.
		if (poom.supPowert && poom.supPower) anim.SetBool("supersardar",true);
		else anim.SetBool("supersardar",false);
		steer = scoot.sardarbank;
		Vector3 angles = transform.localEulerAngles;
		angles.x = sardarpos.transform.eulerAngles.x;
		transform.localEulerAngles = angles;
		angles = transform.localEulerAngles;
		angles.y = sardarpos.transform.eulerAngles.y;
		transform.localEulerAngles = angles;
		rotz = sardarpos.transform.eulerAngles.z;
		transform.position = sardarpos.transform.position;
		angles = transform.localEulerAngles;
		// The roll is smoothed toward the anchor's roll, while x and y follow the anchor at once.
		angles.z = Mathf.LerpAngle(transform.localEulerAngles.z, rotz, Time.deltaTime * 7);
		transform.localEulerAngles = angles;
		// After more than 3 seconds in the idle state, the previously picked variant is sent and
		// the next one is picked from 1 to 3. The first trigger therefore uses 1.
		if (!(idletime <= 3)) {
			anim.SetInteger("Ran", ran);
			ran = UnityEngine.Random.Range(1, 4);
			idletime = 0;
		} else anim.SetInteger("Ran", 0);
		// Bank is frozen while the Collide flag is set.
		if (!anim.GetBool("Collide")) anim.SetFloat("Bank", steer);
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		// Only time spent in the idle state counts. Any other state resets the count.
		if (currentBaseState.nameHash == atakState) idletime += Time.deltaTime;
		else idletime = 0;
		if (scoot.jumpc) anim.SetBool("Jump",true);
		else anim.SetBool("Jump",false);
	}

	public virtual void Main() {
	}
}
