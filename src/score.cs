using UnityEngine;

/// <summary>
/// score's scene references and state, the digit offsets that OnGUI draws from, and the gems.
/// </summary>
public partial class score : MonoBehaviour
{
	public GameObject pauseB;
	public GameObject playB;
	public GameObject play;
	public GameObject retry;
	public GameObject home;
	public GameObject upgrade;
	public GameObject facefriend;
	public GameObject settings;
	public GameObject gemsscore;
	public GameObject credits;
	public GameObject blackScreen;
	public GameObject homeScreen;
	public GameObject buysallu;
	public GameObject buyrajni;
	public GameObject buymonkey;
	public GameObject thumb;
	public GameObject tutorial;
	public GameObject tutorial1;
	public GameObject tutorial2;
	public GameObject tutorial3;
	public GameObject tutorial4;
	public GameObject introSardar;
	public GameObject introSallu;
	public GameObject introBoss;
	public GameObject introMonkey;
	public GameObject platformM;
	public GameObject hide;
	public GameObject sardarshadow;
	public GameObject cam;
	public GameObject scoot;
	public GameObject first;
	public GameObject firstT;
	public Animation blakfade;

	public pool_Street poolA;
	public pool_Street poolS;
	public pool_Hill poolH;
	public pool_Hill poolHD;
	public pool_Vehicles poolV;
	public pool_Vehiclesauto poolVA;
	public pool_Mango poolM;
	public pool_Orange poolO;
	public pool_Apple poolAp;
	public pool_F poolF;
	public pool_Magnet poolMag;
	public fruitcollection scorer;
	public distancecount scorerD;
	public scooterScr scootScr;
	public SoundController sC;
	public uiControl uiControl;
	public iabtest iabtest;

	public Texture2D digits;
	public Texture2D digits_01;
	public Texture2D poster;
	public Texture2D buyitems;
	public Texture2D buy;
	public Texture2D iconVector;
	public Texture2D upgradeitems;
	public GUISkin gSkin;
	public GUISkin skin;
	public GUIStyle buttonStyle = new GUIStyle();
	public float originalWidth = 720;
	public float originalHeight = 1280;
	public Vector3 scale;
	public Rect windowRect;
	public Rect createdWindow;
	public float scrollVector;
	public float scrollMin;
	public float scrollMax;
	public float deltaY;

	public bool gameStart;
	public bool playingGame;
	public bool PlayOn;
	public bool black;
	public bool homemenu;
	public bool buymenu;
	public bool doyoumenu;
	public bool pomenu;
	public bool pobutt;
	public bool begin;
	public bool facebutt;
	public bool gemscoreplayed;
	public bool afterwindows;
	public bool retryB;
	public bool homeB;
	public bool scortoupgrade;
	public bool multiboo;
	public bool blackscreenplayed;
	public bool homeplayed;
	public bool homescreenplayed;
	public bool settingsplayed;
	public bool upgradeplayed;
	public bool faceplayed;
	public bool retryplayed;
	public bool buys;
	public bool buyr;
	public bool buym;
	public bool salluselect;
	public bool bossselect;
	public bool monkeyselect;
	public int multi;
	public int GemsscoreTemp;
	public float scoreFinal;
	public float finalto;
	public float time;
	public float hometime;
	public float buymenutime;
	public float dis;
	public float dish;
	public float down;
	public float menudis;
	public float menudish;
	public float menuDown;
	public float xpos;
	public float xposD;
	public float xposF;
	public float xposM;
	public float xposDG;
	public float numberOnes;
	public float numberTens;
	public float numberhundreds;
	public float numberthousands;
	public float numbertenths;
	public float numberlakhs;
	public float numberOnesD;
	public float numberTensD;
	public float numberhundredsD;
	public float numberthousandsD;
	public float numbertenthsD;
	public float numberlakhsD;
	public float numberOnesF;
	public float numberTensF;
	public float numberhundredsF;
	public float numberthousandsF;
	public float numbertenthsF;
	public float numberlakhsF;
	public float numbercroresF;
	public float numbertencroresF;
	public float numberOnesM;
	public float numberTensM;
	public float numberhundredsM;
	public float numberthousandsM;
	public float numberOnesDG;
	public float numberTensDG;
	public float numberhundredsDG;
	public float numberthousandsDG;
	public float numbertenthsDG;
	public float numberlakhsDG;

	static readonly string[] upgradekeys = { "magcount", "supcount", "mulcount", "rocketcount" };

