// The host's part of Unity for this game: the scene that Unity would load, built in code with
// the objects, names and references that the scripts expect. Tests use the same scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Scene {
	/// <summary>
	/// There are eight pieces, with the first three repeated at the end; PoolTests expects the
	/// street pool to pick each index from 0 to 7.
	/// </summary>
	public static readonly string[] roadPieces = { "Street_Road", "Street_CurveL", "Street_CurveR", "HighWay_UpDown", "Tunnel", "Street_Road", "Street_CurveL", "Street_CurveR" };

	public score score;
	public pool_Magnet magnet;
	public pool_Street street;
	public pool_Jack potholes;
	public ragdoll ragdoll;
	public sardarscript sardar;
	public collision collider;
	public List<fruit_apple_instantiate> pieces = new List<fruit_apple_instantiate>();

	/// <summary>A new scene on an emptied engine, loaded: Awake and OnEnable have run.</summary>
	public static Scene Build() {
		Engine.Reset();
		// A 720 by 1280 screen matches score's layout, so Tap's scale factors are exactly 1.
		Screen.width = 720;
		Screen.height = 1280;
		var s = new Scene();
		GameObject cam = Make("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<CarCamera>();

		GameObject sound = Make("SoundController");
		SoundController sC = sound.AddComponent<SoundController>();
		sC.clicksound = Make("Click", sound).AddComponent<AudioSource>();
		sC.playsound = Make("PlaySound", sound).AddComponent<AudioSource>();
		sC.dieaudio = Make("DieSound", sound).AddComponent<AudioSource>();
		sC.bm = Make("RunMusic", sound).AddComponent<AudioSource>();
		sC.bmM = Make("MenuMusic", sound).AddComponent<AudioSource>();
		// The menu music is started here, so the home screen reports it as playing.
		sC.bmM.Play();

		GameObject scooter = Make("Scooter");
		scooterScr scoo = scooter.AddComponent<scooterScr>();
		// maxSpeed starts at 160; Program prints it again during the rocket.
		scoo.maxSpeed = 160;
		fruitcollection scorer = scooter.AddComponent<fruitcollection>();
		distancecount scorerD = scooter.AddComponent<distancecount>();
		s.collider = Make("ScooterFrontCollider", scooter).AddComponent<collision>();
		GameObject group = Make("group", scooter);
		group.AddComponent<Animation>();
		GameObject sardarpos = Make("SardarPos", scooter);
		// This point sits one unit above the scooter, and RiderTests expects the rider's position
		// to follow it.
		sardarpos.transform.localPosition = new Vector3(0, 1, 0);
		// The rider is a root object, not a child of the scooter; other code reaches it through
		// scoo.sardar, and it reaches its seat through sardarpos.
		GameObject rider = Make("Sardar");
		rider.AddComponent<Animator>();
		s.sardar = rider.AddComponent<sardarscript>();
		s.sardar.sardarpos = sardarpos;
		// The cape starts hidden; uiControl.checkRocket finds it through scoo.sardar's
		// sardarscript and shows it.
		s.sardar.kape = Make("Kape", rider, false);
		scoo.sardar = rider;

		// uiControl.checkRocket looks this object up by the name RoadSpawner, so renaming it
		// breaks the rocket.
		GameObject spawner = Make("RoadSpawner");
		pool_Magnet mag = s.magnet = spawner.AddComponent<pool_Magnet>();
		s.street = spawner.AddComponent<pool_Street>();
		s.potholes = spawner.AddComponent<pool_Jack>();
		mag.capemat = new Material();
		mag.magmat = new Material();
		mag.mulicon = Make("MulIcon").AddComponent<GUITexture>();
		// ScooterO and scootpart start shown and the two rocket parts start hidden; checkRocket
		// swaps all four.
		mag.ScooterO = Make("ScooterO", group);
		mag.scootpart = Make("scootpart", group);
		mag.RocketO = Make("RocketO", group, false);
		mag.rocketpart = Make("rocketpart", group, false);
		mag.mag = Make("MagnetField", scooter, false);
		mag.scoo = scoo;
		mag.group = group;
		mag.sC = sC;
		mag.coinPoolM = Items("Magnet", 2);
		mag.coinPoolS = Items("Shield", 2);
		mag.coinPoolX = Items("Multiplier", 2);
		mag.coinPoolSa = Items("Saver", 2);
		// Nine potholes are tagged pothole, and each gets a potholescript aimed at the scooter.
		s.potholes.fruitpool = Items("PotHole", 9, o => {
			o.tag = "pothole";
			o.AddComponent<potholescript>().target = scooter;
		});

		pool_Apple apples = Make("ApplePool").AddComponent<pool_Apple>();
		pool_Orange oranges = Make("OrangePool").AddComponent<pool_Orange>();
		pool_Mango mangoes = Make("MangoPool").AddComponent<pool_Mango>();
		apples.fruitpool = Items("Apple", 33, o => o.AddComponent<applescript>());
		oranges.fruitpool = Items("Orange", 33, o => o.AddComponent<applescript>());
		mangoes.fruitpool = Items("Mango", 33, o => o.AddComponent<applescript>());

		for (int i = 0; i < roadPieces.Length; i++) {
			GameObject piece = Make(roadPieces[i], null, false);
			// The pieces start inactive and sit 100 apart along z, from 60 to 760.
			piece.transform.position = new Vector3(0, 0, 100 * i + 60);
			// The three fruit places sit at local x -4, 0 and 4.
			for (int f = 1; f <= 3; f++) Make("FruitPlace" + f, piece).transform.localPosition = new Vector3(4 * f - 8, 0, 0);
			// p % 3 puts the pothole places at x 0, 4, -4, 0 and 4, while z runs -40, -20, 0, 20
			// and 40.
			for (int p = 1; p <= 5; p++) Make("PotHolePlace" + p, piece).transform.localPosition = new Vector3(4 * (p % 3) - 4, 0, 20 * p - 60);
			fruit_apple_instantiate fai = piece.AddComponent<fruit_apple_instantiate>();
			fai.poolA = apples;
			fai.poolB = oranges;
			fai.poolC = mangoes;
			fai.poolD = s.potholes;
			s.pieces.Add(fai);
			// Pieces join coinPoola in roadPieces order, so an index into the pool names the same
			// piece as in roadPieces.
			s.street.coinPoola.Add(piece);
		}

		s.ragdoll = Make("Ragdoll").AddComponent<ragdoll>();
		s.ragdoll.handle = Make("Handle", null, false);
		s.ragdoll.deadReplacement = Make("DeadSardar", null, false);
		s.ragdoll.deadReplacement.AddComponent<Animator>();
		s.ragdoll.target = scooter;
		s.ragdoll.sC = sC;
		// The clips are die1 to die7; RiderTests expects the clip played to be diesounds[dieran -
		// 1].
		s.ragdoll.diesounds = Enumerable.Range(1, 7).Select(n => new AudioClip { name = "die" + n }).ToArray();

		score sc = s.score = Make("Score").AddComponent<score>();
		sc.cam = cam;
		sc.sC = sC;
		sc.scoot = scooter;
		sc.scootScr = scoo;
		sc.scorer = scorer;
		sc.scorerD = scorerD;
		// One pool_Street serves both fields.
		sc.poolA = sc.poolS = s.street;
		sc.poolMag = mag;
		sc.poolAp = apples;
		sc.poolO = oranges;
		sc.poolM = mangoes;
		(sc.poolH = Make("HillSpawner").AddComponent<pool_Hill>()).coinPoolb = Items("Hill", 3);
		(sc.poolHD = Make("HillSpawnerD").AddComponent<pool_Hill>()).coinPoolb = Items("HillD", 3);
		(sc.poolF = Make("SpawnerF").AddComponent<pool_F>()).coinPoolf = Items("F", 3);
		(sc.poolV = Make("VehicleSpawner").AddComponent<pool_Vehicles>()).coinPoolVehicles = Items("Truck", 3);
		(sc.poolVA = Make("AutoSpawner").AddComponent<pool_Vehiclesauto>()).coinPoolVehicles = Items("Auto", 3);
		sc.uiControl = Make("UI").AddComponent<uiControl>();
		// This is the billing stub, which records the purchase asked for and never pays.
		sc.iabtest = Make("Billing").AddComponent<iabtest>();
		sc.first = Make("First", null, false);
		sc.first.AddComponent<streetAppleInstantiateFirst>();
		sc.firstT = Make("FirstT", null, false);
		sc.firstT.AddComponent<AppleInstantiateFirst>();
		sc.blakfade = Make("BlakFade", null, false).AddComponent<Animation>();

		// The home screen: play, upgrade, social, settings and the gem counter show.
		sc.play = Menu("Play", true);
		sc.upgrade = Menu("Upgrade", true);
		sc.facefriend = Menu("FaceFriend", true);
		sc.settings = Menu("Settings", true);
		sc.gemsscore = Menu("GemsScore", true);
		sc.homeScreen = Menu("HomeScreen", true);
		sc.pauseB = Menu("Pause", false);
		sc.playB = Menu("PlayB", false);
		sc.retry = Menu("Retry", false);
		sc.home = Menu("Home", false);
		sc.credits = Menu("Credits", false);
		sc.blackScreen = Menu("BlackScreen", false);
		sc.buysallu = Menu("BuySallu", false);
		sc.buyrajni = Menu("BuyRajni", false);
		sc.buymonkey = Menu("BuyMonkey", false);
		sc.thumb = Make("Thumb", null, false);
		sc.tutorial = Make("Tutorial", null, false);
		sc.tutorial1 = Make("Tutorial1", null, false);
		sc.tutorial2 = Make("Tutorial2", null, false);
		sc.tutorial3 = Make("Tutorial3", null, false);
		sc.tutorial4 = Make("Tutorial4", null, false);
		GameObject platform = sc.platformM = Make("Platform");
		sc.introSardar = Make("IntroSardar", platform);
		sc.introSallu = Make("IntroSallu", platform);
		sc.introBoss = Make("IntroBoss", platform);
		sc.introMonkey = Make("IntroMonkey", platform);
		sc.hide = Make("Hide");
		sc.sardarshadow = Make("SardarShadow");

		// Shown matches textures by reference, so callers must pass these same objects, such as
		// sc.digits.
		sc.digits = new Texture2D { name = "digits" };
		sc.digits_01 = new Texture2D { name = "digits_01" };
		sc.poster = new Texture2D { name = "poster" };
		sc.buyitems = new Texture2D { name = "buyitems" };
		sc.buy = new Texture2D { name = "buy" };
		sc.iconVector = new Texture2D { name = "iconVector" };
		sc.upgradeitems = new Texture2D { name = "upgradeitems" };
		sc.gSkin = new GUISkin();
		sc.skin = new GUISkin();
		sc.windowRect = new Rect(110, 150, 500, 400);
		sc.scrollMin = -100;
		sc.homemenu = true;
		sc.gemscoreplayed = true;
		sc.menudish = 1;
		// Program's Gems reads the gem counter at this height.
		sc.down = 166;
		// This comes last, so the scripts' Awake and OnEnable run on a scene whose references are
		// all set.
		Engine.Load();
		return s;
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true) {
		var o = new GameObject(name);
		// A null parent leaves the object at the root.
		if (parent) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject Menu(string name, bool active) {
		GameObject o = Make(name, null, active);
		// Each menu gets an Animation, because Program checks clips such as homeReverse and
		// gemScoreReverse on them.
		o.AddComponent<Animation>();
		return o;
	}

	/// <summary>A pool's objects, inactive until something takes them.</summary>
	static List<GameObject> Items(string name, int count, Action<GameObject> fit = null) {
		var items = new List<GameObject>();
		for (int i = 0; i < count; i++) {
			GameObject o = Make(name, null, false);
			// fit runs on the still inactive object before it joins the list.
			if (fit != null) fit(o);
			items.Add(o);
		}
		return items;
	}

	/// <summary>
	/// The number that a row of digits shows in this frame's draws: the digits of the strip drawn at
	/// height y from x0 to x1, read left to right from their U offsets.
	/// </summary>
	public static string Shown(Texture strip, float y, float x0 = 0, float x1 = 720) {
		// Only draws at exactly height y count, and the x range is half-open. Draws at one x
		// collapse to the last one, so a digit redrawn in the frame reads as its final value. Each
		// U offset times ten, rounded, gives the digit: a draw at x 40 with u 0.2 and one at x 20
		// with u 0.7 read as 72. If nothing matches, no digits are returned.
		return string.Concat(GUI.draws.Where(d => d.texture == strip && d.rect.y == y && d.rect.x >= x0 && d.rect.x < x1)
			.GroupBy(d => d.rect.x).OrderBy(g => g.Key).Select(g => (int) Math.Round(g.Last().texCoords.x * 10)));
	}

	/// <summary>A tap at a point of score's 720 x 1280 layout, taken by the next frame's GUI.</summary>
	public static void Tap(float x, float y) {
		// The point scales from layout to screen pixels; the GUI stub gives it to the first button
		// under it in the frame that follows.
		GUI.click = new Vector3(x * Screen.width / 720f, y * Screen.height / 1280f, 0);
		Engine.Frame();
	}
}
