/*
 * Moves the game from play onto the post-run score menu and from there to the upgrade menu, with
 * both steps driven as Unity coroutines. scoreboard halts play through sC, brings up the black
 * screen and menu buttons, then after half a second hides every pooled object and resets the pool
 * counters. Buy can be entered from several panels: paired boolean flags record which panel
 * animations have already played, and each transition plays only when its flag says it is needed,
 * then flips the flag. Both routines set shared menu state such as begin, black, menudis,
 * menudish, menuDown and pomenu.
 */
using UnityEngine;
using System.Collections;

public partial class score : MonoBehaviour
{
    public virtual IEnumerator scoreboard()
    {
        black = true;
        // Whether audio stays paused on the score screen follows the camera's audiopause setting.
        if (!((CarCamera)cam.GetComponent(typeof(CarCamera))).audiopause) AudioListener.pause = false; else AudioListener.pause = true;
        AdMobPlugin.ShowBannerView();
        afterwindows = false;
        thumb.active = false;
        tutorial.active = false;
        tutorial1.active = false;
        tutorial2.active = false;
        tutorial3.active = false;
        tutorial4.active = false;
        retryB = false;
        // bmMStart runs only while stopM is set, and before bmstop; stopM is cleared just after.
        if (sC.stopM) sC.bmMStart();
        sC.bmstop();
        sC.rstop = false;
        sC.stop = true;
        sC.stopM = false;
        // Time scale is restored to 1 because the WaitForSeconds below counts scaled time and
        // would never finish if the game had been paused at scale 0.
        Time.timeScale = 1f;
        pauseB.gameObject.active = false;
        playB.gameObject.active = false;
        scoot.SetActive(false);

        scootScr.sardar.SetActive(false);

        homemenu = false;
        scortoupgrade = true;
        uiControl.savebool = true;
        // The black screen is made active, then one frame passes before its animation is played.
        if (!blackScreen.gameObject.active) blackScreen.gameObject.active=true;
        yield return null;
        sC.setvolume();
        blackScreen.animation.Play("BlackScreenFront");
        blackscreenplayed = true;
        begin = false;
        pobutt = false;
        time = 0;
        dis = 720;
        menudis = 1;
        menudish = 1;
        upgrade.gameObject.active = true;
        facefriend.gameObject.active = true;
        pomenu = false;
        gemsscore.gameObject.active = true;
        menuDown = 1;
        home.gameObject.active = true;
        homeplayed = true;
        settingsplayed = false;
        retryplayed = true;
        // Pooled objects are hidden only after this half-second delay, once the black screen has
        // started to play.
        yield return new WaitForSeconds(0.5f);
        first.SetActive(false);
        firstT.SetActive(false);
        foreach (GameObject coin in poolA.coinPoola)
        {
            coin.SetActive(false);
        }
        poolA.count = 0;
        foreach (GameObject coin in poolS.coinPoola)
        {
            coin.SetActive(false);
        }
        poolS.count = 0;
        foreach (GameObject coin in poolH.coinPoolb)
        {
            coin.SetActive(false);
        }
        poolH.counthill = 0;

        foreach (GameObject coin in poolV.coinPoolVehicles)
        {
            coin.SetActive(false);
        }
        foreach (GameObject coin in poolVA.coinPoolVehicles)
        {
            coin.SetActive(false);
        }
        poolHD.counthill = 0;
        foreach (GameObject coin in poolHD.coinPoolb)
        {
            coin.SetActive(false);
        }
        foreach (GameObject coin in poolM.fruitpool)
        {
            coin.SetActive(false);
        }
        foreach (GameObject coin in poolO.fruitpool)
        {
            coin.SetActive(false);
        }
        foreach (GameObject coin in poolAp.fruitpool)
        {
            coin.SetActive(false);
        }
        foreach (GameObject coin in poolF.coinPoolf)
        {
            coin.SetActive(false);
        }
        poolF.count = 0;
        foreach (GameObject coin in poolMag.coinPoolM)
        {
            coin.SetActive(false);
        }
        foreach (GameObject coin in poolMag.coinPoolS)
        {
            coin.SetActive(false);
        }
        foreach (GameObject coin in poolMag.coinPoolX)
        {
            coin.SetActive(false);
        }
        foreach (GameObject coin in poolMag.coinPoolSa)
        {
            coin.SetActive(false);
        }
        // These three calls run only after every pool above has been hidden.
        poolMag.magtimeF();
        poolMag.suptimeF();
        poolMag.multtimeF();
        homeB = false;
        retry.gameObject.active = true;
        retry.animation.Play("home");
        upgrade.animation.Play("upgradePower");
    }

    /// <summary>
    /// Each open purchase panel is animated back with homeReverse and its flag cleared, so the same
    /// reverse animation is not played twice.
    /// </summary>
    public virtual IEnumerator Buy()
    {
        creditsoff();
        if (buys)
        {
            buysallu.animation.Play("homeReverse");
            buys = false;
        }
        if (buyr)
        {
            buyrajni.animation.Play("homeReverse");
            buyr = false;
        }
        if (buym)
        {
            buymonkey.animation.Play("homeReverse");
            buym = false;
        }

        if (!home.gameObject.active) home.gameObject.active = true;
        // The home button plays once, then one frame passes before homeplayed is set.
        if (!homeplayed)
        {
            home.animation.Play("retry");
            yield return null;
            homeplayed = true;
        }

        if (settingsplayed)
        {
            settings.animation.Play("settings");
            settingsplayed = false;
        }

        scortoupgrade = true;
        uiControl.savebool=true;
        // Leaving the home screen also zeroes time and hometime and resets the menu distances to
        // 1.
        if (homescreenplayed)
        {
            homeScreen.animation.Play("BlackScreenLeft");
            homescreenplayed = false;
            time = 0;
            hometime = 0;
            menudis = 1;
            menudish = 1;
        }

        if (!blackScreen.gameObject.active) blackScreen.gameObject.active = true;
        if (!blackscreenplayed)
        {
            blackScreen.animation.Play("BlackScreenFront");
            blackscreenplayed = true;
        }

        begin = false;
        black = true;
        menudis = 1;
        menudish = 1;

        // The upgrade panel is activated and animated only if it is not already showing.
        if (!upgradeplayed)
        {
            upgrade.gameObject.active = true;
            upgrade.animation.Play("upgradePower");
            upgradeplayed = true;
        }

        if (faceplayed)
        {
            facefriend.animation.Play("facefriendReverse");
            faceplayed = false;
        }
        pomenu = false;
        gemsscore.gameObject.active = true;
        menuDown = 1;
        homemenu = false;
        homeB = false;
    }

}
