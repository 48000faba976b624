/*
 * Draws the play-screen overlay with Unity's immediate-mode GUI: a timer, score, two gauges driven
 * by Player.rest_air and Player.rest_food, a distance counter, the goal name with its flag, a
 * message strip and a full-screen fade box. Start sizes the gauges and the fade box, points the
 * "ArrowC" object at the goal collider and loads the flag texture. Update advances the two blink
 * counters and the tap_wait cycle, and OnGUI reads them and resets the blink counters. Most blocks
 * are laid out in reference units, scaled around the top-left corner by
 * Screen.width/MasterData.cmn_rWidth, then set back to the identity matrix.
 */
using UnityEngine;

/// <summary>
/// With ExecuteInEditMode, OnGUI also runs in the editor outside play mode.
/// </summary>
[ExecuteInEditMode]
public class PlayHUD : MonoBehaviour
{
	public GUIStyle styleKuuki;
	public GUIStyle styleKuuki2;
	public GUIStyle styleKuukiGauge;
	public GUIStyle styleKuufuku;
	public GUIStyle styleKuufuku2;
	public GUIStyle styleKuufukuGauge;
	public GUIStyle styleWhite;
	public GUIStyle stylePronto;
	public GUIStyle styleVamos;
	public GUIStyle styleLive;
	public GUIStyle styleLiveBG;
	/// <summary>
	/// Created in Start; OnGUI assigns it to styleLive and depends on Start having run first.
	/// </summary>
	GUIStyleState styleLiveState;
	public GUISkin jpSkin;
	public GUISkin enSkin;
	public GUIStyle styleMes;
	GUIStyleState styleMesState;
	MasterData mdata;
	
	/// <summary>
	/// Placeholder only; Start replaces it with the screen width minus 102 scaled reference units.
	/// </summary>
	public float gaugeWidth=Screen.width;
	public float anikuuki=0;
	public float anikuufuku=0;
	public GUIStyle styleColon;
	public GUIStyle styleTime;
	
	public GUIStyle styleScore;
	public GUIStyle styleScoop;
	public GUIStyle styleKm;
	public GUIStyle styleFlag;
	
	/// <summary>
	/// Screen height relative to a 1280-pixel reference, so a 1280-high screen gives 1.0.
	/// </summary>
	public static float height_rate;
	
	/// <summary>
	/// Slots 0 to 9 are indexed directly by a digit value, and slot 10 is drawn between minutes and
	/// seconds.
	/// </summary>
	public GUIStyle[] styleNums=new GUIStyle[12];
	