	/// <summary>
	/// Loads the stored gems, so the poster adds a run's coins to the stored total.
	/// </summary>
	public virtual void Start()
	{
		GemsscoreTemp = PlayerPrefs.GetInt("Gemsscore");
	}

	/// <summary>
	/// Sets every counter's digit offsets from its value, each frame, for OnGUI to draw.
	/// </summary>
	public virtual void Update()
	{
		numberOnes = digit(scorer.scoren, 1);
		numberTens = digit(scorer.scoren, 10);
		numberhundreds = digit(scorer.scoren, 100);
		numberthousands = digit(scorer.scoren, 1000);
		numbertenths = digit(scorer.scoren, 10000);
		numberlakhs = digit(scorer.scoren, 100000);
		numberOnesD = digit(scorerD.dist, 1);
		numberTensD = digit(scorerD.dist, 10);
		numberhundredsD = digit(scorerD.dist, 100);
		numberthousandsD = digit(scorerD.dist, 1000);
		numbertenthsD = digit(scorerD.dist, 10000);
		numberlakhsD = digit(scorerD.dist, 100000);
		numberOnesF = digit(scoreFinal, 1);
		numberTensF = digit(scoreFinal, 10);
		numberhundredsF = digit(scoreFinal, 100);
		numberthousandsF = digit(scoreFinal, 1000);
		numbertenthsF = digit(scoreFinal, 10000);
		numberlakhsF = digit(scoreFinal, 100000);
		numbercroresF = digit(scoreFinal, 1000000);
		numbertencroresF = digit(scoreFinal, 10000000);
		numberOnesM = digit(scorer.multiplier, 1);
		numberTensM = digit(scorer.multiplier, 10);
		numberhundredsM = digit(scorer.multiplier, 100);
		numberthousandsM = digit(scorer.multiplier, 1000);
		updatexDG(GemsscoreTemp);
	}

	/// <summary>
	/// The U offset of one digit of value on the digit strip: each digit is one tenth of the strip,
	/// so 7 is at 0.7.
	/// </summary>
	public static float digit(float value, int place)
	{
		return (int) value / place % 10 / 10f;
	}

	public virtual void updatexDG(int gems)
	{
		numberOnesDG = digit(gems, 1);
		numberTensDG = digit(gems, 10);
		numberhundredsDG = digit(gems, 100);
		numberthousandsDG = digit(gems, 1000);
		numbertenthsDG = digit(gems, 10000);
		numberlakhsDG = digit(gems, 100000);
	}

	/// <summary>
	/// Stores the gems where the buy menu rereads them.
	/// </summary>
	public virtual void saveScore()
	{
		PlayerPrefs.SetInt("Gemsscore", GemsscoreTemp);
	}

	public virtual void creditsoff()
	{
		credits.SetActive(false);
	}

	public virtual void fade()
	{
		blakfade.Play("fade");
	}

	/// <summary>
	/// The upgrade window: magnet, cape, multiplier and rocket, each with its level (for the rocket,
	/// the rockets held) and a buy button, all moved by scrollVector within scrollMin..scrollMax.
	/// </summary>
	public virtual void CreateGroupWindow(int windowID)
	{
		scrollVector = Mathf.Clamp(scrollVector + deltaY, scrollMin, scrollMax);
		GUI.DrawTexture(new Rect(10, 10 + scrollVector, 480, 360), upgradeitems);
		for (int i = 0; i < upgradekeys.Length; i++) {
			float y = 30 + i * 90 + scrollVector;
			GUI.DrawTextureWithTexCoords(new Rect(330, y, 10, 45), digits, new Rect(digit(PlayerPrefs.GetInt(upgradekeys[i]), 1), 0.0f, 0.1f, 1.0f));
			if (GUI.Button(new Rect(380, y, 90, 70), string.Empty, buttonStyle)) buyupgrade(upgradekeys[i]);
		}
	}

	/// <summary>
	/// Each level costs 25 gems more than the one before; the buy is refused at level 4 or when
	/// the gems are short. The new level and the gems are stored at once.
	/// </summary>
	public virtual void buyupgrade(string key)
	{
		int count = PlayerPrefs.GetInt(key);
		int price = (count + 1) * 25;
		if (count >= 4 || GemsscoreTemp < price) return;
		sC.click();
		PlayerPrefs.SetInt(key, count + 1);
		GemsscoreTemp -= price;
		saveScore();
	}
}
