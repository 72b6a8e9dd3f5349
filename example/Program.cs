// The start: does Unity's part for the game. It builds the scene, runs the frames and plays as a
// player would: a run, the crash, the score poster, then each menu and a second run. Every step
// prints what the screen shows, read back from the GUI draws. The ride's own counting is not in
// the game's scripts: the arguments give the distance, coins and multiplier that the run reaches.
using System;
using UnityEngine;

// Every value printed here is read back through Scene.Shown by texture, draw height and x range,
// so each label depends on where score draws its digits in the 720 by 1280 layout. The steps run
// in order on one scene, so later menus see the gems, prefs and rocket count that earlier steps
// leave. Missing arguments default to 1200, 50 and 3, and an argument that is not a whole number
// makes int.Parse throw.
int distance = args.Length > 0 ? int.Parse(args[0]) : 1200;
int coins = args.Length > 1 ? int.Parse(args[1]) : 50;
int multiplier = args.Length > 2 ? int.Parse(args[2]) : 3;

Scene scene = Scene.Build();
score sc = scene.score;
Engine.Frame();
Console.WriteLine("home screen: score " + Scene.Shown(sc.digits_01, 990, -1000) + ", gems " + Gems() + ", menu music " + sc.sC.bmM.isPlaying);

sc.StartCoroutine(sc.playGame());
Engine.Frames(6);
Console.WriteLine("tap on play: character " + PlayerPrefs.GetString("char ") + ", scooter go " + sc.scootScr.go
	+ ", first spawner go " + sc.first.GetComponent<streetAppleInstantiateFirst>().go + ", run music " + sc.sC.bm.isPlaying + ", banner " + AdMobPlugin.bannerShown);

sc.scorerD.dist = distance;
sc.scorer.scoren = coins;
sc.scorer.multiplier = multiplier;
// Coins, multiplier and distance share height 80 and are told apart by x: below 100, from 100 to
// 200, and from 500 on.
Engine.Frames(0.1f);
Console.WriteLine("playing: coins " + Scene.Shown(sc.digits, 80, 0, 100) + ", multiplier " + Scene.Shown(sc.digits, 80, 100, 200) + ", distance " + Scene.Shown(sc.digits, 80, 500));

// A pooled truck, not a pothole, so the crash takes the branch that RiderTests expects to pick a
// death from one to five.
scene.collider.hittruck = sc.poolV.coinPoolVehicles[0];
scene.ragdoll.StartCoroutine(scene.ragdoll.Die());
Engine.Frames(0.1f);
Console.WriteLine("crash into a truck: death animation " + scene.ragdoll.dieran + ", sound " + sc.sC.dieaudio.clip.name + ", ragdoll shown " + scene.ragdoll.deadReplacement.activeSelf);

sc.StartCoroutine(sc.scoreboard());
// The loop stops after at most 500 frames, so a flag that never sets cannot hang the run.
for (int f = 0; f < 500 && !sc.afterwindows; f++) Engine.Frame();
Engine.Frames(1);
Console.WriteLine("score poster: coins " + Scene.Shown(sc.digits, 480) + ", distance " + Scene.Shown(sc.digits, 250) + ", multiplier " + Scene.Shown(sc.digits, 670)
	+ ", final " + Scene.Shown(sc.digits, 890) + ", gems " + Gems() + ", banner " + AdMobPlugin.bannerShown);
Console.WriteLine("stored: HighScore " + PlayerPrefs.GetInt("HighScore") + ", Gemsscore " + PlayerPrefs.GetInt("Gemsscore"));

sc.StartCoroutine(sc.upgradePower());
Engine.Frames(1);
Scene.Tap(535, 430);
Scene.Tap(535, 970);
Engine.Frame();
Console.WriteLine("upgrade menu, buy magnet and a rocket: magnet level " + PlayerPrefs.GetInt("magcount") + ", rockets " + PlayerPrefs.GetInt("rocketcount") + ", gems " + Gems());

sc.buymenu = true;
sc.time = 0;
Engine.Frames(1);
for (int k = 0; k < 4; k++) {
	// Stopping the click first lets isPlaying show whether this tap clicked; the four taps fall at
	// y 285, 505, 725 and 945.
	sc.sC.clicksound.Stop();
	Scene.Tap(495, 285 + 220 * k);
	Console.WriteLine("buy menu, button " + (k + 1) + ": click " + sc.sC.clicksound.isPlaying + ", asked purchase " + sc.iabtest.asked + ", paid " + sc.iabtest.paid);
}
// The billing stub never pays, so the gems should print unchanged.
Engine.Frames(1.1f);
Console.WriteLine("buy menu: gems " + Gems() + ", stored " + PlayerPrefs.GetInt("Gemsscore"));

sc.buymenu = false;
sc.buys = true;
sc.buysallu.SetActive(true);
sc.StartCoroutine(sc.Buy());
Engine.Frame();
Console.WriteLine("back from the sallu buy screen: reversed " + sc.buysallu.animation.IsPlaying("homeReverse") + ", black " + sc.black + ", homemenu " + sc.homemenu);

sc.StartCoroutine(sc.facefriendPower());
Engine.Frames(1);
Console.WriteLine("social menu: pomenu " + sc.pomenu + ", gem score reversed " + sc.gemsscore.animation.IsPlaying("gemScoreReverse"));

sc.FuRetry();
Engine.Frames(6);
Console.WriteLine("retry: banner " + AdMobPlugin.bannerShown + ", scooter " + sc.scoot.activeSelf + ", rider " + sc.scootScr.sardar.activeSelf + ", on the rocket " + sc.poolMag.RocketO.activeSelf + ", rockets left " + PlayerPrefs.GetInt("rocketcount"));
// rockettime counts up from the rocket's start, so this runs to about 10.2 s; with 6 s already
// gone it adds 4.2 s.
Engine.Frames(10.2f - sc.poolMag.rockettime);
Console.WriteLine("rocket at 10 s: max speed " + sc.scootScr.maxSpeed + ", on the rocket " + sc.poolMag.RocketO.activeSelf);
// Three more seconds go past 13, the plrprefsuptime that checkRocket sets.
Engine.Frames(3);
Console.WriteLine("rocket at 13 s: scooter back " + sc.poolMag.ScooterO.activeSelf + ", on the rocket " + sc.poolMag.RocketO.activeSelf + ", cape " + sc.poolMag.supPower);

// The gem counter is the digits row at height down, which Build sets to 166, from x 600 rightward.
string Gems() { return Scene.Shown(sc.digits, sc.down, 600); }