	void OnGUI(){
		// Recomputed every frame, so a change in screen size takes effect at once.
		height_rate=Screen.height/1280.0f;
		int s_fontSize = Screen.width/20;
		styleLive=new GUIStyle();
		styleLive.fontSize=s_fontSize;
		
		GameObject master = GameObject.Find("Masterdata");
		mdata = master.GetComponent<MasterData>();
		
		int lan=0;
		// A value of 0 selects the Japanese skin and messages; any other value selects English.
		if(MasterData.localdata_cmn[0]==0){
			GUI.skin = jpSkin;
			lan=0; // 0=日本語, 1=英語
		}else{
			GUI.skin = enSkin;
			lan=1; // 0=日本語, 1=英語
		}
		
		int s_tap_fontSize = Screen.width/20;
		styleMesState=new GUIStyleState();
		styleMesState.textColor=Color.white;
		styleMes=new GUIStyle();
		styleMes.fontSize=s_tap_fontSize;
		styleMes.normal=styleMesState;
		string msg_goal_jp=mdata.stringListCountryJp[PlayCtrl.lucky_goal_num];
		string msg_goal_en=mdata.stringListCountryEn[PlayCtrl.lucky_goal_num];
		
		if(Player.rest_air>=0.0f){
			// The gauge is sized in reference units, so scaling by k = Screen.width/cmn_rWidth
			// gives back pixels. For example, with gaugeWidth 610, k 2 and rest_air 50:
			// 50*600/2/100 = 150 units, drawn 300 pixels wide.
			styleKuukiGauge.fixedWidth=Player.rest_air*(gaugeWidth-10.0f)/(Screen.width/MasterData.cmn_rWidth)/100.0f;
			
		}else{
			styleKuukiGauge.fixedWidth=0.0f;
		}
		if(Player.rest_food>=0.0f){
			styleKuufukuGauge.fixedWidth=Player.rest_food*(gaugeWidth-10.0f)/(Screen.width/MasterData.cmn_rWidth)/100.0f;
			
		}else{
			styleKuufukuGauge.fixedWidth=0.0f;
		}
		
		GUI.BeginGroup(new Rect(0.0f, 0.0f, Screen.width, Screen.height));
			GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, Screen.height/2));
				GUILayout.Space(5.0f);
				
				Vector2 scr_pvt = new Vector2(Screen.width/MasterData.cmn_rWidth, Screen.width/MasterData.cmn_rWidth);
				Vector2 pvt_0_0 = Vector2.zero;
				GUIUtility.ScaleAroundPivot(scr_pvt,pvt_0_0);
				
				GUILayout.BeginHorizontal();
					GUILayout.Space(5.0f);
					GUILayout.Label("",styleTime);
					// Split into two-digit minutes and seconds; 754 gives 12:34, so digit slots 1,
					// 2, 10, 3, 4 are drawn.
					int time_int=PlayCtrl.playtime_i;
					int playtime_60min=time_int/60;
					int playtime_60sec=time_int%60;
					int playtime_60minh=playtime_60min/10;
					int playtime_60minl=playtime_60min%10;
					int playtime_60sech=playtime_60sec/10;
					int playtime_60secl=playtime_60sec%10;
					GUILayout.Label("",styleNums[playtime_60minh]);
					GUILayout.Label("",styleNums[playtime_60minl]);
					GUILayout.Label("",styleNums[10]);
					GUILayout.Label("",styleNums[playtime_60sech]);
					GUILayout.Label("",styleNums[playtime_60secl]);
					GUILayout.FlexibleSpace();
					
					// Takes the seven lowest decimal digits, least significant first; a score of
					// 3050 gives 0,5,0,3,0,0,0.
					int[] nn=new int[7];
					int n=(int)PlayCtrl.dig_score;
					int i;
					for(i=0;i<7;i++){
						nn[i]=n%10;
						n/=10;
					}
					GUILayout.Label("",styleScore);
					int be = 0;
					// Walks from the highest digit and starts drawing at the first non-zero one,
					// so 3050 draws 3,0,5,0. The i==0 case forces a single 0 when the score is
					// zero.
					for(i=6;i>=0;i--){
						if(nn[i]>0) be=1;
						if(i == 0) be=1;
						if(be == 1) GUILayout.Label("",styleNums[nn[i]]);
					}
					
					GUILayout.Space(5.0f);
					// Removes Screen.width minus Screen.width/k from the row's free width so the
					// right edge lands at Screen.width/k. After scaling by k, the right-aligned
					// score meets the screen edge.
					GUILayout.Space(Screen.width-(Screen.width/(Screen.width/MasterData.cmn_rWidth)));
				GUILayout.EndHorizontal();
				
				GUILayout.Space(5.0f);
				GUILayout.BeginHorizontal();
					GUILayout.Space(5.0f);
					int aniflag=0;
					// anikuuki rises 100 per second. Above 30 it wraps at 200 and shows the
					// alternate style from 100 on, so each style lasts 1 s. At 30 or below it
					// wraps at 40 and switches at 20, giving a faster 0.2 s blink.
					if(Player.rest_air>30){
						if(anikuuki>=100.0f){
							aniflag=1;
						}
						if(anikuuki>=200.0f){
							anikuuki=0.0f;
						}
					}else{
						if(anikuuki>=20.0f){
							aniflag=1;
						}
						if(anikuuki>=40.0f){
							anikuuki=0.0f;
						}
					}
					if(aniflag==0){
						GUILayout.Label("",styleKuuki);
					}else{
						GUILayout.Label("",styleKuuki2);
					}
					GUILayout.Space(5.0f);
					GUILayout.Label("",styleKuukiGauge);
					GUILayout.Space(5.0f);
					GUILayout.Space(Screen.width-(Screen.width/(Screen.width/MasterData.cmn_rWidth)));
				GUILayout.EndHorizontal();
				
				GUILayout.Space(5.0f);
				GUILayout.BeginHorizontal();
					GUILayout.Space(5.0f);
					int aniflag2=0;
					// Same blink timing as the row above, driven by rest_food and anikuufuku.
					if(Player.rest_food>30){
						if(anikuufuku>=100.0f){
							aniflag2=1;
						}
						if(anikuufuku>=200.0f){
							anikuufuku=0.0f;
						}
					}else{
						if(anikuufuku>=20.0f){
							aniflag2=1;
						}
						if(anikuufuku>=40.0f){
							anikuufuku=0.0f;
						}
					}
					if(aniflag2==0){
						GUILayout.Label("",styleKuufuku);
					}else{
						GUILayout.Label("",styleKuufuku2);
					}
					GUILayout.Space(5.0f);
					GUILayout.Button("",styleKuufukuGauge);
					GUILayout.Space(5.0f);
					GUILayout.Space(Screen.width-(Screen.width/(Screen.width/MasterData.cmn_rWidth)));
				GUILayout.EndHorizontal();
				
				GUILayout.Space(5.0f);
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.FlexibleSpace();
					GUILayout.Label("",styleScoop);
					// Same leading-zero suppression as the score, limited to five digits.
					int[] mm=new int[5];
					int m=(int)PlayCtrl.dig_distance;
					int j;
					for(j=0;j<5;j++){
						mm[j]=m%10;
						m/=10;
					}
					int bf = 0;
					for(j=4;j>=0;j--){
						if(mm[j]>0) bf=1;
						if(j == 0) bf=1;
						if(bf == 1) GUILayout.Label("",styleNums[mm[j]]);
					}
					GUILayout.Label("",styleKm);
					
					GUILayout.Space(5.0f);
					GUILayout.Space(Screen.width-(Screen.width/(Screen.width/MasterData.cmn_rWidth)));
				GUILayout.EndHorizontal();
				// Clears the scaling so the following areas start unscaled.
				GUI.matrix = Matrix4x4.identity;
			GUILayout.EndArea();
			
			GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, Screen.height/2)); // 国名
				GUILayout.Space((Screen.height/2-(375.0f*height_rate)));
				// Relies on the enum order: the goal name appears once the state is BRIEFING or
				// any later value.
				if(PlayCtrl.state>=PlayCtrl.PlayState.BRIEFING){
					styleLiveState.textColor=Color.white;
					styleLive.normal=styleLiveState;
					string flagname="";
					if(lan==0){
						flagname=msg_goal_jp;
					}else{
						flagname=msg_goal_en;
					}
					GUILayout.Space(10.0f);
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					// Must match the condition in Start, because styleFlag only gets a texture and
					// size when that test passes there.
					if(PlayCtrl.lucky_goal_num!=44 && PlayCtrl.lucky_goal_num!=49 && PlayCtrl.lucky_goal_num!=103 && PlayCtrl.lucky_goal_num<219)
						GUILayout.Label("",styleFlag);
					
					GUILayout.Label(flagname,styleLive);
					
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
				}
			GUILayout.EndArea();
			
			if(PlayCtrl.state==PlayCtrl.PlayState.LUCKYSPOT){
				string str="";
				if(lan==0){
					// In Japanese mode both names are shown on two lines; in English mode only the
					// English name is shown.
					str=""+msg_goal_jp+"\n"+msg_goal_en;
				}else{
					str=""+msg_goal_en+"\n";
				}
				
				GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, Screen.height)); // あなたのラッキーゴール
					// The offset is divided by k because the label's layout position is multiplied
					// by the matrix set just below when it is drawn.
					GUILayout.Space((Screen.height/2-(375.0f*height_rate))/(Screen.width/MasterData.cmn_rWidth));
					GUILayout.BeginHorizontal();
					GUIUtility.ScaleAroundPivot(scr_pvt,pvt_0_0);
					GUILayout.FlexibleSpace();
					GUILayout.Label(str,"luckySpot");
					GUILayout.FlexibleSpace();
					GUILayout.Space(Screen.width-(Screen.width/(Screen.width/MasterData.cmn_rWidth)));
					GUI.matrix = Matrix4x4.identity;
					GUILayout.EndHorizontal();
				GUILayout.EndArea();
				
				// tap_wait cycles from 0 to 1.8 s, so this prompt is visible for 1.5 s and hidden
				// for 0.3 s.
				if(tap_wait<=1.5f){
					GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, Screen.height)); // スタートオブジェクトからボタンを押してスタートしてください。
						GUILayout.Space(Screen.height/8*5/(Screen.width/MasterData.cmn_rWidth));
						GUILayout.BeginHorizontal();
						GUIUtility.ScaleAroundPivot(scr_pvt,pvt_0_0);
						GUILayout.FlexibleSpace();
						GUILayout.Label("","tap2Start");
						GUILayout.FlexibleSpace();
						GUILayout.Space(Screen.width-(Screen.width/(Screen.width/MasterData.cmn_rWidth)));
						GUI.matrix = Matrix4x4.identity;
						GUILayout.EndHorizontal();
					GUILayout.EndArea();
				}
			}
			
			GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, Screen.height)); // pronto
				GUILayout.Space(Screen.height/3/(Screen.width/MasterData.cmn_rWidth));
				GUILayout.BeginHorizontal();
				GUIUtility.ScaleAroundPivot(scr_pvt,pvt_0_0);
				GUILayout.FlexibleSpace();
				GUILayout.Label("",stylePronto);
				GUILayout.FlexibleSpace();
				GUILayout.Space(Screen.width-(Screen.width/(Screen.width/MasterData.cmn_rWidth)));
				GUI.matrix = Matrix4x4.identity;
				GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
			GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, Screen.height)); // vamos
				GUILayout.Space(Screen.height/3/(Screen.width/MasterData.cmn_rWidth));
				GUILayout.BeginHorizontal();
				GUIUtility.ScaleAroundPivot(scr_pvt,pvt_0_0);
				GUILayout.FlexibleSpace();
				GUILayout.Label("",styleVamos);
				GUILayout.FlexibleSpace();
				GUILayout.Space(Screen.width-(Screen.width/(Screen.width/MasterData.cmn_rWidth)));
				GUI.matrix = Matrix4x4.identity;
				GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
			GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, Screen.height));
			// Places the background strip s_fontSize/3 above the message line drawn below, with a
			// height of twice the font size.
			GUILayout.Space(Screen.height-200.0f*height_rate-s_fontSize/3);
			GUILayout.BeginHorizontal();
			styleLiveBG.fixedWidth=Screen.width;
			styleLiveBG.fixedHeight=s_fontSize*2;
			GUILayout.Label("",styleLiveBG);
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
			string liveon="";
			styleLiveState.textColor=Color.white;
			styleLive.normal=styleLiveState;
			if(PlayCtrl.state>=PlayCtrl.PlayState.BRIEFING && PlayCtrl.livemes>=0){
				// The message is picked by the [livemes, livemes_var] pair; a negative livemes
				// shows nothing.
				liveon=mdata.stringLiveMes[PlayCtrl.livemes,PlayCtrl.livemes_var];
				// Message 16 shows the score text instead of a table entry, and it is the only
				// message kept in English mode.
				if(PlayCtrl.livemes==16){
					liveon=PlayCtrl.livemes_score;
				}
				if(lan==1 && PlayCtrl.livemes!=16){
					liveon="";
				}
				
			}
			
			GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, Screen.height));
				GUILayout.Space(Screen.height-200.0f*height_rate);
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label(""+liveon,styleLive);
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
			GUILayout.EndArea();
		GUI.EndGroup();
		
		GUI.BeginGroup(new Rect(0.0f, 0.0f, Screen.width, Screen.height));
			// PlayCtrl.whiteout sets the alpha of the full-screen styleWhite box, whose size Start
			// sets to the whole screen.
			GUI.color=new Color(255,255,255,PlayCtrl.whiteout);
			GUI.Box(new Rect(0.0f, 0.0f, Screen.width, Screen.height),"",styleWhite);
		GUI.EndGroup();
		
		
	}
	
	
	/// <summary>
	/// Static, so it is shared by every PlayHUD instance; Start resets it to 0.
	/// </summary>
	static float tap_wait=0.0f;
	
	
	// Use this for initialization
	void Start () {
		anikuuki=0.0f;
		anikuufuku=0.0f;
		
		// Leaves 102 reference units, scaled to pixels, for the icon and margins beside each
		// gauge.
		gaugeWidth=Screen.width-(102*(Screen.width/MasterData.cmn_rWidth));
		styleKuukiGauge.fixedWidth=gaugeWidth;
		styleKuufukuGauge.fixedWidth=gaugeWidth;
		styleWhite.fixedWidth=Screen.width;
		styleWhite.fixedHeight=Screen.height;
		
		styleLiveState=new GUIStyleState();
		styleLiveState.textColor=Color.white;
		
		GameObject master = GameObject.Find("Masterdata");
		mdata = master.GetComponent<MasterData>();
		string goal_object_name = mdata.stringGoalCollider[PlayCtrl.lucky_goal_num];
		GameObject goal = GameObject.Find(goal_object_name);
		// Converts the goal's polar angle from radians to degrees and adds 90. A goal at (0, 5)
		// gives atan2 = 90°, so the arrow rotates 180° about z.
		float angle=90+(Mathf.Atan2(goal.transform.position.y, goal.transform.position.x)*(360.0f/(Mathf.PI*2)));
		GameObject arrow = GameObject.Find("ArrowC");
		// Moves the arrow onto the goal position at z = 1 while keeping the goal's x and y.
		arrow.transform.position=new Vector3(goal.transform.position.x, goal.transform.position.y, 1.0f);
		arrow.transform.rotation=Quaternion.Euler(0.0f,0.0f,angle);
		
		tap_wait=0.0f;
		
		if(PlayCtrl.lucky_goal_num!=44 && PlayCtrl.lucky_goal_num!=49 && PlayCtrl.lucky_goal_num!=103 && PlayCtrl.lucky_goal_num<219){
			// Zero-pads the number to three digits: 7 loads "Image/Flag/007", 42 loads "042" and
			// 150 loads "150".
			styleFlag.normal.background=Resources.Load<Texture2D>("Image/Flag/"+((PlayCtrl.lucky_goal_num>=100)?"":"0")+((PlayCtrl.lucky_goal_num>=10)?"":"0")+PlayCtrl.lucky_goal_num);
			int s_fontSize = Screen.width/20;
			styleFlag.fontSize=s_fontSize;
			styleFlag.fixedWidth=MasterData.flagW*(Screen.width/MasterData.cmn_rWidth);
			styleFlag.fixedHeight=MasterData.flagH*(Screen.width/MasterData.cmn_rWidth);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Both counters advance 100 per second; OnGUI resets them, with a threshold that depends
		// on the remaining amount.
		anikuuki+=Time.deltaTime*100.0f;
		anikuufuku+=Time.deltaTime*100.0f;
		
		
		tap_wait+=Time.deltaTime;
		// Subtracting 1.8 instead of zeroing keeps the overshoot, so the cycle does not drift at
		// uneven frame rates.
		if(tap_wait>=1.8f){
			tap_wait-=1.8f;
		}
	}
	
	/// <summary>
	/// Returns the angle of the vector from (bx, by) to (ax, ay) in radians, from -π to π.
	/// </summary>
	public float GetAngle(float ax, float ay, float bx, float by){ 
		float x = ax - bx;
		float y = ay - by; 
		return Mathf.Atan2(y, x);
	} 
	
}
