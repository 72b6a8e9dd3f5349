/*
 * Draws the game's on-screen overlay on each GUI pass: the slide-in final score on the home
 * screen, the in-run coin, distance and multiplier counters, the gem shop, and the end-of-run
 * poster with its count-up and upgrade window. Each counter is drawn one digit at a time from a
 * single-row digit texture. Update computes the per-place texture offsets from the same values, so
 * OnGUI only picks positions and which places to show. Layouts use a 720x1280 reference space,
 * mapped to the screen through GUI.matrix built from the shared scale field. Slide offsets (dish,
 * dis, down) and one-second timers are fields advanced here, and the run-end branch turns a run
 * into a stored high score and gem total.
 */
using UnityEngine;

public partial class score :MonoBehaviour {
	
	public virtual void OnGUI(){
		
		// While hometime is under one second, dish moves from 0 toward -720 at 720 units per
		// second times menudish, clamped to -720..0. With menudish at 1 it reaches -720 after one
		// second of summed deltaTime. Unity can call OnGUI more than once per frame, and each call
		// advances this slide.
		if (hometime<1) {
			dish = Mathf.Clamp(dish-(720*Time.deltaTime*menudish), -720, 0);
			hometime+=Time.deltaTime;
		}
		
		// Nothing is drawn until gemscoreplayed is set, including the gem counter at the end of
		// the method.
		if (gemscoreplayed) {		
				
		// The home menu and the in-run HUD are exclusive, and homemenu takes precedence.
		if (homemenu == true) {			
			
	        GUI.depth = 0;
			
			// Screen.width is an int but originalWidth is a float, so the division keeps the
			// fraction; for example, a 1080x1920 screen gives a scale of 1.5 by 1.5.
			scale.x = Screen.width/originalWidth; // calculate hor scale
			scale.y = Screen.height/originalHeight; // calculate vert scale
			scale.z = 1;
			
			GUI.skin=gSkin;
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);				
			
			// Each digit is a 15x55 cell cut from digits_01 by a 0.1-wide texture rectangle
			// starting at that place's offset, and places step 15 units to the left. Ones and tens
			// are always drawn, so 7 shows as 07. Each higher place appears only once scoreFinal
			// passes 99, 999 and so on, up to eight places, and dish slides the whole number with
			// the menu.
			GUI.DrawTextureWithTexCoords( new Rect(78+xposF+dish, 990, 15, 55), digits_01, new Rect(numberOnesF, 0.0f, 0.1f, 1.0f) );	GUI.DrawTextureWithTexCoords( new Rect(63+xposF+dish, 990, 15, 55), digits_01, new Rect(numberTensF, 0.0f, 0.1f, 1.0f) );
			if (scoreFinal>99)GUI.DrawTextureWithTexCoords( new Rect(48+xposF+dish, 990, 15, 55), digits_01, new Rect(numberhundredsF, 0.0f, 0.1f, 1.0f) );
			if (scoreFinal>999)GUI.DrawTextureWithTexCoords( new Rect(33+xposF+dish, 990, 15, 55), digits_01, new Rect(numberthousandsF, 0.0f, 0.1f, 1.0f) );
			if (scoreFinal>9999)GUI.DrawTextureWithTexCoords( new Rect(18+xposF+dish, 990, 15, 55), digits_01, new Rect(numbertenthsF, 0.0f, 0.1f, 1.0f) );
			if (scoreFinal>99999)GUI.DrawTextureWithTexCoords( new Rect(3+xposF+dish, 990, 15, 55), digits_01, new Rect(numberlakhsF, 0.0f, 0.1f, 1.0f));	
			if (scoreFinal>999999)GUI.DrawTextureWithTexCoords( new Rect(-12+xposF+dish, 990, 15, 55), digits_01, new Rect(numbercroresF, 0.0f, 0.1f, 1.0f));
			if (scoreFinal>9999999)GUI.DrawTextureWithTexCoords( new Rect(-27+xposF+dish, 990, 15, 55), digits_01, new Rect(numbertencroresF, 0.0f, 0.1f, 1.0f));
		}				
		else if (black == false && gameStart == true && doyoumenu == false) {			
			
	        // Lower GUI.depth draws on top, so the HUD sits above GUI drawn at depth 0 or higher.
	        GUI.depth = -1;
			
			scale.x = Screen.width/originalWidth; // calculate hor scale
			scale.y = Screen.height/originalHeight; // calculate vert scale
			scale.z = 1;
			
			GUI.skin=skin;
			
			// scoreFinal tracks the distance during the run, so the count-up in the run-end branch
			// starts from the distance.
			scoreFinal = scorerD.dist;
			
			// The matrix is saved here and restored at the end of this branch.
			Matrix4x4 svMatrix = GUI.matrix;				
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);		
			
			// Coin count at the top left in 10-unit cells, offset by xpos, with at most six
			// places.
			GUI.DrawTextureWithTexCoords( new Rect(65+xpos, 80, 10, 45), digits, new Rect(numberOnes, 0.0f, 0.1f, 1.0f) );	GUI.DrawTextureWithTexCoords( new Rect(55+xpos, 80, 10, 45), digits, new Rect(numberTens, 0.0f, 0.1f, 1.0f) );
			if (scorer.scoren>99)GUI.DrawTextureWithTexCoords( new Rect(45+xpos, 80, 10, 45), digits, new Rect(numberhundreds, 0.0f, 0.1f, 1.0f) );
			if (scorer.scoren>999)GUI.DrawTextureWithTexCoords( new Rect(35+xpos, 80, 10, 45), digits, new Rect(numberthousands, 0.0f, 0.1f, 1.0f) );
			if (scorer.scoren>9999)GUI.DrawTextureWithTexCoords( new Rect(25+xpos, 80, 10, 45), digits, new Rect(numbertenths, 0.0f, 0.1f, 1.0f) );
			if (scorer.scoren>99999)GUI.DrawTextureWithTexCoords( new Rect(15+xpos, 80, 10, 45), digits, new Rect(numberlakhs, 0.0f, 0.1f, 1.0f));		
			
			// Distance sits at a fixed x near the top right, with no slide or xpos offset.
			GUI.DrawTextureWithTexCoords( new Rect(640, 80, 10, 45), digits, new Rect(numberOnesD, 0.0f, 0.1f, 1.0f) );	GUI.DrawTextureWithTexCoords( new Rect(630, 80, 10, 45), digits, new Rect(numberTensD, 0.0f, 0.1f, 1.0f) );
			if (scorerD.dist>99)GUI.DrawTextureWithTexCoords( new Rect(620, 80, 10, 45), digits, new Rect(numberhundredsD, 0.0f, 0.1f, 1.0f) );
			if (scorerD.dist>999)GUI.DrawTextureWithTexCoords( new Rect(610, 80, 10, 45), digits, new Rect(numberthousandsD, 0.0f, 0.1f, 1.0f) );
			if (scorerD.dist>9999)GUI.DrawTextureWithTexCoords( new Rect(600, 80, 10, 45), digits, new Rect(numbertenthsD, 0.0f, 0.1f, 1.0f) );
			if (scorerD.dist>99999)GUI.DrawTextureWithTexCoords( new Rect(590, 80, 10, 45), digits, new Rect(numberlakhsD, 0.0f, 0.1f, 1.0f));
			
			// The multiplier shows its ones alone below 10, so a multiplier of 3 is drawn as 3
			// rather than 03.
			GUI.DrawTextureWithTexCoords( new Rect(145+xposM, 80, 10, 45), digits, new Rect(numberOnesM, 0.0f, 0.1f, 1.0f) );
			if (scorer.multiplier>9){
			GUI.DrawTextureWithTexCoords( new Rect(135+xposM, 80, 10, 45), digits, new Rect(numberTensM, 0.0f, 0.1f, 1.0f) );
				if (scorer.multiplier>99){
				GUI.DrawTextureWithTexCoords( new Rect(125+xposM, 80, 10, 45), digits, new Rect(numberhundredsM, 0.0f, 0.1f, 1.0f) );
					if (scorer.multiplier>999)GUI.DrawTextureWithTexCoords( new Rect(115+xposM, 80, 10, 45), digits, new Rect(numberthousandsM, 0.0f, 0.1f, 1.0f) );
				}
			}

			GUI.matrix = svMatrix;	
		}		
		
