/*
 * Fills a road piece with power-ups, potholes and two rows of fruit once the object named Scooter
 * comes within 110 units of it. OnEnable rerolls the layout choices each time the piece is
 * reactivated. Update watches the distance and starts the InstantiateCoin coroutine once. The
 * coroutine takes inactive objects from pool components, activates them and places them relative
 * to named child transforms. Power-up spawns depend on timers stored on the pool_Magnet found on
 * RoadSpawner, and this class resets them, so every instance shares one schedule.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fruit_apple_instantiate : MonoBehaviour {

	/// <summary>
	/// Set by name in Start; Update reads its position every frame.
	/// </summary>
	public GameObject target;
	public Vector3 dist;
	/// <summary>
	/// Recomputed in every Update, so the 1000 set here or in OnEnable only lasts until the next
	/// frame.
	/// </summary>
	public float dis = 1000;
	
	private bool ins = true;
	/// <summary>
	/// These four pools are never set in this class; the coroutine reads them as they are. poolD is
	/// used only by fruitrand case 4.
	/// </summary>
	public pool_Apple poolA;
	public pool_Orange poolB;
		public pool_Mango poolC;
		public pool_Jack poolD;

		/// <summary>
		/// Integer Random.Range excludes its maximum, so Range(1,4) gives 1, 2 or 3. posrand picks
		/// the pair of lane children, and fruitrand picks which two pools supply the rows.
		/// </summary>
		public int posrand;
		public int fruitrand;
		
		public GameObject coinPrefab;
	public Transform pos;
	public Transform pos1;
	public object pool;
	public int i;
	public GameObject coin;
	public GameObject coinM;
	public GameObject coinS;
	public pool_Magnet poolm;

		/// <summary>
		/// Yaw offsets in degrees, added to each fruit's world y angle. rot1 is read only in
		/// fruitrand case 3.
		/// </summary>
		public float rot;
		public float rot1;
		/// <summary>
		/// Range(1,3) gives 1 or 2. A value of 1 selects the arc layout and 2 selects the straight
		/// row; fruitrand case 3 ignores it.
		/// </summary>
		public float curve;
		public GameObject coin1;


		public GameObject coinSa;
		public pool_Street pooa;

		/// <summary>
		/// A value from 1 to 3 that chooses which three of the five PotHolePlace children get a
		/// pothole.
		/// </summary>
		public int potholeran;
		public GameObject pothole;
		public pool_Jack poolj;
		
		/// <summary>
		/// On the first activation Unity calls OnEnable before Start, so Start's rolls of
		/// fruitrand, posrand and curve replace OnEnable's. potholeran keeps OnEnable's value. The
		/// three pools are the components on the object named RoadSpawner.
		/// </summary>
		public void Start () {
				
				target = GameObject.Find("Scooter");
				
				fruitrand = UnityEngine.Random.Range (1,4);
				posrand = UnityEngine.Random.Range (1,4);

				poolm = (pool_Magnet)GameObject.Find ("RoadSpawner").GetComponent (typeof(pool_Magnet));
				curve = UnityEngine.Random.Range (1,3);
				pooa = (pool_Street)GameObject.Find ("RoadSpawner").GetComponent (typeof(pool_Street));
				poolj = (pool_Jack)GameObject.Find ("RoadSpawner").GetComponent (typeof(pool_Jack));
		}
		/// <summary>
		/// Runs each time the piece is reactivated. It rerolls the layout and sets ins back to
		/// true, so the piece spawns again when the rider next comes close.
		/// </summary>
		public void OnEnable(){
				potholeran = UnityEngine.Random.Range (1,4);
				fruitrand = UnityEngine.Random.Range (1,4);
				posrand = UnityEngine.Random.Range (1,4);
				ins = true;
				dis = 1000;
				curve = UnityEngine.Random.Range (1,3);
		}
		
		public void Update()
		{
			// Only the length of this vector is used.
			dist = target.transform.position -transform.position;
				dis = dist.magnitude;
				
				// Spawning runs at most once per enable. ins is set false right after the
				// coroutine starts and only OnEnable sets it back.
				// Items are placed only when the rider is within 110 units, not when the piece is
				// first enabled.
				if(ins && dis < 110){
						 
						StartCoroutine(InstantiateCoin());
						ins = false;
				}
				
				
		}
		/// <summary>
		/// Takes the first free object from coinPoolM; if none is free, nothing spawns. It is
		/// placed 25 units behind FruitPlace2 along that child's forward, 6 units up, and takes all
		/// of the piece's local Euler angles.
		/// </summary>
		public void instantiateM () {
				coinM = poolm.coinPoolM.Find(poolm.IsCoinFree);
				if (coinM) {
						coinM.SetActive (true);
						coinM.transform.position = transform.Find("FruitPlace2").position + transform.Find("FruitPlace2").forward*-25 + Vector3.up * 6;
						coinM.transform.localEulerAngles = transform.localEulerAngles;
				}
		}
		
		/// <summary>
		/// Same placement as instantiateM, using coinPoolS. Only the local y angle is copied and
		/// the object keeps its own x and z. appliedY and appliedAngles just hold the assigned
		/// values.
		/// </summary>
		public void instantiateS () {
				coinS = poolm.coinPoolS.Find(poolm.IsCoinFree);
				if (coinS) {
						coinS.SetActive (true);
						coinS.transform.position = transform.Find("FruitPlace2").position + transform.Find("FruitPlace2").forward*-25 + Vector3.up * 6;
						float targetY = transform.localEulerAngles.y;
						Vector3 angles = coinS.transform.localEulerAngles;
						float appliedY;
						angles.y = appliedY = targetY;
						Vector3 appliedAngles;
						coinS.transform.localEulerAngles = appliedAngles = angles;
				}
		}
		/// <summary>
		/// Same as instantiateM, but the object comes from coinPoolSa and is placed at FruitPlace3.
		/// </summary>
		public void instantiateSa () {
				coinSa = poolm.coinPoolSa.Find(poolm.IsCoinFree);
				if (coinSa) {
						coinSa.SetActive (true);
						coinSa.transform.position = transform.Find("FruitPlace3").position + transform.Find("FruitPlace3").forward*-25 + Vector3.up * 6;
						coinSa.transform.localEulerAngles = transform.localEulerAngles;
				}
		}
		
		/// <summary>
		/// Order: timed power-ups, lane choice, potholes, a one-frame yield, then the fruit rows.
		/// Finally pos and pos1 are cleared.
		/// </summary>
		public IEnumerator InstantiateCoin () {
		// The timer is reset even when coinPoolM had no free object, so the spawn is skipped until
		// time passes 25 again.
		if (poolm.time > 25) {
						instantiateM ();
						poolm.time = 0;
				}
		
		// The reset comes before the spawn here; instantiateSa never reads savetime, so the order
		// changes nothing.
		if (poolm.savetime > 60) {
						poolm.savetime = 0;
						instantiateSa ();
				}
		
				if (poolm.suptime > 35) {
						instantiateS ();
						poolm.suptime = 0;
				}
		// 1 puts the rows at FruitPlace1 (yaw +20) and FruitPlace2 (0). 2 uses FruitPlace1 (+20)
		// and FruitPlace3 (-20). 3 uses FruitPlace3 (-20) and FruitPlace2 (0).
		switch (posrand) {
		case 1:
					pos = transform.Find("FruitPlace1");
					rot = 20;
					pos1 = transform.Find("FruitPlace2");
					rot1 = 0;
		break;
		
		case 2:
			pos = transform.Find("FruitPlace1");
			rot = 20;
			rot1 = -20;
			pos1 = transform.Find("FruitPlace3");
		break;
		
		case 3:
			pos = transform.Find("FruitPlace3");
			rot = -20;
			rot1 = 0;
			pos1 = transform.Find("FruitPlace2");
		break;
		}
				// Potholes appear only on a piece named Street_Road once pooa.level is above 1.
				// Each slot takes the next free object, and a slot is skipped if none is free. The
				// slot patterns are 1,3,5 / 2,4,5 / 1,4,2.
				if(gameObject.name ==  "Street_Road" && pooa.level >1){
						switch (potholeran) {
								case 1:
										pothole = poolj.fruitpool.Find(poolj.IsCoinFree);
										if (pothole) {
												pothole.SetActive (true);
												pothole.transform.position = transform.Find("PotHolePlace1").position;
												pothole.transform.rotation = transform.Find("PotHolePlace1").rotation;
										}
										pothole = poolj.fruitpool.Find(poolj.IsCoinFree);
										if (pothole) {
												pothole.SetActive (true);
												pothole.transform.position = transform.Find("PotHolePlace3").position;
												pothole.transform.rotation = transform.Find("PotHolePlace3").rotation;
										}
										pothole = poolj.fruitpool.Find(poolj.IsCoinFree);
										if (pothole) {
												pothole.SetActive (true);
												pothole.transform.position = transform.Find("PotHolePlace5").position;
												pothole.transform.rotation = transform.Find("PotHolePlace5").rotation;
										}
								break;
		
								case 2:
										pothole = poolj.fruitpool.Find(poolj.IsCoinFree);
										if (pothole) {
												pothole.SetActive (true);
												pothole.transform.position = transform.Find("PotHolePlace2").position;
												pothole.transform.rotation = transform.Find("PotHolePlace2").rotation;
										}
										pothole = poolj.fruitpool.Find(poolj.IsCoinFree);
										if (pothole) {
												pothole.SetActive (true);
												pothole.transform.position = transform.Find("PotHolePlace4").position;
												pothole.transform.rotation = transform.Find("PotHolePlace4").rotation;
										}
										pothole = poolj.fruitpool.Find(poolj.IsCoinFree);
										if (pothole) {
												pothole.SetActive (true);
												pothole.transform.position = transform.Find("PotHolePlace5").position;
												pothole.transform.rotation = transform.Find("PotHolePlace5").rotation;
										}
								break;
		
								case 3:
										pothole = poolj.fruitpool.Find(poolj.IsCoinFree);
										if (pothole) {
												pothole.SetActive (true);
												pothole.transform.position = transform.Find("PotHolePlace1").position;
												pothole.transform.rotation = transform.Find("PotHolePlace1").rotation;
										}
										pothole = poolj.fruitpool.Find(poolj.IsCoinFree);
										if (pothole) {
												pothole.SetActive (true);
												pothole.transform.position = transform.Find("PotHolePlace4").position;
												pothole.transform.rotation = transform.Find("PotHolePlace4").rotation;
										}
										pothole = poolj.fruitpool.Find(poolj.IsCoinFree);
										if (pothole) {
												pothole.SetActive (true);
												pothole.transform.position = transform.Find("PotHolePlace2").position;
												pothole.transform.rotation = transform.Find("PotHolePlace2").rotation;
										}
								break;
						}
				}
		// The fruit is placed on the following frame.
		yield return null;
		// 1 puts poolA at pos and poolB at pos1. 2 puts poolB and poolC. 3 puts poolC and poolA.
		switch (fruitrand) {
		case 1:
						i = 0;
			// Eleven items per row, i from 0 to 10.
			while (i < 11)
			{
				coin = poolA.fruitpool.Find(poolA.IsCoinFree);
				if (coin) {
					coin.SetActive (true);
										if (curve != 1) {
												// Straight row: the offset along pos.forward is
												// -50+10i, giving -50, -40 … +50, a 100-unit row
												// centred on pos. timea is set to i*18, from 0 to
												// 180.
												coin.transform.position = pos.position +pos.forward*-50 + pos.forward*i*10;
												coin.transform.rotation = transform.rotation;
												 
					// The rotation is copied from the piece first, then rot is added to the world
					// y angle.
					float targetY = coin.transform.eulerAngles.y + rot;
												Vector3 angles = coin.transform.eulerAngles ;
												float appliedY;
												angles.y = appliedY = targetY;
												Vector3 appliedAngles;
												coin.transform.eulerAngles = appliedAngles = angles ;
												((applescript)coin.transform.GetComponent(typeof(applescript))).timea = i*18;
										} else {
												// Arc: the forward offset is -50+4.5i, running from
												// -50 to -5. The height is √(20i−2i²): i=0 gives 0,
												// i=5 gives √50≈7.07, and i=10 gives 0, then 0.4 is
												// subtracted. i=1 uses 14 in place of 20, giving
												// √12≈3.46 instead of √18≈4.24.
												if (i == 1)
														coin.transform.position = pos.position + pos.forward * -50 + pos.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((14 * i) - (2 * i * i)), 0);
												else if (i == 10)
														coin.transform.position = pos.position + pos.forward * -50 + pos.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((20 * i) - (2 * i * i)) - 0.4f, 0);
												else
														coin.transform.position = pos.position + pos.forward * -50 + pos.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((20 * i) - (2 * i * i)), 0);
												coin.transform.rotation = transform.rotation;
					float targetY = coin.transform.eulerAngles.y + rot;
												Vector3 angles = coin.transform.eulerAngles ;
												float appliedY;
												angles.y = appliedY = targetY;
												Vector3 appliedAngles;
												coin.transform.eulerAngles = appliedAngles = angles ;
												((applescript)coin.transform.GetComponent(typeof(applescript))).timea = i*18;
										}
					 
				}
				// Second row from pos1. In the straight layout it steps along pos.forward, while
				// the arc steps along pos1.forward. It also uses rot, not rot1.
				coin1 = poolB.fruitpool.Find(poolB.IsCoinFree);
				if (coin1) {
					coin1.SetActive (true);
										if (curve != 1) {
												coin1.transform.position = pos1.position +pos.forward*-50 + pos.forward*i*10;
												coin1.transform.rotation = transform.rotation;
					float targetY = coin1.transform.eulerAngles.y + rot;
												Vector3 angles = coin1.transform.eulerAngles ;
												float appliedY;
												angles.y = appliedY = targetY;
												Vector3 appliedAngles;
												coin1.transform.eulerAngles = appliedAngles = angles ;
												((applescript)coin1.GetComponent(typeof(applescript))).timea = i*18;
										} else {
												if (i == 1)
														coin1.transform.position = pos1.position + pos1.forward * -50 + pos1.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((14 * i) - (2 * i * i)), 0);
												else if (i == 10)
														coin1.transform.position = pos1.position + pos1.forward * -50 + pos1.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((20 * i) - (2 * i * i)) - 0.4f, 0);
												else
														coin1.transform.position = pos1.position + pos1.forward * -50 + pos1.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((20 * i) - (2 * i * i)), 0);
												coin1.transform.rotation = transform.rotation;
					float targetY = coin1.transform.eulerAngles.y + rot;
												Vector3 angles = coin1.transform.eulerAngles ;
												float appliedY;
												angles.y = appliedY = targetY;
												Vector3 appliedAngles;
												coin1.transform.eulerAngles = appliedAngles = angles ;
												((applescript)coin1.transform.GetComponent(typeof(applescript))).timea = i*18;
										}
				}
				i++;
			}
		break;
		
		case 2:
				i = 0;
				while (i < 11)
				{
				// Same layout as case 1, with poolB at pos.
				coin = poolB.fruitpool.Find(poolB.IsCoinFree);
				if (coin) {
					coin.SetActive (true);
					if (curve != 1) {
												coin.transform.position = pos.position +pos.forward*-50 + pos.forward*i*10;
												coin.transform.rotation = transform.rotation;
					float targetY = coin.transform.eulerAngles.y + rot;
												Vector3 angles = coin.transform.eulerAngles ;
												float appliedY;
												angles.y = appliedY = targetY;
												Vector3 appliedAngles;
												coin.transform.eulerAngles = appliedAngles = angles ;
												((applescript)coin.transform.GetComponent(typeof(applescript))).timea = i*18;
										} else {
												if (i == 1)
														coin.transform.position = pos.position + pos.forward * -50 + pos.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((14 * i) - (2 * i * i)), 0);
												else if (i == 10)
														coin.transform.position = pos.position + pos.forward * -50 + pos.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((20 * i) - (2 * i * i)) - 0.4f, 0);
												else
														coin.transform.position = pos.position + pos.forward * -50 + pos.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((20 * i) - (2 * i * i)), 0);
												coin.transform.rotation = transform.rotation;
					float targetY = coin.transform.eulerAngles.y + rot;
												Vector3 angles = coin.transform.eulerAngles ;
												float appliedY;
												angles.y = appliedY = targetY;
												Vector3 appliedAngles;
												coin.transform.eulerAngles = appliedAngles = angles ;
												((applescript)coin.transform.GetComponent(typeof(applescript))).timea = i*18;
										}
				}
				 
				// The poolC row at pos1 steps along pos.forward in both layouts.
				coin1 = poolC.fruitpool.Find(poolC.IsCoinFree);
				if (coin1) {
					coin1.SetActive (true);
					if (curve != 1) {
												coin1.transform.position = pos1.position + pos1.forward*-50 + pos.forward*i*10;
												coin1.transform.rotation = transform.rotation;
					float targetY = coin1.transform.eulerAngles.y + rot;
												Vector3 angles = coin1.transform.eulerAngles ;
												float appliedY;
												angles.y = appliedY = targetY;
												Vector3 appliedAngles;
												coin1.transform.eulerAngles = appliedAngles = angles ;
												((applescript)coin1.GetComponent(typeof(applescript))).timea = i*18;
										} else {
												if (i == 1)
														coin1.transform.position = pos1.position + pos1.forward * -50 + pos.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((14 * i) - (2 * i * i)), 0);
												else if (i == 10)
														coin1.transform.position = pos1.position + pos1.forward * -50 + pos.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((20 * i) - (2 * i * i)) - 0.4f, 0);
												else
														coin1.transform.position = pos1.position + pos1.forward * -50 + pos.forward * i * 4.5f + new Vector3 (0, Mathf.Sqrt ((20 * i) - (2 * i * i)), 0);
												coin1.transform.rotation = transform.rotation;
					float targetY = coin1.transform.eulerAngles.y + rot;
												Vector3 angles = coin1.transform.eulerAngles ;
												float appliedY;
												angles.y = appliedY = targetY;
												Vector3 appliedAngles;
												coin1.transform.eulerAngles = appliedAngles = angles ;
												((applescript)coin1.transform.GetComponent(typeof(applescript))).timea = i*18;
										}
				}
				i++;
				}
		break;
		
		case 3:
						i = 0;
			while (i < 11)
						{
				// Straight rows only; curve is not read here.
				coin = poolC.fruitpool.Find(poolC.IsCoinFree);
				if (coin) {
					coin.SetActive (true);
									coin.transform.position = pos.position +pos.forward*-50 + pos.forward*i*10;
									coin.transform.rotation = transform.rotation;
					float targetY = coin.transform.eulerAngles.y + rot;
									Vector3 angles = coin.transform.eulerAngles ;
									float appliedY;
									angles.y = appliedY = targetY;
									Vector3 appliedAngles;
									coin.transform.eulerAngles = appliedAngles = angles ;
									((applescript)coin.transform.GetComponent(typeof(applescript))).timea = i*18;
								} 
				coin1 = poolA.fruitpool.Find(poolA.IsCoinFree);
				if (coin1) {
					coin1.SetActive (true);
									coin1.transform.position = pos1.position + pos1.forward*-50 + pos.forward*i*10;
									coin1.transform.rotation = transform.rotation;
					// This is the only row whose yaw uses rot1.
					float targetY = coin1.transform.eulerAngles.y + rot1;
									Vector3 angles = coin1.transform.eulerAngles ;
									float appliedY;
									angles.y = appliedY = targetY;
									Vector3 appliedAngles;
									coin1.transform.eulerAngles = appliedAngles = angles ;
									((applescript)coin1.transform.GetComponent(typeof(applescript))).timea = i*18;
								}
				i++;
						}
						break;
			
			case 4:
				// A single poolD object is placed 6 units above pos; timea is not set.
				coin = poolD.fruitpool.Find(poolD.IsCoinFree);
				if (coin) {
					coin.SetActive (true);
					coin.transform.position =pos.position + Vector3.up * 6;
					coin.transform.rotation = transform.rotation;
					float targetY = coin.transform.eulerAngles.y + rot;
					Vector3 angles = coin.transform.eulerAngles ;
					float appliedY;
					angles.y = appliedY = targetY;
					Vector3 appliedAngles;
					coin.transform.eulerAngles = appliedAngles = angles ;
				}
				break;

				}

		// Cleared after spawning; the posrand switch assigns both again on the next run.
		pos = null;
		pos1 = null;
		}
}
