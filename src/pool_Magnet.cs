/*
 * Runs the timed power-ups: magnet, super cape, score multiplier and rocket. Start reads the
 * upgrade counts from PlayerPrefs and turns them into durations. Update and FixedUpdate then add
 * elapsed time to a timer for each power on every frame. While a power's flag is set, its timer
 * flickers a material near the end and then calls a turnoff routine, which clears the flag and
 * zeroes the timer. The rocket's end switches the scooter objects back and then chains into
 * turnoffS. sardarscript reads supPower and supPowert to drive its animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class pool_Magnet : MonoBehaviour {
	public GameObject coinPrefab;
	public List<GameObject> coinPoolM = new List<GameObject>();
	public List<GameObject> coinPoolS = new List<GameObject>();
	public List<GameObject> coinPoolX = new List<GameObject>();
	public List<GameObject> coinPoolSa = new List<GameObject>();
	public int count;
	public bool coinfree;
	public bool magnetPower;
	public bool supPower;
	public bool rocketPower;
	public bool mulPower;
	public Material g1;
	public GUITexture mulicon;
	public float maxtime;
	public float time;
	public float suptime;
	public float multtime;
	public float rockettime;
	public bool supPowert = true;
	public bool rocketPowert = true;
	public float plrprefmagtime;
	public float plrprefsuptime;
	public float plrprefrockettime;
	public float plrprefmultime;
	public float savetime;
	public GameObject RocketO;
	public GameObject ScooterO;
	public int xsuptime;
	public GameObject scootpart;
	public GameObject rocketpart;
	public scooterScr scoo;
	public GameObject scooter;
	public GameObject group;
	public SoundController sC;
	public Material capemat;
	public float capetime;
	public float magtime;
	public Material magmat;
	public GameObject mag;

	public virtual void Start() {
		magtimeF();
		suptimeF();
		multtimeF();
		scooter = GameObject.Find("Scooter");
	}

	/// <summary>
	/// Sets the cape and magnet material alpha back to opaque, so a flicker that stopped mid-cycle
	/// does not carry over into the next enable.
	/// </summary>
	public virtual void OnEnable() {
		Color color = capemat.color;
		color.a = 1;
		capemat.color = color;
		color = magmat.color;
		color.a = 1;
		magmat.color = color;
	}

	public virtual void magtimeF() {
		// A missing key reads as 0, which gives 5 seconds. Each level adds 5 seconds, so count 3
		// gives 20. A count above 4 leaves the previous value in place.
		int a = PlayerPrefs.GetInt("magcount");
		if (a == 0) plrprefmagtime = 5;
		else if (a == 1) plrprefmagtime = 10;
		else if (a == 2) plrprefmagtime = 15;
		else if (a == 3) plrprefmagtime = 20;
		else if (a == 4) plrprefmagtime = 25;
	}

	public virtual void multtimeF() {
		int a = PlayerPrefs.GetInt("mulcount");
		if (a == 0) plrprefmultime = 5;
		else if (a == 1) plrprefmultime = 10;
		else if (a == 2) plrprefmultime = 15;
		else if (a == 3) plrprefmultime = 20;
		else if (a == 4) plrprefmultime = 25;
	}

	public virtual void suptimeF() {
		int a = PlayerPrefs.GetInt("supcount");
		if (a == 0) {
			plrprefsuptime = 5;
			// xsuptime keeps the upgrade-derived duration, because the rocket branch of Update
			// copies it back into plrprefsuptime when the rocket ends.
			xsuptime = 5;
		} else if (a == 1) {
			plrprefsuptime = 10;
			xsuptime = 10;
		} else if (a == 2) {
			plrprefsuptime = 15;
			xsuptime = 15;
		} else if (a == 3) {
			plrprefsuptime = 20;
			xsuptime = 20;
		} else if (a == 4) {
			plrprefsuptime = 25;
			xsuptime = 25;
		}
	}

	public virtual void FixedUpdate() {
		if (supPower) {
			// The last 3 seconds flicker the cape. For example, with a limit of 10, this runs once
			// suptime passes 7. It also clears supPowert, which turns off the super animation
			// early.
			if (!(suptime <= plrprefsuptime - 3)) {
				supPowert = false;
				kapeflicker();
			}
			// turnoffS zeroes suptime before it first yields, so this branch starts the coroutine
			// only once per expiry.
			if (!(suptime <= plrprefsuptime)) StartCoroutine(turnoffS ());
			else suptime += Time.deltaTime;
		} else suptime += Time.deltaTime;
	}

	public virtual void Update() {
		savetime += Time.deltaTime;
		if (magnetPower) {
			// Flickers during the final 3 seconds. turnoff zeroes magtime and leaves time as it
			// is.
			if (!(time <= plrprefmagtime - 3)) magflicker();
			if (!(time <= plrprefmagtime)) turnoff();
			else time += Time.deltaTime;
		} else time += Time.deltaTime;
		Color tint;
		if (mulPower) {
			tint = mulicon.color;
			// The three channels share one value, so the icon pulses in grey. For example,
			// multtime 0.1 gives sin(0.5) ≈ 0.48, and the clamp keeps the value between 0.2 and
			// 0.6.
			tint.r = Mathf.Clamp(Mathf.Sin(multtime * 5), 0.2F, 0.6F);
			mulicon.color = tint;
			tint = mulicon.color;
			tint.g = Mathf.Clamp(Mathf.Sin(multtime * 5), 0.2F, 0.6F);
			mulicon.color = tint;
			tint = mulicon.color;
			tint.b = Mathf.Clamp(Mathf.Sin(multtime * 5), 0.2F, 0.6F);
			mulicon.color = tint;
			if (!(multtime <= plrprefmultime)) turnoffM();
			else multtime += Time.deltaTime;
		} else {
			// While inactive, the icon sits at a fixed dim grey of 0.2.
			multtime += Time.deltaTime;
			tint = mulicon.color;
			tint.r = 0.2F;
			mulicon.color = tint;
			tint = mulicon.color;
			tint.g = 0.2F;
			mulicon.color = tint;
			tint = mulicon.color;
			tint.b = 0.2F;
			mulicon.color = tint;
		}
		if (rocketPower) {
			// The rocket lasts a fixed 10 seconds and ignores the upgrades. From then on, every
			// frame sets the scooter's rocket mode and a max speed of 120, and flickers the cape.
			if (!(rockettime <= 10)) {
				rocketPowert = false;
				scoo.rocket = 1;
				scoo.maxSpeed = 120;
				sC.rstop = true;
				kapeflicker();
			}
			// At 13 seconds, the scooter model and its particles return and the super duration is
			// restored. turnoffR zeroes rockettime at once, so this runs once.
			if (!(rockettime <= 13)) {
				scootpart.SetActive(true);
				RocketO.SetActive(false);
				ScooterO.SetActive(true);
				plrprefsuptime = xsuptime;
				rocketpart.SetActive(false);
				StartCoroutine(turnoffR());
			} else rockettime += Time.deltaTime;
		} else rockettime += Time.deltaTime;
	}

	public virtual bool IsCoinFree(GameObject coin) {
		return !coin.activeInHierarchy;
	}

	public virtual bool IsCoinXFree(GameObject coin) {
		return !coin.activeInHierarchy;
	}

	public virtual void turnoff() {
		magtime = 0;
		magnetPower = false;
		Color color = magmat.color;
		color.a = 1;
		magmat.color = color;
		mag.SetActive(false);
	}

	public virtual void turnoffM() {
		multtime = 0;
		mulPower = false;
	}

	/// <summary>
	/// Runs when the super power expires and again at the end of turnoffR. It hides the rider's
	/// cape, then waits 2 seconds before setting supPowert again.
	/// </summary>
	public virtual IEnumerator turnoffS() {
		suptime = 0;
		capetime = 0;
		supPower = false;
		Color color = capemat.color;
		color.a = 1;
		capemat.color = color;
		((sardarscript) scoo.sardar.GetComponent(typeof(sardarscript))).kape.gameObject.SetActive(false);
		yield return new WaitForSeconds(2);
		supPowert = true;
	}

	public virtual IEnumerator turnoffR() {
		rockettime = 0;
		rocketPower = false;
		Color color = capemat.color;
		color.a = 1;
		capemat.color = color;
		((sardarscript) scoo.sardar.GetComponent(typeof(sardarscript))).kape.gameObject.SetActive(false);
		RocketO.SetActive(false);
		ScooterO.SetActive(true);
		group.GetComponent<Animation>().Play("scooteridle");
		yield return new WaitForSeconds(2);
		rocketPowert = true;
		yield return null;
		// Ending the rocket also ends any super state through the same cape cleanup.
		StartCoroutine(turnoffS());
	}

	public virtual void kapeflicker() {
		capetime += Time.deltaTime;
		Color color = capemat.color;
		// Alpha swings between -0.9 and 1.1, so the cape blinks. At capetime 0 it is 0.1. capetime
		// is zeroed only in turnoffS and turnoffR.
		color.a = 0.1F + Mathf.Sin(capetime * 11);
		capemat.color = color;
	}

	public virtual void magflicker() {
		magtime += Time.deltaTime;
		Color color = magmat.color;
		color.a = 0.1F + Mathf.Sin(magtime * 11);
		magmat.color = color;
	}

	public virtual void Main() {
	}
}