		if (buymenu == true) {
			
	        GUI.depth = 1;
			
			// In the menu's first second, dis moves from 720 toward 0 and down moves toward 166 at
			// 600 per second times menuDown, clamped to -60..166. The time field is shared with
			// the run-end branch, so whichever branch runs first uses up this second.
			if (time<1) {
				dis = Mathf.Clamp(dis-(720*Time.deltaTime*menudis), 0, 720);
				time+=Time.deltaTime;

				down = Mathf.Clamp(down+(Time.deltaTime*600*menuDown), -60, 166);
			}
								
			
			// Once a second, the gem total is reread from PlayerPrefs and its digits recomputed,
			// so gems stored by the purchase calls below appear within about a second.
			if (buymenutime<1) {
				buymenutime+=Time.deltaTime;
			}
			else {
				
				GemsscoreTemp = PlayerPrefs.GetInt("Gemsscore");
				updatexDG(GemsscoreTemp);
				buymenutime=0;
			}
			
			scale.x = Screen.width/originalWidth; // calculate hor scale
			scale.y = Screen.height/originalHeight; // calculate vert scale
			scale.z = 1;
			
			GUI.skin=gSkin;
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);				
			
			GUI.DrawTexture(new Rect(dis+180,10,350,1105), buyitems);				
			
