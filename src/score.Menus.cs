/*
 * Switches the score component between gameplay and its menu screens using coroutines that share
 * its many flags and animation handles. playGame resets run state and rewinds menu animations,
 * then switches the objects of each referenced pool on and off in timed steps before starting the
 * first spawner and the scooter. FuRetry restarts that sequence. upgradePower and facefriendPower
 * bring in the black overlay and home button and close other open panels. Flags such as
 * homeplayed, blackscreenplayed, faceplayed and settingsplayed record which animations have run
 * forward, so the matching reverse animation plays only when its flag is true and the flag is then
 * cleared. Every method here except FuRetry is a coroutine and must run through StartCoroutine for
 * its waits to take effect.
 */
using UnityEngine;
using System.Collections;

public partial class score : MonoBehaviour 
{
	public virtual IEnumerator playGame()
	{
		gameStart = true;
		playingGame = true;
		// The fade overlay switched on here stays on through the whole pool cycle and is turned
		// off only at the last line, after the closing two-second wait.
		blakfade.active = true;
		blakfade.enabled=true;
	
		AdMobPlugin.HideBannerView();
		yield return null;
		
		// The characters are checked in a fixed order, and the first one whose PlayerPrefs flag is
		// 1 and whose select flag is true is stored. For example, if sallu is owned but not
		// selected and boss is owned and selected, "boss" is saved. If none qualifies, sardar is
		// the fallback. Any code reading the choice must use the same key string, including its
		// trailing space.
		if(PlayerPrefs.GetInt("sallu")  == 1  && salluselect == true)
			PlayerPrefs.SetString("char ","sallu");
		else if(PlayerPrefs.GetInt("boss")  == 1  && bossselect == true)
			PlayerPrefs.SetString("char ","boss");
		else if(PlayerPrefs.GetInt("monkey")  == 1 && monkeyselect == true)
			PlayerPrefs.SetString("char ","monkey");
		else
			PlayerPrefs.SetString("char ","sardar");
		
		
		
		yield return null;
		
		sC.playB();
		StartCoroutine(sC.bmStart());
		sC.bmMstop();
		
		
		
		
	
		// Run state returns to its starting values: score and distance become 0, the multiplier
		// becomes 1, and the multiplier power-up flag and timer are cleared before poolMag's
		// routines are called.
		gemscoreplayed = true;
		scorer.scoren = 0;
		retryB=false;
		scorerD.dist = 0;
		multi = 1;
		multiboo = false;
		scorer.multiplier = 1;
		poolMag.mulPower = false;
		poolMag.multtime = 0;
		StartCoroutine(poolMag.turnoffR());
		poolMag.turnoffM();
		StartCoroutine(poolMag.turnoffS());
		poolMag.turnoff();
		scorer.mul = false;
		scorerD.GameOver = false;

		yield return null;
		
		yield return new WaitForSeconds(0.2f);
		pauseB.gameObject.active = true;
		playB.gameObject.active = false;
		
		creditsoff();
		
		homescreenplayed = false ;
		upgradeplayed = false ;
		faceplayed = false ;
	
		settings.animation.Play("settings");
		settingsplayed = false;
		
	
		PlayOn = true;
		uiControl.checkRocket();
		introSardar.SetActive(false);
		introSallu.SetActive(false);
		introBoss.SetActive(false);
		introMonkey.SetActive(false);
		platformM.SetActive(false);
		
		hide.SetActive(false);
		
		sardarshadow.SetActive(false);
		
		introSardar.transform.parent = null;
		introSallu.transform.parent = null;
		introMonkey.transform.parent = null;
		introBoss.transform.parent = null;
		introSardar.transform.localPosition = new Vector3(0,0,0);
		introSallu.transform.localPosition = new Vector3(0,0,0);
		introMonkey.transform.localPosition = new Vector3(0,0,0);
		introBoss.transform.localPosition = new Vector3(0,0,0);
		
		
		cam.camera.fieldOfView = 70; 
		
		// Retry's reverse animation is played only if retry had been shown. The play, upgrade and
		// home screen reverses run unconditionally.
		play.animation.Play("homeReverse");
		if(retryplayed == true)
		retry.animation.Play("homeReverse");
		upgrade.animation.Play("UpgradepowerReverse");
		facefriend.animation.Play("facefriendright");
		homeScreen.animation.Play("BlackScreenReverse");
		begin = false;
		gemsscore.animation.Play("gemScoreReverse");
		
		time = 0;
		hometime = 0;
		menudis = -1 ;
		menudish = 1;
		menuDown = -1;
		// The same tutorial check appears again before fade(). The two checks must stay in step so
		// that go is set on the spawner that was activated here.
		if(PlayerPrefs.GetInt("tutorial") == 1)
			firstT.SetActive(true);
		else
			first.SetActive(true);
		homeB= false;
		uiControl.saveWin = false;
	
		if(blackscreenplayed == true)
		{
		blackScreen.animation.Play("BlackScreenReverse");
		blackscreenplayed = false;
		}
		if(homeplayed == true)
		{
		home.animation.Play("retryReverse");
		
		homeplayed = false;
		}
		
		gemsscore.animation.Play("gemScoreReverse");
		
	
			
		// After this wait, each pool's objects are switched on and then off in turn, spread over
		// short waits, with count fields reset to 0 along the way. The waits from here add up to
		// 2.9 s. Together with the earlier 0.2 s, fade() runs about 3.1 s after the coroutine
		// starts, plus a few frames.
		yield return new WaitForSeconds(1);
		
		foreach(GameObject coin in poolA.coinPoola)
		{
			coin.SetActive(true);
		}
		poolA.count=0;	
		
		yield return new WaitForSeconds(0.2f);
		
		foreach(GameObject coin in poolA.coinPoola)
		{
		coin.SetActive(false);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		foreach(GameObject coin in poolH.coinPoolb)
		{
			coin.SetActive(true);
		}
		
		// These hill objects are switched on and off within the same frame, because no yield
		// separates the two loops.
		foreach(GameObject coin in poolH.coinPoolb)
		{
		coin.SetActive(false);
		}
		poolH.counthill=0;
		
		yield return new WaitForSeconds(0.1f);
		
		
		
		foreach(GameObject coin in poolS.coinPoola)
		{
			coin.SetActive(true);
		}
		
		
		
		foreach(GameObject coin in poolS.coinPoola)
		{
		coin.SetActive(false);
		}
		poolS.count=0;
		
		yield return new WaitForSeconds(0.1f);
		
		
		
		foreach(GameObject coin in poolV.coinPoolVehicles)
		{
			coin.SetActive(true);
		}
		
		foreach(GameObject coin in poolVA.coinPoolVehicles)
		{
			coin.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.2f);
		
		
		
		foreach(GameObject coin in poolV.coinPoolVehicles)
		{
		coin.SetActive(false);
		}
		foreach(GameObject coin in poolVA.coinPoolVehicles)
		{
		coin.SetActive(false);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		
		
		poolHD.counthill=0;
		foreach(GameObject coin in poolHD.coinPoolb)
		{
			coin.SetActive(true);
		}
	
		
		
		yield return new WaitForSeconds(0.2f);
		
		
		
		foreach(GameObject coin in poolHD.coinPoolb)
		{
		coin.SetActive(false);
		}
		
		yield return null;
		
		
		// The fruit pools and poolMag.coinPoolS stay active across the following waits and are
		// switched off only at the end of the cycle. coinPoolS is switched on here and again
		// later.
		foreach(GameObject coin in poolM.fruitpool)
		{
			coin.SetActive(true);
		}
		
		foreach(GameObject coin in poolO.fruitpool)
		{
			coin.SetActive(true);
		}
		
		foreach(GameObject coin in poolAp.fruitpool)
		{
			coin.SetActive(true);
		}
		
		
		foreach(GameObject coin in poolMag.coinPoolS)
		{
			coin.SetActive(true);
		}
	
		yield return new WaitForSeconds(0.1f);
		
		foreach(GameObject coin in poolF.coinPoolf)
		{
			coin.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.2f);
		
		
		foreach(GameObject coin in poolF.coinPoolf)
		{
		coin.SetActive(false);
		}
		poolF.count = 0;
		
		
		yield return new WaitForSeconds(0.1f);
		
		
		foreach(GameObject coin in poolMag.coinPoolM)
		{
			coin.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		
		foreach(GameObject coin in poolMag.coinPoolM)
		{
		coin.SetActive(false);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		
		foreach(GameObject coin in poolMag.coinPoolX)
		{
			coin.SetActive(true);
		}
		
		
		yield return new WaitForSeconds(0.1f);
		
		
		foreach(GameObject coin in poolMag.coinPoolX)
		{
		coin.SetActive(false);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		
		foreach(GameObject coin in poolMag.coinPoolS)
		{
			coin.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		
		foreach(GameObject coin in poolMag.coinPoolS)
		{
			coin.SetActive(false);
		}
		
		
		foreach(GameObject coin in poolM.fruitpool)
		{
		coin.SetActive(false);
		}
		
		foreach(GameObject coin in poolO.fruitpool)
		{
		coin.SetActive(false);
		}
		
		foreach(GameObject coin in poolAp.fruitpool)
		{
		coin.SetActive(false);
		}
		
		foreach(GameObject coin in poolMag.coinPoolS)
		{
		coin.SetActive(false);
		}
		
		yield return null;
		
		// The spawner and the scooter start only after every pool has been cycled.
		fade();
		
		if(PlayerPrefs.GetInt("tutorial") == 1)
		((AppleInstantiateFirst)firstT.GetComponent(typeof(AppleInstantiateFirst))).go = true;
		else	
		((streetAppleInstantiateFirst)first.GetComponent(typeof(streetAppleInstantiateFirst))).go = true;
		scoot.SetActive(true);
		scootScr.sardar.SetActive(true);
		scootScr.go = true;
		
		homemenu = false;
		dish = -720;
		scoreFinal = 0;
		// The menu objects are deactivated here, after their reverse animations have had about
		// three seconds to play.
		homeScreen.gameObject.active = false;
		blackScreen.gameObject.active = false;
		pomenu = false;
		
		play.gameObject.active = false;
		upgrade.gameObject.active = false;
		facefriend.gameObject.active = false;
		black = false;
		home.gameObject.active = false;
		buymenu = false;
		gemsscore.gameObject.active = false;
		settings.gameObject.active = false;
		
		sC.reset();
		
		yield return new WaitForSeconds(2);
		
		blakfade.active = false;
	}
	
	/// <summary>
	/// This is not a coroutine itself; it hides the banner and hands off to playGame, which hides
	/// the banner again.
	/// </summary>
	public virtual void FuRetry()
	{
		AdMobPlugin.HideBannerView();
		StartCoroutine(playGame());
		
	}
	
	/// <summary>
	/// Opens the upgrade view: any open face-friend, buy and settings panels are reversed and their
	/// flags cleared. The home screen slides left with its menu timers reset, and pomenu and pobutt
	/// are set true.
	/// </summary>
	public virtual IEnumerator upgradePower()
	{
		creditsoff();
		buymenu = false;
		black = true;
		scorerD.GameOver = false;
		gemsscore.gameObject.active = true;
		homemenu = false;
		time = 0;
		if(faceplayed == true)
			facefriend.animation.Play("facefriendReverse");
		faceplayed = false;
		if(buys == true)
		buysallu.animation.Play("homeReverse");	
		buys = false;
		if(buyr == true)
		buyrajni.animation.Play("homeReverse");	
		buyr = false;
		if(buym == true)
		buymonkey.animation.Play("homeReverse");	
		buym = false;
		
		if(homescreenplayed == true){
			homeScreen.animation.Play("BlackScreenLeft");
			homescreenplayed = false;
			hometime = 0;
			menudis= 1;
			menudish = 1;
		}
		upgradeplayed = false;
		upgrade.animation.Play("UpgradepowerReverse");
		
		
		if(settingsplayed == true)
		{
		settings.animation.Play("settings");
		settingsplayed = false;
		}
		
		blackScreen.gameObject.active = true;
		// The front animation plays only the first time, so repeated calls don't replay it. If the
		// overlay is already up, scortoupgrade is cleared instead.
		if(blackscreenplayed == false)
		{
		blackScreen.animation.Play("BlackScreenFront");
		blackscreenplayed= true;
		}
		else
		scortoupgrade = false;
		pomenu = true;
		if(home.gameObject.active == false)
			home.gameObject.active = true;
		pobutt = true;
		begin = true;
		// homeplayed becomes true only after a frame has passed, so another call in that same
		// frame would start the retry animation again.
		if(homeplayed == false)
		{
		home.animation.Play("retry");
		yield return null;
		homeplayed = true;
		}
		
		// homeB is cleared only after 0.7 s, while the home button animation runs.
		yield return new WaitForSeconds(0.7f);
		homeB = false;
		
	}
	
	/// <summary>
	/// Works like upgradePower, with these differences: it also reverses the gem score and sets
	/// menuDown to -1, and it plays the face-friend reverse unconditionally. It also leaves pomenu
	/// false and doesn't touch pobutt.
	/// </summary>
	public virtual IEnumerator facefriendPower()
	{
		creditsoff();
		buymenu = false;
		black = true;
		scorerD.GameOver = false;
		gemsscore.gameObject.active = true;
		homemenu = false;
		
		upgradeplayed = false;
		upgrade.animation.Play("UpgradepowerReverse");
		menuDown= -1;
		gemsscore.animation.Play("gemScoreReverse");
		gemscoreplayed = false;
		if(buys == true)
		buysallu.animation.Play("homeReverse");	
		buys = false;
		if(buyr == true)
		buyrajni.animation.Play("homeReverse");	
		buyr = false;
		if(buym == true)
		buymonkey.animation.Play("homeReverse");	
		buym = false;
		
		if(homescreenplayed == true){
			homeScreen.animation.Play("BlackScreenLeft");
			homescreenplayed = false;
			// Unlike upgradePower, time is reset here only when the home screen was showing.
			time = 0;
			hometime = 0;
			menudis = 1;
			menudish = 1;
		}
		upgradeplayed = false;
		
	
		if(settingsplayed == true)
		{
		settings.animation.Play("settings");
		settingsplayed = false;
		}
		
		blackScreen.gameObject.active = true;
		if(blackscreenplayed == false)
		{
		blackScreen.animation.Play("BlackScreenFront");
		blackscreenplayed= true;
		}
		else
		scortoupgrade = false;
		
		facefriend.animation.Play("facefriendReverse");
		faceplayed = false;
		
		pomenu = false;
		if(home.gameObject.active == false)
			home.gameObject.active = true;
		begin = true;
		if(homeplayed == false)
		{
		home.animation.Play("retry");
		yield return null;
		homeplayed = true;
		}
		
		yield return new WaitForSeconds(0.7f);
		homeB = false;
		
	}
	
	}
