using System;
using UnityEngine;

[Serializable]
public class uiControl : MonoBehaviour {
	public bool savebool;
	public bool saveWin;

	/// <summary>
	/// Uses a rocket the player holds at the start of a run: pool_Magnet's rocket starts, the
	/// reverse of what its end undoes, with the cape on for the rocket's 13 seconds. Without a
	/// rocket nothing changes.
	/// </summary>
	public virtual void checkRocket() {
		int rockets = PlayerPrefs.GetInt("rocketcount");
		if (rockets < 1) return;
		PlayerPrefs.SetInt("rocketcount", rockets - 1);
		pool_Magnet poom = (pool_Magnet) GameObject.Find("RoadSpawner").GetComponent(typeof(pool_Magnet));
		poom.rockettime = 0;
		poom.rocketPower = true;
		poom.RocketO.SetActive(true);
		poom.rocketpart.SetActive(true);
		poom.ScooterO.SetActive(false);
		poom.scootpart.SetActive(false);
		poom.plrprefsuptime = 13;
		poom.suptime = 0;
		poom.supPower = true;
		(((sardarscript) poom.scoo.sardar.GetComponent(typeof(sardarscript)))).kape.SetActive(true);
	}
}
