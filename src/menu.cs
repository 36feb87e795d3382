/*
 * Draws a start menu with Unity's immediate-mode GUI on a fixed 1280x800 canvas, scaled to the
 * screen, and steps the player through the quit confirm, title, race mode, car colour and track
 * pages held in page. Update runs the splash timer, handles Escape and parks the car object, and
 * clears each page's slide-in timer while that page is hidden. OnGUI advances those timers, draws
 * the current page and handles its buttons. Choices are kept in PlayerPrefs ("mode", "sound"), in
 * the shared material's texture and in tnum, which lod_scene turns into a scene load after an
 * interstitial message and a short wait.
 */
using UnityEngine;
using System.Collections;



/// <summary>
/// Start menu driven by page: -1 quit confirm, 0 title, 1 race mode, 2 car colour, 3 track. loding
/// and lodin2 show splash screens before any page.
/// </summary>
public class menu : MonoBehaviour
{
	/// <summary>
	/// Every Rect in OnGUI is given in these units; for a 1920x1080 screen OnGUI scales them by 1.5
	/// horizontally and 1.35 vertically.
	/// </summary>
	float native_width=1280;
	float native_height=800;
	/// <summary>
	/// timer1, timer2 and timer3 belong to pages 1, 2 and 3, and timer1 also fills the first
	/// splash's loading bar.
	/// </summary>
	float timer1,timer2,timer3;
	/// <summary>
	/// page starts at 0, the title page, because int fields default to 0.
	/// </summary>
	int page;
	public Texture title;
	public Texture bg1;
	public Texture bg2;
	public Texture qbg;
	public Texture loading_text;
	public Texture loading_bar;
	public Texture sel_track;
	public Texture sel_color;
	public Texture sel_mode;
	public Texture loading2;

	public GUIStyle play;
	public GUIStyle mgames;
	public GUIStyle s_on;
	public GUIStyle s_off;

	public GUIStyle next;
	public GUIStyle back;
	public GUIStyle left;
	public GUIStyle rite;
	public GUIStyle blue;
	public GUIStyle red;
	public GUIStyle orange;
	public GUIStyle green;
	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle lko;
	public GUIStyle circuit;
	public GUIStyle track1;
	public GUIStyle track2;
	public GUIStyle track3;
	public GUIStyle lko2;
	public GUIStyle circuit2;
	public GUIStyle track12;
	public GUIStyle track22;
	public GUIStyle track32;
	public GameObject gari;
	public Material mat;
	public Texture red_tex;
	public Texture orange_tex;
	public Texture blue_tex;
	public Texture black_tex;
	public Texture dark;
	public GameObject bnr;


	// Use this for initialization
	void Start () 
	{
		// WaitForSeconds and Time.deltaTime follow timeScale, so setting it to 1 keeps the splash
		// and the coroutine delays at their real lengths.
		Time.timeScale=1;
		loding=true;
	}

	/// <summary>
	/// Holds the second splash for two seconds, then clears timer1 so the mode page slides in from
	/// the start.
	/// </summary>
	IEnumerator lod2(){
		yield return new WaitForSeconds(2);
		timer1=0;
		lodin2=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(loding){
			timer1+=Time.deltaTime;
			// 1.51 s is where the bar, at 93.3 px per second, reaches about 141 px, just past the
			// 140 px loading text.
			if(timer1>=1.51f && page==0){
				loding=false;
				// splash2_seen is static, so it survives scene reloads: the second splash shows only on
				// the first menu load of the session.
				if(splash2_seen==true)
					timer1=0;
				else{
					splash2_seen=true;
					lodin2=true;
					StartCoroutine(lod2());
				}
			}
		}else{

			// Escape only toggles between the title page and the quit confirm page and does
			// nothing on pages 1 to 3.
			if(Input.GetKeyUp(KeyCode.Escape)){
				if(page==-1){
					page=0;
				}else if(page==0){
					page=-1;
				}
			}
			// peche drives the car to exactly x=13, and this moves it to x=-12, so the next cntr
			// call brings it in from the left.
			if(gari.transform.position.x>=13){
				gari.transform.position=new Vector3(-12,gari.transform.position.y,gari.transform.position.z);
			}
			// The car is active only on the colour page.
			if(page==2){
				gari.SetActive(true);
			}else{
				gari.SetActive(false);
			}
			// The splash also counts in timer1; while loding is true this reset is skipped, so the
			// bar is not cleared.
			if(page!=1)
				timer1=0;
			if(page!=2)
				timer2=0;
			if(page!=3)
				timer3=0;
		}
	}


