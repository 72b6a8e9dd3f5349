using System;
using Boo.Lang;
using Boo.Lang.Runtime;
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
		bool vk = true;
		// The super-rider pose shows only while the cape is active and not in its closing flicker.
		if (poom.supPowert == vk && poom.supPower == vk) anim.SetBool("supersardar",true);
		else anim.SetBool("supersardar",false);
		steer = scoot.sardarbank;
		float a = sardarpos.transform.eulerAngles.x;
		Vector3 b = transform.localEulerAngles;
		float c;
		Vector3 d;
		float g;
		Vector3 i;
		float t;
		b.x = t = a;
		Vector3 x;
		transform.localEulerAngles = x = b;
		c = sardarpos.transform.eulerAngles.y;
		d = transform.localEulerAngles;
		float z;
		d.y = z = c;
		Vector3 ab;
		transform.localEulerAngles = ab = d;
		rotz = sardarpos.transform.eulerAngles.z;
		transform.position = sardarpos.transform.position;
		// Only roll is smoothed; pitch, yaw and position snap to sardarpos, and roll closes about
		// 7 times deltaTime of the gap each frame.
		g = Mathf.LerpAngle(transform.localEulerAngles.z, rotz, Time.deltaTime * 7);
		i = transform.localEulerAngles;
		float by;
		i.z = by = g;
		Vector3 @do;
		transform.localEulerAngles = @do = i;
		// After more than 3 seconds in the idle state, the last chosen idle variant from 1 to 3
		// plays, the next one is picked, and the idle timer resets.
		if (!(idletime <= 3)) {
			anim.SetInteger("Ran", ran);
			ran = UnityEngine.Random.Range(1, 4);
			idletime = 0;
		} else anim.SetInteger("Ran", 0);
		// Banking is held while the collide animation runs.
		if (!anim.GetBool("Collide")) anim.SetFloat("Bank", steer);
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		if (currentBaseState.nameHash == atakState) idletime += Time.deltaTime;
		else idletime = 0;
		if (scoot.jumpc == vk) anim.SetBool("Jump",true);
		else anim.SetBool("Jump",false);
	}

	public virtual void Main() {
	}
}