			// The four buttons share buttonStyle, with the buy texture as background and no text.
			// They sit 220 units apart vertically, and each plays the click sound before calling
			// its purchase on iabtest.
			buttonStyle.normal.background = buy;
			
			if (GUI.Button( new Rect(450+dis, 215, 90, 140), string.Empty, buttonStyle ) ) {
			sC.click ();
				iabtest.purchaseA();
				
			}
			
			if (GUI.Button( new Rect(450+dis, 435, 90, 140), string.Empty, buttonStyle ) ) {
			sC.click ();
				iabtest.purchaseB();
				
			}
			
			if (GUI.Button( new Rect(450+dis, 655, 90, 140), string.Empty, buttonStyle ) ) {
			sC.click ();
				iabtest.purchaseC();
				
			}
			
			if (GUI.Button( new Rect(450+dis, 875, 90, 140), string.Empty, buttonStyle ) ) {
			sC.click ();
				iabtest.purchaseD();
				
			}
			
			// Resets the vertical scale and matrix before the gem counter, which is drawn at
			// y=down so it slides with the menu.
			scale.y = Screen.height/originalHeight; // calculate vert scale
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
			
			GUI.DrawTextureWithTexCoords( new Rect(635+xposDG+45, down, 10, 45), digits, new Rect(numberOnesDG, 0.0f, 0.1f, 1.0f) );	GUI.DrawTextureWithTexCoords( new Rect(625+xposDG+45, down, 10, 45), digits, new Rect(numberTensDG, 0.0f, 0.1f, 1.0f) );
			if (GemsscoreTemp>99)GUI.DrawTextureWithTexCoords( new Rect(615+xposDG+45, down, 10, 45), digits, new Rect(numberhundredsDG, 0.0f, 0.1f, 1.0f) );
			if (GemsscoreTemp>999)GUI.DrawTextureWithTexCoords( new Rect(605+xposDG+45, down, 10, 45), digits, new Rect(numberthousandsDG, 0.0f, 0.1f, 1.0f) );
			if (GemsscoreTemp>9999)GUI.DrawTextureWithTexCoords( new Rect(595+xposDG+45, down, 10, 45), digits, new Rect(numbertenthsDG, 0.0f, 0.1f, 1.0f) );
			if (GemsscoreTemp>99999)GUI.DrawTextureWithTexCoords( new Rect(585+xposDG+45, down, 10, 45), digits, new Rect(numberlakhsDG, 0.0f, 0.1f, 1.0f));				
			
			
		}
		
		
		else if (black  == true) {	
			
			// The final score is distance plus coins times multiplier, recomputed on every pass;
			// for example, distance 1200 with 50 coins at multiplier 3 gives 1350. The stored high
			// score is only ever raised.
			finalto = scorerD.dist+scorer.scoren*scorer.multiplier;
			
			if (finalto>PlayerPrefs.GetInt("HighScore")) {				
				PlayerPrefs.SetInt("HighScore", (int)finalto);				
			}			
					
			if (time<1) {
				dis = Mathf.Clamp(dis-(720*Time.deltaTime*menudis), 0, 720);
				time+=Time.deltaTime;
				
				down = Mathf.Clamp(down+(Time.deltaTime*600*menuDown), -60, 166);
			}
			
				
			// scoreFinal counts up at 10000 per second, held between distance and finalto, so 1200
			// to 1350 takes about 0.015 s. On reaching finalto, the run's coins are added to the
			// gems and saved once, with afterwindows blocking repeats. With zero coins, finalto
			// equals the distance, so the save can happen on the first pass.
			if (scoreFinal<finalto) {
				scoreFinal = Mathf.Clamp(scoreFinal+(Time.deltaTime*10000), scorerD.dist, finalto);	
			}
			
			else if (afterwindows == false) {
				GemsscoreTemp = GemsscoreTemp+scorer.scoren;
				saveScore();				
				afterwindows=true;
			}
		
	        GUI.depth = 0;
			
			scale.x = Screen.width/originalWidth; // calculate hor scale
			scale.y = Screen.height/originalHeight; // calculate vert scale
			scale.z = 1;
			
			GUI.skin=gSkin;
						
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);	
			
			// The poster shows only while the upgrade window, begin and share flags are all off,
			// and everything on it shifts by dis+50.
			if (pobutt == false && begin == false && buymenu == false && facebutt == false) {
				
				GUI.DrawTexture(new Rect(130+dis+50,60,350,1024), poster);
				
				// Coins are drawn at y 480, distance at 250, the final score at 890 in larger
				// 15x55 cells from the digits texture, and the multiplier at 670.
				GUI.DrawTextureWithTexCoords( new Rect(310+xpos+dis+50, 480, 10, 45), digits, new Rect(numberOnes, 0.0f, 0.1f, 1.0f) );	GUI.DrawTextureWithTexCoords( new Rect(300+xpos+dis+50, 480, 10, 45), digits, new Rect(numberTens, 0.0f, 0.1f, 1.0f) );
				if (scorer.scoren>99)GUI.DrawTextureWithTexCoords( new Rect(290+xpos+dis+50, 480, 10, 45), digits, new Rect(numberhundreds, 0.0f, 0.1f, 1.0f) );
				if (scorer.scoren>999)GUI.DrawTextureWithTexCoords( new Rect(280+xpos+dis+50, 480, 10, 45), digits, new Rect(numberthousands, 0.0f, 0.1f, 1.0f) );
				if (scorer.scoren>9999)GUI.DrawTextureWithTexCoords( new Rect(270+xpos+dis+50, 480, 10, 45), digits, new Rect(numbertenths, 0.0f, 0.1f, 1.0f) );
				if (scorer.scoren>99999)GUI.DrawTextureWithTexCoords( new Rect(260+xpos+dis+50, 480, 10, 45), digits, new Rect(numberlakhs, 0.0f, 0.1f, 1.0f));
				
				GUI.DrawTextureWithTexCoords( new Rect(310+xposD+dis+50, 250, 10, 45), digits, new Rect(numberOnesD, 0.0f, 0.1f, 1.0f) );	GUI.DrawTextureWithTexCoords( new Rect(300+xposD+dis+50, 250, 10, 45), digits, new Rect(numberTensD, 0.0f, 0.1f, 1.0f) );
				if (scorerD.dist>99)GUI.DrawTextureWithTexCoords( new Rect(290+xposD+dis+50, 250, 10, 45), digits, new Rect(numberhundredsD, 0.0f, 0.1f, 1.0f) );
				if (scorerD.dist>999)GUI.DrawTextureWithTexCoords( new Rect(280+xposD+dis+50, 250, 10, 45), digits, new Rect(numberthousandsD, 0.0f, 0.1f, 1.0f) );
				if (scorerD.dist>9999)GUI.DrawTextureWithTexCoords( new Rect(270+xposD+dis+50, 250, 10, 45), digits, new Rect(numbertenthsD, 0.0f, 0.1f, 1.0f) );
				if (scorerD.dist>99999)GUI.DrawTextureWithTexCoords( new Rect(260+xposD+dis+50, 250, 10, 45), digits, new Rect(numberlakhsD, 0.0f, 0.1f, 1.0f));
				
				GUI.DrawTextureWithTexCoords( new Rect(308+xposF+dis+50, 890, 15, 55), digits, new Rect(numberOnesF, 0.0f, 0.1f, 1.0f) );	GUI.DrawTextureWithTexCoords( new Rect(293+xposF+dis+50, 890, 15, 55), digits, new Rect(numberTensF, 0.0f, 0.1f, 1.0f) );
				if (scoreFinal>99)GUI.DrawTextureWithTexCoords( new Rect(278+xposF+dis+50, 890, 15, 55), digits, new Rect(numberhundredsF, 0.0f, 0.1f, 1.0f) );
				if (scoreFinal>999)GUI.DrawTextureWithTexCoords( new Rect(263+xposF+dis+50, 890, 15, 55), digits, new Rect(numberthousandsF, 0.0f, 0.1f, 1.0f) );
				if (scoreFinal>9999)GUI.DrawTextureWithTexCoords( new Rect(248+xposF+dis+50, 890, 15, 55), digits, new Rect(numbertenthsF, 0.0f, 0.1f, 1.0f) );
				if (scoreFinal>99999)GUI.DrawTextureWithTexCoords( new Rect(233+xposF+dis+50, 890, 15, 55), digits, new Rect(numberlakhsF, 0.0f, 0.1f, 1.0f));	
				if (scoreFinal>999999)GUI.DrawTextureWithTexCoords( new Rect(218+xposF+dis+50, 890, 15, 55), digits, new Rect(numbercroresF, 0.0f, 0.1f, 1.0f));
				if (scoreFinal>9999999)GUI.DrawTextureWithTexCoords( new Rect(203+xposF+dis+50, 890, 15, 55), digits, new Rect(numbertencroresF, 0.0f, 0.1f, 1.0f));
				
				// On the poster the multiplier always shows two places, so 3 is drawn as 03.
				GUI.DrawTextureWithTexCoords( new Rect(310+xposM+dis+50, 670, 10, 45), digits, new Rect(numberOnesM, 0.0f, 0.1f, 1.0f) );
				GUI.DrawTextureWithTexCoords( new Rect(300+xposM+dis+50, 670, 10, 45), digits, new Rect(numberTensM, 0.0f, 0.1f, 1.0f) );
				if (scorer.multiplier>99){
				GUI.DrawTextureWithTexCoords( new Rect(290+xposM+dis+50, 670, 10, 45), digits, new Rect(numberhundredsM, 0.0f, 0.1f, 1.0f));
					if (scorer.multiplier>999)GUI.DrawTextureWithTexCoords( new Rect(280+xposM+dis+50, 670, 10, 45), digits, new Rect(numberthousandsM, 0.0f, 0.1f, 1.0f));
				}
			}
						
			// Create a new window							
			if (pobutt == true) {
				
				// A missing skin is only logged, and the window is still drawn with whatever skin
				// is current.
				if(gSkin)
					GUI.skin = gSkin;
				else
					Debug.Log("StartMenuGUI: GUI Skin object is missing!");
				
				GUIStyle NewStyle = new GUIStyle();			
				
				GUI.depth = 0;
				
				// With the vertical scale doubled, each unit of the window's rectangle and
				// contents covers two reference units vertically.
				scale.y = (Screen.height/originalHeight)*2;
				
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);				
				
				// CreateGroupWindow draws the upgrade content and adds deltaY to scrollVector, and
				// the window's x follows the dis slide.
				createdWindow = GUI.Window(0, new Rect(windowRect.x+dis, windowRect.y, windowRect.width, windowRect.height), CreateGroupWindow, "");
				
				// The scroll marker appears only while deltaY is larger than 0.5 in either
				// direction.
				if (deltaY > 0.5f || deltaY < -0.5f) {					
				NewStyle.normal.background = iconVector;
				// The marker's y is windowRect.y minus scrollVector*(height-5)/scrollMin. For
				// example, a height of 205, scrollMin 400 and scrollVector 200 give y-100, which
				// is then clamped to at least scrollMax+y and at most 25 above the window bottom.
				// The button's click result is ignored; it only draws the marker.
				Vector2 loc = new Vector2(windowRect.x+windowRect.width-23+dis, windowRect.y-(scrollVector/(scrollMin/(windowRect.height-5))));
				if (loc.y < scrollMax+windowRect.y) {
					loc.y = scrollMax+windowRect.y;
				}
				if (loc.y > windowRect.y+windowRect.height-25) {
					loc.y = windowRect.y+windowRect.height-25;
				}
				GUI.Button(new Rect(loc.x, loc.y, 40, 60), "", NewStyle);							
				}
				
			}		
			
		}
			
			// Restores the normal vertical scale after the doubled upgrade window, so the gem
			// counter is placed in reference units whichever branch ran; scale.x keeps whatever
			// the last branch set.
			scale.y = Screen.height/originalHeight;
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
			
			// The gem counter is drawn at y=down with at most six places, and ones and tens are
			// always shown.
			GUI.DrawTextureWithTexCoords( new Rect(635+xposDG+45, down, 10, 45), digits, new Rect(numberOnesDG, 0.0f, 0.1f, 1.0f) );	GUI.DrawTextureWithTexCoords( new Rect(625+xposDG+45, down, 10, 45), digits, new Rect(numberTensDG, 0.0f, 0.1f, 1.0f) );
			if (GemsscoreTemp>99)GUI.DrawTextureWithTexCoords( new Rect(615+xposDG+45, down, 10, 45), digits, new Rect(numberhundredsDG, 0.0f, 0.1f, 1.0f) );
			if (GemsscoreTemp>999)GUI.DrawTextureWithTexCoords( new Rect(605+xposDG+45, down, 10, 45), digits, new Rect(numberthousandsDG, 0.0f, 0.1f, 1.0f) );
			if (GemsscoreTemp>9999)GUI.DrawTextureWithTexCoords( new Rect(595+xposDG+45, down, 10, 45), digits, new Rect(numbertenthsDG, 0.0f, 0.1f, 1.0f) );
			if (GemsscoreTemp>99999)GUI.DrawTextureWithTexCoords( new Rect(585+xposDG+45, down, 10, 45), digits, new Rect(numberlakhsDG, 0.0f, 0.1f, 1.0f));
			
		}
	}
	
	
}