	/// <summary>
	/// Moves the car to the centre (0,0,-3) over one second.
	/// </summary>
	void cntr(){
		iTween.MoveTo(gari, new Vector3(0,0,-3), 1);
	}

	/// <summary>
	/// Moves the car to x=13 over one second, where Update wraps it to the left side.
	/// </summary>
	void peche(){
		iTween.MoveTo(gari, new Vector3(13,0,-3), 1);
	}
	/// <summary>
	/// Records the last page 2 button for anim_false: 0 is Next, and 1 to 4 are the colour buttons
	/// in screen order.
	/// </summary>
	int btn_id;
	bool loding;bool lodin2;
	/// <summary>
	/// While isanim is true, page 2 draws no buttons, so no second anim_false can start during a
	/// move.
	/// </summary>
	bool isanim;
	int tnum;
	public static bool splash2_seen;
	/// <summary>
	/// Waits 1.1 s, just longer than peche's 1 s move, so the texture changes while the car is off
	/// screen. It then advances the page for btn_id 0, or sets black, orange, blue or red for 1 to
	/// 4 and drives the car back in.
	/// </summary>
	IEnumerator anim_false(){
		yield return new WaitForSeconds(1.1f);	
		if(btn_id==0){
			isanim=false;
			page++;
		}else if(btn_id==1){
			mat.mainTexture=black_tex;
			cntr();
			isanim=false;
		}else if(btn_id==2){
			mat.mainTexture=orange_tex;
			cntr();
			isanim=false;
		}else if(btn_id==3){
			mat.mainTexture=blue_tex;
			cntr();
			isanim=false;
		}else if(btn_id==4){
			mat.mainTexture=red_tex;
			cntr();
			isanim=false;
		}
	}

	/// <summary>
	/// After the 1.5 s wait, tnum 0 loads race2, 1 loads race1 and 2 loads race3. Any other value
	/// loads nothing.
	/// </summary>
	IEnumerator lod_scene(){
		bnr.SendMessage("ShowInterstitial");
		yield return new WaitForSeconds(1.5f);	
		if(tnum==0)
			Application.LoadLevel("race2");
		else if(tnum==1)
			Application.LoadLevel("race1");
		else if(tnum==2)
			Application.LoadLevel("race3");
	}






