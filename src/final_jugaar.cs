/*
 * Runs the race for one car object and, on the player's car, the whole race HUD. On AI cars
 * (tagged ai_car_final), Update turns flag-setting commands into brake, throttle, steer and nitro
 * messages and stops the car after its last lap, while OnGUI and farig return early. On the
 * player's car, Start runs a timed countdown that ends in game_start. The position and lap
 * messages keep ranks and lap times current, OnGUI draws the speedometer, HUD, pause and game-over
 * screens and turns presses into messages, and Update times laps and detects the finish.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class final_jugaar : MonoBehaviour {
	/// <summary>
	/// Layout resolution that all HUD rects after the speedometer are written in; OnGUI scales them
	/// to the real screen.
	/// </summary>
	float native_width = 1280, native_height = 800; 

	public GameObject[] ai_cars;
	/// <summary>
	/// pos1..pos3 are progress values reported for the three AI cars and pos4 for the player, where
	/// a larger value counts as further ahead; fpos and fpos1..fpos3 are the derived ranks from 1
	/// to 4, and lap..lap3 the lap counts.
	/// </summary>
	int pos1,pos2,pos3,pos4,fpos,fpos1,fpos2,fpos3,lap,lap1,lap2,lap3,ffpos;

	public GUIStyle ls;
	/// <summary>
	/// brake_released and nos_released start true and are cleared while their buttons are held, so
	/// each release is handled once.
	/// </summary>
	bool brake_released,nos_released,noss,hbrake,rev;
	float vaxis;

	Vector3 lpos;
	float lrot;

	public Texture2D dialTex,needleTex;

	public Vector2 dialPos;
	/// <summary>
	/// speed is set each Update to the velocity magnitude times 1.3; the needle runs from stopAngle
	/// at 0 to topSpeedAngle at topSpeed.
	/// </summary>
	public float topSpeed,stopAngle,topSpeedAngle,speed;

	bool race_press,brake_press,left_turn,rite_turn;
	float ai_steer,ldis,rdis;
	bool isgc;

	/// <summary>
	/// isgo marks the race over for the player, isgo_d shows the game-over screen after its delay,
	/// isgp marks the game paused, and won picks the first-place image.
	/// </summary>
	bool isgo,isgo_d,isgp,won;

	float stp;

	/// <summary>
	/// A car finishes when its lap count reaches nol (4). fcount counts farig calls so far, so 4 -
	/// fcount is the number of cars still racing.
	/// </summary>
	int nol=4,fcount;
	int c1,c2,c3,c4;
	int i;

	public Texture track1,track2,track3;
	public Texture blap,llap;
	public Texture pos_bg,time_bg,gamepaused,gomeover, firstp,secondp,thirdp,lastp,dark,title;
	Texture num_tex;
	public Texture three3,two2,one1,go0;
	Texture lap_tex;
	public Texture lap2_tex,lap3_tex;

	bool lap_show;

	public GUIStyle ts,yts,restart,resume,menu,pause,nos_btn;
	public GUIStyle brake_btn,reset_btn,ss,ss2;
	bool gstart;
	/// <summary>
	/// tame is the running time of the current lap in seconds, b_tame the best lap shown and l_tame
	/// the last finished lap.
	/// </summary>
	float tame,b_tame,l_tame;

	/// <summary>
	/// Nitro reserve in percent, drained only while the nitro button is held.
	/// </summary>
	float nosq=100;
	public GameObject uad,bnr;
	/// <summary>
	/// Ends the countdown: OnGUI switches from the countdown number to the driving HUD, the lap
	/// timer starts and full throttle is sent to the car.
	/// </summary>
	public void game_start(){
		gstart = true;
		vaxis = 1;
		gameObject.SendMessage("race_set",(float)1);
	}
	/// <summary>
	/// Countdown steps; each swaps the number OnGUI draws in the centre until gstart is set.
	/// </summary>
	public void three_(){
		num_tex = three3;
	}
	public void two_(){
		num_tex = two2;
	}

	public void one_(){
		num_tex = one1;
	}

	public void go_(){
		num_tex = go0;
	}

	/// <summary>
	/// Hides the lap banner 1.5 seconds after lap_num shows it.
	/// </summary>
	IEnumerator lap_false(){
		yield return new WaitForSeconds(1.5f);
		lap_show = false;
	}

	void Start(){
		// The pause and game-over screens set the time scale to 0 and their buttons load a level
		// without restoring it, so it is reset here.
		Time.timeScale = 1;
		if(Application.loadedLevelName.Equals("race1")){
			b_tame = PlayerPrefs.GetInt("blap1",0);
		}else if(Application.loadedLevelName.Equals("race2")){
			b_tame = PlayerPrefs.GetInt("blap2",0);
		}else if(Application.loadedLevelName.Equals("race3")){
			b_tame = PlayerPrefs.GetInt("blap3",0);
		}
		// Shows 3, 2, 1 and GO at 1 to 4 seconds, then starts the race at 5 seconds.
		Invoke("game_start",5);
		Invoke("three_",1);
		Invoke("two_",2);
		Invoke("one_",3);
		Invoke("go_",4);
		brake_released = true;nos_released = true;
	
	}

	/// <summary>
	/// Removes whichever car is in last place, the rank equal to 4 - fcount. AI ranks are checked
	/// first, and the matching car among the first three ai_cars is found by name and deactivated;
	/// if the player holds that rank, the race ends as a loss. With no earlier calls the car ranked
	/// 4 is removed, on the next call the car ranked 3. fcount grows on every call, matched or not.
	/// </summary>
	public void farig(){
		if(gameObject.tag.Equals("ai_car_final")){
			return;
		}
		if(fpos1==4-fcount){
			if(ai_cars[0].name.Equals("ai_car_final1")){
				ai_cars[0].SetActive(false);
			}else if(ai_cars[1].name.Equals("ai_car_final1")){
				ai_cars[1].SetActive(false);
			}else if(ai_cars[2].name.Equals("ai_car_final1")){
				ai_cars[2].SetActive(false);
			}
		}else if(fpos2==4-fcount){
			if(ai_cars[0].name.Equals("ai_car_final2")){
				ai_cars[0].SetActive(false);
			}else if(ai_cars[1].name.Equals("ai_car_final2")){
				ai_cars[1].SetActive(false);
			}else if(ai_cars[2].name.Equals("ai_car_final2")){
				ai_cars[2].SetActive(false);
			}
		}else if(fpos3==4-fcount){
			if(ai_cars[0].name.Equals("ai_car_final3")){
				ai_cars[0].SetActive(false);
			}else if(ai_cars[1].name.Equals("ai_car_final3")){
				ai_cars[1].SetActive(false);
			}else if(ai_cars[2].name.Equals("ai_car_final3")){
				ai_cars[2].SetActive(false);
			}
		}else if(fpos==4-fcount){
			// call_uad is sent only the first time the race ends.
			if(!isgo)
			uad.SendMessage("call_uad");
			isgo = true;
			won = false;
			StartCoroutine(isgo_display());
		}
		fcount++;
	}

	/// <summary>
	/// Waits 1.5 seconds of scaled time so the final moments stay visible, then shows the game-over
	/// screen and freezes the game.
	/// </summary>
	public IEnumerator isgo_display(){
		yield return new WaitForSeconds(1.5f);
		isgo_d = true;
		Time.timeScale = 0;
	}

	/// <summary>
	/// From the second lap on, the time just driven becomes the last lap time, may become the best
	/// lap, and the timer restarts.
	/// </summary>
	public void lap_num(int lnum){
		lap = lnum;
		if(lap==2){
			lap_tex = lap2_tex;
			lap_show = true;
			StartCoroutine(lap_false());
		}else if(lap==3){
			lap_tex = lap3_tex;
			lap_show = true;
			StartCoroutine(lap_false());
		}

		if(lap > 1)
			l_tame = tame;

		if(Application.loadedLevelName.Equals("race1")){
			// A stored best under 10 seconds, including the default 0 when none is saved, is
			// treated as no record and replaced. The time is saved truncated, so 73.8 s is stored
			// as 73.
			if(tame < PlayerPrefs.GetInt("blap1",0) || PlayerPrefs.GetInt("blap1",0)<10){
				if(lap > 1){
					PlayerPrefs.SetInt("blap1",(int)tame);
					b_tame = tame;
				}
			}

		}else if(Application.loadedLevelName.Equals("race2")){
			if(tame < PlayerPrefs.GetInt("blap2",0) || PlayerPrefs.GetInt("blap2",0)<10){
				if(lap > 1){
					PlayerPrefs.SetInt("blap2",(int)tame);
					b_tame = tame;
				}
			}

		}else if(Application.loadedLevelName.Equals("race3")){
			if(tame < PlayerPrefs.GetInt("blap3",0) || PlayerPrefs.GetInt("blap3",0)<10){
				if(lap > 1){
					PlayerPrefs.SetInt("blap3",(int)tame);
					b_tame = tame;
				}
			}
		}

		// The reset comes after the best-lap check so that check still sees the finished lap's
		// time.
		if(lap > 1)
			tame = 0;
	}

	/// <summary>
	/// The player's rank is 4 minus the number of AI cars with a smaller progress value: pos4 10
	/// against 5, 12 and 3 gives 4 - 2 = 2. Equal values count as not passed. Updates stop once the
	/// race is over, keeping the final rank for the game-over screen.
	/// </summary>
	public void my_pos(int mypos){
		if(!isgo){
			pos4 = mypos;
			fpos = 4;
			if(pos4 > pos1)
				fpos--;
			if(pos4 > pos2)
				fpos--;
			if(pos4 > pos3)
				fpos--;

			// ffpos ranks the same way from omni's p1..p4 and is only written to the log.
			ffpos = 4;
			if(omni.p4>omni.p1)
				ffpos--;
			if(omni.p4>omni.p2)
				ffpos--;
			if(omni.p4>omni.p3)
				ffpos--;
		}
	}

	/// <summary>
	/// Same ranking for each AI car against the other three values, frozen once isgc is set.
	/// </summary>
	public void ai1(int ai1pos){
		if(!isgc){
			pos1 = ai1pos;
			fpos1 = 4;
			if(pos1 > pos2)
				fpos1--;
			if(pos1 > pos3)
				fpos1--;
			if(pos1 > pos4)
				fpos1--;
		}
	}

	public void ai2(int ai2pos){
		if(!isgc){
			pos2 = ai2pos;
			fpos2 = 4;
			if(pos2 > pos1)
				fpos2--;
			if(pos2 > pos3)
				fpos2--;
			if(pos2 > pos4)
				fpos2--;
		}
	}
	public void ai3(int ai3pos){
		if(!isgc){
			pos3 = ai3pos;
			fpos3 = 4;
			if(pos3 > pos1)
				fpos3--;
			if(pos3 > pos2)
				fpos3--;
			if(pos3 > pos4)
				fpos3--;
		}
	}
	/// <summary>
	/// Update compares these lap counts with nol to stop the AI car.
	/// </summary>
	public void ailap1(int ai1lap){
		if(!isgc)
		lap1 = ai1lap;
	}
	public void ailap2(int ai2lap){
		if(!isgc)
		lap2 = ai2lap;
	}
	public void ailap3(int ai3lap){
		if(!isgc)
		lap3 = ai3lap;
	}
	/// <summary>
	/// These five methods only set command flags for an AI car, which Update turns into messages
	/// each frame; braking and racing exclude each other, as do left and right.
	/// </summary>
	public void brake_lagao(){
		race_press = false;
		brake_press = true;
	}
	public void race_do(){
		brake_press = false;
		race_press = true;
	}
	public void l_turn(){
		rite_turn = false;
		left_turn = true;
	}
	public void r_turn(){
		left_turn = false;
		rite_turn = true;
	}
	/// <summary>
	/// Sends no steer value itself; steering returns to 0 on the next Update where race_press is
	/// set.
	/// </summary>
	public void seedha(){
		left_turn = false;
		rite_turn = false;
	}

	public void OnGUI(){
		if (gameObject.tag.Equals("ai_car_final"))
			return;
		if(!isgo && !isgp){
			// Drawn before the scaling matrix is set, so the dial sits in the bottom-right corner
			// at real pixel size.
			dialPos.x = Screen.width - dialTex.width;
			dialPos.y = Screen.height - dialTex.height;
			GUI.DrawTexture(new Rect(dialPos.x,dialPos.y,dialTex.width,dialTex.height),dialTex);
			Vector2 rotationPoint = new Vector2(dialPos.x+dialTex.width/2,dialPos.y+dialTex.height/2);
			Matrix4x4 savedMatrix = GUI.matrix;
			// Mathf.Lerp clamps t to 0..1, so above topSpeed the needle stays at topSpeedAngle; at
			// half of topSpeed it sits halfway between the angles.
			float t = speed/ topSpeed;
			float rotationAngle = Mathf.Lerp(stopAngle, topSpeedAngle, t);
			GUIUtility.RotateAroundPivot(rotationAngle, rotationPoint);
			GUI.DrawTexture(new Rect(rotationPoint.x, rotationPoint.y - needleTex.height/2, needleTex.width, needleTex.height), needleTex);
			// Restoring the matrix keeps the needle's rotation off everything drawn after it.
			GUI.matrix = savedMatrix;

			GUI.BeginGroup(new Rect(dialPos.x,dialPos.y,dialTex.width,dialTex.height));
			GUI.Label(new Rect(0,30,dialTex.width,dialTex.height),"MPH",ss2);
			// Gear 0 shows R and gear 1 below speed 1 shows N; other gears show their number.
			if(omni.gear==0)
				GUI.Label(new Rect(50,65,dialTex.width,dialTex.height),"R",ss2);
			else if(omni.gear==1 && speed<1)
				GUI.Label(new Rect(50,65,dialTex.width,dialTex.height),"N",ss2);
			else
				GUI.Label(new Rect(50,65,dialTex.width,dialTex.height),omni.gear.ToString(),ss2);
			// Pads the readout to three digits; the thresholds match F0 rounding, so 9.4 prints as
			// 009 while 9.6 rounds to 10 and prints as 010.
			if(rigidbody.velocity.magnitude*1.3f < 9.5f)
			GUI.Label(new Rect(0,0,dialTex.width,dialTex.height),"00" + (rigidbody.velocity.magnitude*1.3f).ToString("F0"),ss);
			else if(rigidbody.velocity.magnitude*1.3f < 99.5f)
			GUI.Label(new Rect(0,0,dialTex.width,dialTex.height),"0" + (rigidbody.velocity.magnitude*1.3f).ToString("F0"),ss);
			else
			GUI.Label(new Rect(0,0,dialTex.width,dialTex.height),(rigidbody.velocity.magnitude*1.3f).ToString("F0"),ss);
			GUI.EndGroup();
		}
		
		float factorX = Screen.width / native_width;
        float factorY = Screen.height / native_height;
		// Later rects use the 1280x800 layout; on a 1920x1200 screen both factors are 1.5, and
		// other aspect ratios stretch the layout.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(factorX, factorY, 1));
		
		if(isgo){
			if(isgo_d){
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark);
				if(won)
					GUI.DrawTexture(new Rect(290,0,959,460),firstp);
				else if(fpos==2)
					GUI.DrawTexture(new Rect(290,0,959,460),secondp);
				else if(fpos==3)
					GUI.DrawTexture(new Rect(290,0,959,460),thirdp);
				else if(fpos==4)
					GUI.DrawTexture(new Rect(216,65,847,271),lastp);
				GUI.DrawTexture(new Rect(366,400,548,160),gomeover);
				if(GUI.Button(new Rect(522,590,78,78),"",restart)){
					// Each button reports a label to the main camera through telterel_button
					// before loading the current level again or the menu.
					Camera.main.SendMessage("telterel_button","GameOver-Restart_btn");
					Application.LoadLevel(Application.loadedLevelName);
				}
				if(GUI.Button(new Rect(680,590,88,72),"",menu)){
					Camera.main.SendMessage("telterel_button","GameOver-Menu_btn");
					Application.LoadLevel("menu");
				}
			}	
		}else if(isgp){
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark);
			GUI.DrawTexture(new Rect(30,30,789,300),title);
			GUI.DrawTexture(new Rect(366,330,548,160),gamepaused);
			if(GUI.Button(new Rect(468,520,78,78),"",restart)){
				Camera.main.SendMessage("telterel_button","GamePaused-Restart_btn");
				Application.LoadLevel(Application.loadedLevelName);
			}
			if(GUI.Button(new Rect(596,520,88,72),"",menu)){
				Camera.main.SendMessage("telterel_button","GamePaused-Menu_btn");
				Application.LoadLevel("menu");
			}
			if(GUI.Button(new Rect(734,520,74,80),"",resume)){
				Camera.main.SendMessage("telterel_button","GamePaused-Resume_btn");
				isgp = false;
				Time.timeScale = 1;
			}
		}else{
			if(Application.loadedLevelName.Equals("race1")){
				GUI.DrawTexture(new Rect(0,20,273,64),track2);
			}else if(Application.loadedLevelName.Equals("race2")){
				GUI.DrawTexture(new Rect(0,20,273,64),track1);
			}else if(Application.loadedLevelName.Equals("race3")){
				GUI.DrawTexture(new Rect(0,20,273,64),track3);
			}
			if(lap_show)
				GUI.DrawTexture(new Rect(640-lap_tex.width/2,400-lap_tex.height/2,lap_tex.width,lap_tex.height),lap_tex);
			if(gstart){
			if(GUI.Button(new Rect(603,5,74,74),"",pause)){
					// Pausing asks bnr to show an interstitial and sets the time scale to 0.
					bnr.SendMessage("ShowInterstitial");
					Camera.main.SendMessage("telterel_button","Pause_btn");
					isgp = true;
					Time.timeScale = 0;
				}
				GUI.DrawTexture(new Rect(1030,20,250,47),pos_bg);
				GUI.DrawTexture(new Rect(1030,90,250,47),time_bg);
				GUI.DrawTexture(new Rect(1030,145,250,47),llap);
				GUI.DrawTexture(new Rect(1030,200,250,47),blap);
				// Clamp keeps the lap shown between 1 and 3: 0 before the first report shows 1,
				// and 4 at the finish shows 3.
				GUI.Label(new Rect(1037,37,100,50),Mathf.Clamp(lap,1,nol-1).ToString() + "/3",ts);
				// Rank out of the cars still racing, for example 2/3 after one farig call.
				GUI.Label(new Rect(1091,37,100,50),fpos+"/" + (4-fcount),ts);
				GUI.Label(new Rect(1155,37,100,50),nosq.ToString("F0") + " %",ts);
				// Formats seconds as minutes:seconds with a leading zero on each part, so 75.4
				// shows 01:15 and 65 shows 01:05.
				if((Mathf.FloorToInt((tame%60)) < 10))
				GUI.Label(new Rect(1130,107,10,10),"0" + Mathf.FloorToInt((tame/60)).ToString("F0") + ":0" + Mathf.FloorToInt((tame%60)).ToString("F0"),yts);
				else
				GUI.Label(new Rect(1130,107,10,10),"0" + Mathf.FloorToInt((tame/60)).ToString("F0") + ":" + Mathf.FloorToInt((tame%60)).ToString("F0"),yts);

				if((Mathf.FloorToInt((l_tame%60)) < 10))
				GUI.Label(new Rect(1130,162,10,10),"0" + Mathf.FloorToInt((l_tame/60)).ToString("F0") + ":0" + Mathf.FloorToInt((l_tame%60)).ToString("F0"),ts);
				else
				GUI.Label(new Rect(1130,162,10,10),"0" + Mathf.FloorToInt((l_tame/60)).ToString("F0") + ":" + Mathf.FloorToInt((l_tame%60)).ToString("F0"),ts);
				
				if((Mathf.FloorToInt((b_tame%60)) < 10))
				GUI.Label(new Rect(1130,217,10,10),"0" + Mathf.FloorToInt((b_tame/60)).ToString("F0") + ":0" + Mathf.FloorToInt((b_tame%60)).ToString("F0"),ts);
				else
				GUI.Label(new Rect(1130,217,10,10),"0" + Mathf.FloorToInt((b_tame/60)).ToString("F0") + ":" + Mathf.FloorToInt((b_tame%60)).ToString("F0"),ts);
				
				// While held, on every GUI event, the car brakes and gets reverse throttle -1.
				if(GUI.RepeatButton(new Rect(20,610,141,171),"",brake_btn)){
					brake_released = false;
					hbrake = true;
					gameObject.SendMessage("brake_set",true);
					vaxis = -1;gameObject.SendMessage("race_set",-1f);
				}else{
					// A RepeatButton only reports true while it is held. Its release is handled
					// once, on a Repaint event, and brake_released makes sure brake_set(false) and
					// race_set(1) are sent only once per release instead of on every GUI event.
					if(Event.current.type==EventType.Repaint){
						if(!brake_released){
							brake_released = true;
							hbrake = false;
							gameObject.SendMessage("brake_set",false);
							vaxis = 1;gameObject.SendMessage("race_set",1f);
						}
					}
				}
				
				// While held with reserve left, nitro is on and the reserve drains by elapsed
				// seconds times a per-level rate: a full 100 lasts about 10 s in race1, 14 s in
				// race2 and 25 s in race3. At 0 nitro turns off even with the button still held.
				if(GUI.RepeatButton(new Rect(35,470,119,119),"",nos_btn)){
					nos_released = false;
					if(nosq>0){
						noss = true;
						gameObject.SendMessage("nos_set",true);
							
						if(Application.loadedLevelName.Equals("race1")){
							nosq -= Time.deltaTime * 10;
						}else if(Application.loadedLevelName.Equals("race2")){
							nosq -= Time.deltaTime * 7;
						}else if(Application.loadedLevelName.Equals("race3")){
							nosq -= Time.deltaTime * 4;
						}
						
					}else{
						noss = false;
						gameObject.SendMessage("nos_set",false);
					}
				}else{
					// Nitro release is handled once, the same way as the brake release above.
					if(Event.current.type==EventType.Repaint){
						if(!nos_released){
							nos_released = true;
							noss = false;
							gameObject.SendMessage("nos_set",false);
						}
					}
				}
				
				if(GUI.Button(new Rect(35,317,122,113),"",reset_btn)){
					// lpos and lrot are taken from the car every Update, so this keeps the car's
					// position and heading, levels pitch and roll and stops all motion, righting a
					// flipped car where it stands.
					transform.position = lpos;
					
					Vector3 tempvar = transform.eulerAngles;
					tempvar.x = 0;
					transform.eulerAngles = tempvar;
					
					tempvar = transform.eulerAngles;
					tempvar.y = lrot;
					transform.eulerAngles = tempvar;
					
					tempvar = transform.eulerAngles;
					tempvar.z = 0;
					transform.eulerAngles = tempvar;
					
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
				}
			}else{
				if(num_tex != null)
				GUI.DrawTexture(new Rect(640-num_tex.width/2,400-num_tex.height/2,num_tex.width,num_tex.height),num_tex);
			}
		}
	}
	
	void Update () {
		// Each AI car finds its own lap count by object name and stops for good once it reaches
		// nol.
		if(gameObject.tag.Equals("ai_car_final")){
			if(gameObject.name.Equals("ai_car_final1")){
				if(lap1>=nol){
					gameObject.SendMessage("stop_car");
					isgc = true;
				}
			}else if(gameObject.name.Equals("ai_car_final2")){
				if(lap2>=nol){
					gameObject.SendMessage("stop_car");
					isgc = true;
				}
			}else if(gameObject.name.Equals("ai_car_final3")){
				if(lap3>=nol){
					gameObject.SendMessage("stop_car");
					isgc = true;
				}
			}
			
			if(!isgc){
				// race_press sends throttle and steer 0 every frame; a set turn flag then
				// overrides the steer in the same frame.
				if(brake_press){
					hbrake = true;
					gameObject.SendMessage("brake_set",true);
				}else if(race_press){
					hbrake = false;
					gameObject.SendMessage("brake_set",false);
					vaxis = 1;gameObject.SendMessage("race_set",1f);
					ai_steer = 0;gameObject.SendMessage("steer_set",(float)0);
				}
				if(left_turn){
					ai_steer = -1;gameObject.SendMessage("steer_set",-1f);
				}else if(rite_turn){
					ai_steer = 1;gameObject.SendMessage("steer_set",1f);
				}
			}else{
				// A stopped AI car is held with brakes on, throttle and steer at 0 and nitro off
				// on every frame.
				noss = false;
				gameObject.SendMessage("nos_set",false);
				vaxis = 0;gameObject.SendMessage("race_set",(float)0);
				ai_steer = 0;gameObject.SendMessage("steer_set",(float)0);
				hbrake = true;
				gameObject.SendMessage("brake_set",true);
			}
			// Keeps AI cars out of the player's timing and finish logic.
			return;
		}
		
		speed = rigidbody.velocity.magnitude*1.3f;
		Debug.Log(this.ffpos);
		
		// Saved every frame for the reset button.
		lpos = transform.position;
		lrot = transform.eulerAngles.y;
		
		// The lap timer runs only after the countdown, and not once the race is over or paused.
		if(!isgo && !isgp && gstart)
		tame += Time.deltaTime;

		// When the player finishes, the game ends with a win screen for first place, or the plain
		// position screen otherwise. isgo makes this run once, so isgo_display starts once.
		if(lap >= nol && !isgo){
			if(fpos==1){
				won=true;
				uad.SendMessage("call_uad");
			}else{
				won=false;
				uad.SendMessage("call_uad");
			}
			isgo = true;
			
			StartCoroutine(isgo_display());
		}
	}
}