	void OnGUI()
	{
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		// The matrix applies to every GUI call after it in this pass, so all rects below stay in
		// native units.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));	
		if(loding){
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),bg1);
			GUI.DrawTexture(new Rect(570,600,140,31),loading_text);
			// The bar's width grows with timer1, from 0 to about 141 px at 1.51 s.
			GUI.DrawTexture(new Rect(570,650,93.3f*timer1,6),loading_bar);
		}else if(lodin2){
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),loading2);
		}else {
			if(page==-1){
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark);
				GUI.DrawTexture(new Rect(30,30,650,244),title);
				GUI.DrawTexture(new Rect(143,280,994,160),qbg);
				if(GUI.Button(new Rect(500,470,99,96),"",yes)){
					Camera.main.gameObject.SendMessage("telterel_button","Quit-Yes_btn");
					Application.Quit();
				}
				if(GUI.Button(new Rect(680,470,108,96),"",no)){
					// The banner is shown again before returning to the title page.
					bnr.SendMessage("show_banner");
					Camera.main.gameObject.SendMessage("telterel_button","Quit-No_btn");
					page=0;
				}
			}else if(page==0){
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),bg1);
		  		// Play hides the banner, which the Back button on page 1 shows again.
		  		if(GUI.Button(new Rect(286,580,349,104),"",play)){
					bnr.SendMessage("hide_banner");
					Camera.main.gameObject.SendMessage("telterel_button","Play_btn");
					page+=1;
				}
				if(GUI.Button(new Rect(645,580,349,104),"",mgames)){
					Camera.main.gameObject.SendMessage("telterel_button","MoreGames_btn");
					Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");

				}
				// "sound" reads 0 when it was never set, so s_on is drawn first. Pressing s_on
				// stores 1 and sets the volume to 0, and s_off stores 0 and sets it to 1.
				if(PlayerPrefs.GetInt("sound")==0){
					if(GUI.Button(new Rect(1170,10,95,95),"",s_on)){
						PlayerPrefs.SetInt("sound",1);
						AudioListener.volume=0;			
					}
				}else{
					if(GUI.Button(new Rect(1170,10,95,95),"",s_off)){
						PlayerPrefs.SetInt("sound",0);
						AudioListener.volume=1;			
					}

				}
			}else if(page==1){
				// timer1 grows by half of deltaTime on each OnGUI call. Lerp clamps at 1, so the
				// circuit button slides from x=1280 to 335, the knock-out button from -980 to 320,
				// and then both stay put.
				timer1+=(Time.deltaTime/2);
				GUI.DrawTexture(new Rect(30,30,650,244),title);
				GUI.DrawTexture(new Rect(897,30,343,36),sel_mode);
				// The styles ending in 2 mark the stored mode: circuit2 when "mode" is 0 and lko2
				// when it is 1.
				if(PlayerPrefs.GetInt("mode",0)==0){
			   		if(GUI.Button(new Rect(Mathf.Lerp(1280,335,timer1),350,610,55),"",circuit2)){
						Camera.main.gameObject.SendMessage("telterel_button","CurcuitMode_btn");
						PlayerPrefs.SetInt("mode",0);
					}
					if(GUI.Button(new Rect(Mathf.Lerp(-980,320,timer1),450,640,50),"",lko)){
						Camera.main.gameObject.SendMessage("telterel_button","LapKnockOutMode_btn");
						PlayerPrefs.SetInt("mode",1);
					}
				}else{
					if(GUI.Button(new Rect(Mathf.Lerp(1280,335,timer1),350,610,55),"",circuit)){
						Camera.main.gameObject.SendMessage("telterel_button","CurcuitMode_btn");
						PlayerPrefs.SetInt("mode",0);
					}
					if(GUI.Button(new Rect(Mathf.Lerp(-980,320,timer1),450,640,50),"",lko2)){
						Camera.main.gameObject.SendMessage("telterel_button","LapKnockOutMode_btn");
						PlayerPrefs.SetInt("mode",1);
					}
				}
				// cntr drives the car to the centre as the colour page opens, and Update activates
				// it there.
				if(GUI.Button(new Rect(286,580,349,104),"",next)){
						page+=1;
					cntr();
				}
				if(GUI.Button(new Rect(645,580,349,104),"",back)){
					bnr.SendMessage("show_banner");
					page-=1;
				}
			}else if(page==2){
				timer2+=(Time.deltaTime/2);
				GUI.DrawTexture(new Rect(30,30,650,244),title);
				GUI.DrawTexture(new Rect(820,30,420,37),sel_color);
				// While a colour or Next move runs, the page shows only its title and header.
				if(isanim==false){
			   		// Each colour button sends the car off with peche and leaves the texture
			   		// change to anim_false.
			   		if(GUI.Button(new Rect(820,75,90,90),"",green)){
				   		Camera.main.gameObject.SendMessage("telterel_button","BlackColor_btn");
						btn_id=1;
						isanim=true;
					 	StartCoroutine(anim_false());
						peche();
					}
					if(GUI.Button(new Rect(930,75,90,90),"",orange)){
						Camera.main.gameObject.SendMessage("telterel_button","YellowColor_btn");
						btn_id=2;
						isanim=true;
					 	StartCoroutine(anim_false());
						peche();
	
					}
					if(GUI.Button(new Rect(1040,75,90,90),"",blue)){
						Camera.main.gameObject.SendMessage("telterel_button","BlueColor_btn");
						btn_id=3;
						isanim=true;
					 	StartCoroutine(anim_false());
						peche();
	
					}
					if(GUI.Button(new Rect(1150,75,90,90),"",red)){
						Camera.main.gameObject.SendMessage("telterel_button","RedColor_btn");
						btn_id=4;
						isanim=true;
					 	StartCoroutine(anim_false());
						peche();
				 	}
					if(GUI.Button(new Rect(286,580,349,104),"",next)){
						btn_id=0;
						isanim=true;
					 	StartCoroutine(anim_false());
				
						// Next also drives the car off; anim_false then advances page once the move
						// is done.
						peche();
					}
					// Back changes the page at once, with no move; Update deactivates the car on
					// page 1.
					if(GUI.Button(new Rect(645,580,349,104),"",back))
						page-=1;
				}	
			}else if(page==3){
				timer3+=(Time.deltaTime/2);
				GUI.DrawTexture(new Rect(30,30,650,244),title);
				GUI.DrawTexture(new Rect(867,30,373,37),sel_track);
				// Each branch highlights the selected track; the lower rows slide slower, timer3
				// divided by 1.2 and by 1.4.
				if(tnum==0){
			   		// Row one uses timer3 directly, so it reaches x=226 at timer3=1, while rows
			   		// two and three finish at 1.2 and 1.4.
			   		if(GUI.Button(new Rect(Mathf.Lerp(-828,226,timer3),320,828,51),"",track12)){
				   	 	Camera.main.gameObject.SendMessage("telterel_button","Track1_btn");
						tnum=0;
					}
					if(GUI.Button(new Rect(Mathf.Lerp(-854,213,timer3/1.2f),420,854,51),"",track2)){
						Camera.main.gameObject.SendMessage("telterel_button","Track2_btn");
						tnum=1;
	
					}
					if(GUI.Button(new Rect(Mathf.Lerp(-764,258,timer3/1.4f),520,764,51),"",track3)){
						Camera.main.gameObject.SendMessage("telterel_button","Track3_btn");
						tnum=2;
	
					}
				}else if(tnum==1){
			   		if(GUI.Button(new Rect(Mathf.Lerp(-828,226,timer3),320,828,51),"",track1)){
					   Camera.main.gameObject.SendMessage("telterel_button","Track1_btn");
						tnum=0;
					}
					if(GUI.Button(new Rect(Mathf.Lerp(-854,213,timer3/1.2f),420,854,51),"",track22)){
						tnum=1;
						Camera.main.gameObject.SendMessage("telterel_button","Track2_btn");
	
	
					}
					if(GUI.Button(new Rect(Mathf.Lerp(-764,258,timer3/1.4f),520,764,51),"",track3)){
						Camera.main.gameObject.SendMessage("telterel_button","Track3_btn");
						tnum=2;
	
					}
				}else if(tnum==2){
			   		if(GUI.Button(new Rect(Mathf.Lerp(-828,226,timer3),320,828,51),"",track1)){
						Camera.main.gameObject.SendMessage("telterel_button","Track1_btn");
						tnum=0;
					}
					if(GUI.Button(new Rect(Mathf.Lerp(-854,213,timer3/1.2f),420,854,51),"",track2)){
						Camera.main.gameObject.SendMessage("telterel_button","Track2_btn");
						tnum=1;
	
					}
					if(GUI.Button(new Rect(Mathf.Lerp(-764,258,timer3/1.4f),520,764,51),"",track32)){
						Camera.main.gameObject.SendMessage("telterel_button","Track3_btn");
						tnum=2;
	
					}
				}
				// During lod_scene's wait, loding makes OnGUI draw only the splash, so no other
				// button can be pressed.
				if(GUI.Button(new Rect(286,620,349,104),"",next)){
					// Setting loding shows the splash again while the coroutine waits; Update's
					// timer1 check then ends it only if page is 0.
					loding=true;
					StartCoroutine(lod_scene());
				}
				// Back returns to the colour page and drives the car to the centre again.
				if(GUI.Button(new Rect(645,620,349,104),"",back)){
					page-=1;
					cntr();
				}
			}
		}
	}
}
