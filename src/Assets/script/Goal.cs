/*
 * Runs the arrival screen shown after a dig, using the static arrival index and results held in
 * MasterData. Awake sets the camera and picks the starting view from MasterData.from_result and
 * from_list. When the screen comes from the list, Awake also calls goalbg_set, which writes the
 * background file, background number and BGM into MasterData. Start reads those values to build
 * the background, flag and photo sprites, and it computes the rank. Update animates the dancers
 * and pulses the buttons. OnGUI draws one of four views chosen by the static dispmode, and
 * full-screen taps or TouchButton move between views or load other scenes.
 */
using UnityEngine;

public class Goal : MonoBehaviour {
 GameObject tmpObj; // サポートロボット
 GameObject dspObj; // サポートロボットが指さしているもの
 
 GameObject tmpObj1; // ARRIVAL看板
 GameObject dspObj1; // ARRIVAL看板という文字
 GameObject tmpObj2; // 国旗
 GameObject dspObj2; // 国旗
 
 public GUIStyle styleStart;
 public GUIStyle styleMes;
 public GUIStyle styleMesBG;
 public GUIStyle styleBlack;
 public GUIStyle styleRank;
 public GUIStyle styleIconDistance;
 public GUIStyle styleIconTime;
 public GUIStyle styleIconScore;
 /// <summary>
 /// Entries 0 to 9 are used as digit glyphs for the distance, score and time readouts, and entry 10
 /// is drawn between minutes and seconds.
 /// </summary>
 public GUIStyle[] styleNums = new GUIStyle[12];
 /// <summary>
 /// Recreated on every OnGUI call and swapped between yellow, white and black before each block of
 /// text is drawn.
 /// </summary>
 GUIStyleState styleMesState;
 public GUIStyle styleKm;
 
 public GUISkin jpSkin;
 public GUISkin enSkin;
 MasterData mdata;
 /// <summary>
 /// Seconds accumulated by Update. Start resets it only for arrival 82, where it times the dancer
 /// entrance and the dance changes.
 /// </summary>
 public static float anitime = 0.0f;
 
  // Goal画面の状態の列挙型
  public enum GoalState{
    DIG,		// 掘り起こしフェーズ
		WHITEIN,	// ホワイトイン中
		JUMP,		// ジャンプ中
		WAIT1,		// 国情報表示中
		WAIT2,		// 国情報表示中
    END,		// 終わり
  }
  public static GoalState state = GoalState.DIG;
	/// <summary>
	/// View selector. 0 is the arrival info with its message band, 1 is the result record, 2 is the
	/// arrival info reached from the travel list, and 3 is the credits sequence.
	/// </summary>
	public static int dispmode;
	/// <summary>
	/// Ranges from 0 to 9 by score threshold, or is 10 or 11 for special arrivals. OnGUI turns it
	/// into the style name resultRank01 to resultRank12.
	/// </summary>
	public static int assessment;			// 評価
	Camera cam;
	/// <summary>
	/// Screen height relative to a 1280-pixel reference; a 1920-pixel-high screen gives 1.5.
	/// </summary>
	public static float height_rate;
	/// <summary>
	/// Top offset of the scrolling credits in GUI pixels. It starts at Screen.height and falls by
	/// 100 per second.
	/// </summary>
	static float staff_roll_y;
	static float staff_roll_wait;
	/// <summary>
	/// Credits phase: 0 scrolls, 1 fades in, 2 holds for 6 s, 3 fades out, and 4 waits 2 s before
	/// returning to view 1.
	/// </summary>
	static int staff_roll_mode;
	/// <summary>
	/// Gray level from 0 to 255 for the closing text. It changes by 1 per OnGUI call rather than
	/// per second, so the fade length depends on how often OnGUI runs.
	/// </summary>
	static int staff_roll_color;
	
	/// <summary>
	/// Time accumulator for the 0.6-second button pulse in Update.
	/// </summary>
	static float beat;

 //----------------
 // 画面描画呼び出し
 //----------------
 void OnGUI()
 {
	// Recomputed on every call so the layout follows the current screen size.
	height_rate = Screen.height/1280f;
	
	 int m_lang = 0;
	 // A value of 0 in localdata_cmn[0] selects the Japanese skin. m_lang then chooses every text
	 // table and label below.
	 if(MasterData.localdata_cmn[ 0 ] ==0){			// 日本語
		GUI.skin = jpSkin;
		m_lang = 0;
		}
	 else{																				// 英語
		GUI.skin = enSkin;
		m_lang = 1;
		}
	 
		// ローリング時の画面タッチで終了
		if(dispmode == 3){
		// An invisible full-screen button. Tapping during the credits jumps straight to the record
		// view and stops the BGM.
		if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, styleStart) )
		{
			dispmode = 1;
			GameObject.Find("Masterdata").GetComponent<MasterData>().sndStopBGM();
			}
		}

	 
		// A tap on the arrival view hides the dancers, stops and clears both confetti systems, and
		// moves the memo window off screen before switching to the record view. Because the
		// dispmode 3 check runs earlier in this call, the tap that starts the credits is not also
		// read as a credits skip.
		if(dispmode == 0){
		if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, styleStart) )
		{
			dispmode = 1;
			GameObject.Find("anime_dancers").transform.position = new Vector3(0, -20, 2);
			GameObject.Find("ConfettiFast").GetComponent<SortingLayerSetter>().myParticleSystem.Stop();
			GameObject.Find("ConfettiSlow").GetComponent<SortingLayerSetter>().myParticleSystem.Stop();
				
			GameObject.Find("ConfettiFast").GetComponent<SortingLayerSetter>().myParticleSystem.Clear();
			GameObject.Find("ConfettiSlow").GetComponent<SortingLayerSetter>().myParticleSystem.Clear();
				
			GameObject.Find("wnd_memo").transform.position = new Vector3(-10, 2.5f, 5);
			// 最終ステージクリア時はスタッフロール開始
			if( MasterData.arrive == 82){
				// The credits begin with their top at the bottom edge of the screen, so they
				// scroll in from below.
				staff_roll_y = Screen.height;
				staff_roll_mode = 0;
				dispmode = 3;
				GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlayBGM( 2 ,true);
				}
		}
		}
		
		// Listボタン
		if(dispmode == 2)
		if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, styleStart) )
		{
			// In the list view, any tap returns to the TravelsList scene with BGM 3 looping.
			GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlayBGM( 3 , true);
			Application.LoadLevel("TravelsList");
		}
		
		mdata = GameObject.Find( "Masterdata").GetComponent<MasterData>();
		
		// Integer division happens first. A 720-pixel-wide screen gives 36 for both values, with
		// wh holding the same value as a float.
		int fontsize = Screen.width/20;
		float wh = Screen.width/20;
		
		styleMesState = new GUIStyleState();
		styleMesState.textColor = Color.yellow;
		// Replaces the inspector-assigned styleMes with a fresh style on each call, so only the
		// font size and text colour set here take effect.
		styleMes = new GUIStyle();
		styleMes.fontSize = fontsize;
		styleMes.normal = styleMesState;
		
		// These messages are sent on every OnGUI call, so the three menu buttons follow dispmode:
		// they get 1 in views 0 and 2 and 0 in view 1.
		if(dispmode == 0 || dispmode == 2){
		GameObject.Find("btn_diary").SendMessage( "ChangeHyde", 1f );
		GameObject.Find("btn_retry").SendMessage( "ChangeHyde", 1f );
		GameObject.Find("btn_end").SendMessage( "ChangeHyde", 1f );
		}
		if(dispmode == 1){
		GameObject.Find("btn_diary").SendMessage( "ChangeHyde", 0f );
		GameObject.Find("btn_retry").SendMessage( "ChangeHyde", 0f );
		GameObject.Find("btn_end").SendMessage( "ChangeHyde", 0f );
		
		GameObject.Find("wnd_memo").transform.position = new Vector3(-10, 2.5f, 5);
		}
		
if(dispmode == 0 || dispmode == 2){
	string country1 = string.Empty;
	string country2 = string.Empty;
	string countryEn1 = string.Empty;
	string countryEn2 = string.Empty;
	// In Japanese, the Japanese names go on top and the English names are added beneath. In
	// English, countryEn1 and countryEn2 stay empty, so their rows are skipped.
	if(m_lang == 0){
		country1 = mdata.stringGoalCountryJp[ MasterData.arrive,0];
		country2 = mdata.stringGoalCountryJp[ MasterData.arrive,1];
		countryEn1 = mdata.stringGoalCountryEn[ MasterData.arrive,0];
		countryEn2 = mdata.stringGoalCountryEn[ MasterData.arrive,1];
		}else{
		country1 = mdata.stringGoalCountryEn[ MasterData.arrive,0];
		country2 = mdata.stringGoalCountryEn[ MasterData.arrive,1];
		}
	
	var capital = string.Empty;
	var capitalEn = string.Empty;
	if(m_lang == 0){
		capital = mdata.stringGoalCapitalJp[ MasterData.arrive];
		// Only the Japanese layout fills capitalEn. It holds the English capital as orange rich
		// text under the Japanese one.
		capitalEn = "<color=#ff7f00ff>"+ mdata.stringGoalCapitalEn[ MasterData.arrive] + "</color>";
		}else{
		capital = mdata.stringGoalCapitalEn[ MasterData.arrive];
		}
	// A blue prefix label is added only when both the capital and the first country name exist.
	// Arrival 4 gets the capital in black with no prefix.
	if(capital != string.Empty && country1 != string.Empty){
		if(MasterData.arrive != 4){
		capital = "<color=#0000ffff>" + ( (m_lang!=0)?"Capital:":"首都：") + "</color><color=#000000ff>" + capital + "</color>";
		}else{
		capital = "<color=#000000ff>" + capital + "</color>";
		}
		}
		
	GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
	
	GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
	// Places the name block above the vertical center. A 1280x720 screen gives wh 36, so the space
	// is 640 - 432 + 10 = 218.
	GUILayout.Space( (Screen.height/2-wh*12) + 10 );
	// A paired palette. Index n picks the main name colour from fontcol and the English sub-name
	// colour from fontcol2, and both arrays have 11 entries.
	var fontcol = new string[]{ "ffffffff","ffffffff","000000ff","fe6c00ff","3f5e7dff","04bee6ff","000000ff","000000ff","d64d4dff","6e3613ff","f746c7ff"};
	var fontcol2 =  new string[]{ "ffff00ff","ffff00ff","ff0000ff","000000ff","000000ff","b005ffff","6c0000ff","ffea00ff","3f5e7dff","c2a400ff","00ddacff"};
	var n = 0;
         
	 // Maps the goal photo name to a palette index, with 1 as the default. No case yields 0.
	 switch ( mdata.stringGoalPhoto[ MasterData.arrive ]){
	 case "goal_021":
		n=2;
		break;
	 case "goal_023":
		n=2;
		break;
	 case "goal_028":
		n=2;
		break;
	 case "goal_050":
		n=2;
		break;
	 case "goal_061":
		n=2;
		break;
	 case "goal_079":
		n=2;
		break;
	 case "goal_161":
		n=2;
		break;
	 case "goal_165":
		n=2;
		break;
	 case "goal_174":
		n=2;
		break;
	 case "goal_175":
		n=2;
		break;
	 case "goal_177":
		n=2;
		break;
	 case "goal_197":
		n=2;
		break;
	 case "asia2":
		n=2;
		break;
	 case "asia4":
		n=2;
		break;
	 case "asia6":
		n=2;
		break;
	 case "usa1":
		n=2;
		break;
		 
	 case "euro3":
		n=3;
		break;
	 case "goal_035":
		n=4;
		break;
	 case "oceania2":
		n=5;
		break;
	 case "goal_103":
		n=5;
		break;
	 case "asia1":
		n=6;
		break;
	 case "asia5":
		n=6;
		break;
	 case "asia8":
		n=6;
		break;
	 case "euro2":
		n=6;
		break;
	 case "south2":
		n=6;
		break;
	 case "africa1":
		n=6;
		break;
	 case "island":
		n=6;
		break;
		
	 case "goal_029":
		n=6;
		break;
	 case "goal_042":
		n=6;
		break;
	 case "goal_051":
		n=6;
		break;
	 case "goal_106":
		n=6;
		break;
	 case "goal_163":
		n=6;
		break;
	 case "goal_164":
		n=6;
		break;
	 case "goal_031":
		n=7;
		break;
	 case "euro1":
		n=8;
		break;
	 case "south1":
		n=9;
		break;
	 case "asia7":
		n=10;
		break;
	 default:
		n=1;
		break;
	 }
	 
	 // Arrival 220 is forced to palette 2. Arrival 224 also matches here, but the next check
	 // overwrites it, so it ends at 6.
	 if(MasterData.arrive == 220 ||MasterData.arrive == 224 ){
		 n = 2;
		 }
		 
	 if(MasterData.arrive == 224 ){
		 n = 6;
		 }

	var fcol = fontcol[n];
	var fcol2 = fontcol2[n];
	
	 // 国
	 if(country1 != string.Empty){
	 	GUILayout.Space( wh );
	 	GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label( "<color=#"+fcol+">" + country1 + "</color>", styleMes);
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		}
		
	 // 国英語
	 if(country2 != string.Empty){
		GUILayout.Space(-10);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label( "<color=#"+fcol+">" + country2 + "</color>", styleMes);
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		}
	 // 国英語
	 if(countryEn1 != string.Empty){
		GUILayout.Space(-10);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label( "<color=#"+fcol2+">" + countryEn1 + "</color>", styleMes);
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		}
	 // 国英語
	 if(countryEn2 != string.Empty){
		GUILayout.Space(-10);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label( "<color=#"+fcol2+">" + countryEn2 + "</color>", styleMes);
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		}
		
	 GUILayout.EndArea();
	 
	 // A second area lays out the capital block independently, starting 10 pixels below the
	 // vertical center.
	 GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
	 GUILayout.Space( (Screen.height/2) + 10 );
	 // 首都
	 GUILayout.BeginHorizontal();
	 GUILayout.FlexibleSpace();
	 GUILayout.Label( " "+capital+" ", styleMes);
	 GUILayout.FlexibleSpace();
	 GUILayout.EndHorizontal();
	 
	 // 国英語
	 GUILayout.Space(-10);
	 GUILayout.BeginHorizontal();
	 GUILayout.FlexibleSpace();
	 GUILayout.Label( " "+capitalEn+" ", styleMes);
	 GUILayout.FlexibleSpace();
	 GUILayout.EndHorizontal();
	

	// 到着日
	if(MasterData.arrive < 217){
	 GUILayout.Space(-10);
	 GUILayout.BeginHorizontal();
	 GUILayout.FlexibleSpace();
	 GUILayout.Label( "<color=#000000ff>"+ ((m_lang!=0)?"Arrival ":"到达日　")+MasterData.localdata_goal_date[ MasterData.arrive ] + "</color>", styleMes);
	 // Right padding of 20 design units, scaled by screen width over MasterData.cmn_rWidth.
	 GUILayout.Space( 20 * (Screen.width / MasterData.cmn_rWidth) );
	 GUILayout.EndHorizontal();
	}



	 GUILayout.EndArea();
	
	 // メモウィンドウの白フレーム
	 if(dispmode == 0 ){
	 GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
	 // Places the band above the bottom edge. With a height_rate of 1 and a fontsize of 36, the
	 // offset is 1280 - 200 - 12 = 1068.
	 GUILayout.Space( (Screen.height - 200*height_rate) - (fontsize /3) );
	 GUILayout.BeginHorizontal();
	 styleMesBG.fixedWidth = Screen.width;
	 styleMesBG.fixedHeight = wh * 2;
	 GUILayout.Label( string.Empty, styleMesBG );
	 GUILayout.EndHorizontal();
	 GUILayout.EndArea();
	 
	 styleMesState.textColor = Color.white;
	 styleMes.normal = styleMesState;
	 GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
	 GUILayout.Space( (Screen.height - 200*height_rate) );
	 var minfo = string.Empty;
	 var minfoJp = new string[]{"祝辞：和大家是好朋友哦\0",
			"祝辞：噢！又见面了呢！\0",
			"祝辞：欢迎回来！\0\0\0\0",
			"祝辞：我也、喜欢你…\0\0\0\0\0\0",
			};
	 var minfoEn = new string[]{"Comments:It's a small world after all!",
			"Comments:I know you. You know me?",
			"Comments:Welcome back amigo and amiga!",
			"Comments:I think,you really like here.",
			};

	 // Arrivals 217, 218, 219, 221 and 222 show fixed text. Every other arrival picks a greeting
	 // by how many times it has been reached.
	 switch( MasterData.arrive ) {
	 case 217:
		 minfo = "生命值就是你的能量，还能继续！\0";
		break;
	 case 218:
		 minfo = "生命值就是你的能量，还能继续！\0";
		break;
	 case 219:
		 minfo = "宇宙船";
		break;
	 case 221:
		 minfo = "玉匣\0";
		break;
	 case 222: // 地底王国
		 minfo = "地底王国";
		break;
	 default:
	 	// The visit count is clamped to the range 1 to 4 before indexing, so 0 uses the first
	 	// entry and 7 uses the fourth.
	 	var city_cnt = MasterData.localdata_goal_cnt[ MasterData.arrive ];
		 // 到着回数
		 if( city_cnt > 4 ) city_cnt = 4;
		 if( city_cnt == 0 ) city_cnt = 1;
		
		 if( m_lang == 0) {
		 	 minfo = minfoJp[city_cnt-1];
		 }else{
		 	 minfo = minfoEn[city_cnt-1];
		 }
		break;
		}
		
	 GUILayout.BeginHorizontal();
	 GUILayout.FlexibleSpace();
	 GUILayout.Label( minfo, styleMes );
	 GUILayout.FlexibleSpace();
	 GUILayout.EndHorizontal();
	 GUILayout.EndArea();
	}
	
	
	// 日本キャラ用
	if(m_lang == 0){
		styleMesState.textColor = Color.black;
		styleMes.normal = styleMesState;
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		cam = gameObject.GetComponent<Camera>();
		var pos = cam.WorldToScreenPoint( new Vector3(0, -1.85f, 1) );
		Debug.Log("scrPosY="+pos.y);
		GUILayout.Space( Screen.height - pos.y );
		 var memo = mdata.stringGoalMemo[ MasterData.arrive ];
		 GUILayout.BeginHorizontal();
		 GUILayout.Space(30 * (Screen.width / MasterData.cmn_rWidth));
		 GUILayout.Label( memo, styleMes );
		 GUILayout.EndHorizontal();
		 GUILayout.EndArea();
		 
		 GameObject.Find("wnd_memo").transform.position = new Vector3(0,-2.5f, 5);
		
		}else{
		GameObject.Find("wnd_memo").transform.position = new Vector3(-10, 2.5f, 5);
		}
		GUI.EndGroup();
		
		// The goal BGM is requested only while goal_stat is 0. goalbg_set sets goal_stat to 10, 2
		// or 1, so this call is skipped once goalbg_set has run.
		if(MasterData.goal_stat == 0)
		GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlayBGM( (int)MasterData.goal_bgm , false);
	}else
	
	
	// 記録レイアウト
	if(dispmode == 1){

	// On every call in the record view, the photo frame is moved off screen and the result frame
	// onto it.
	GameObject goalobj = GameObject.Find("photoframe");
	goalobj.transform.position = new Vector3(-10, 1.49f, 5);
	GameObject result = GameObject.Find("resultframe");
	result.transform.position = new Vector3(0, 1.49f, 5);
	styleMesState.textColor = Color.white;
	styleMes.normal = styleMesState;
	
	GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
	GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
	// All later GUI in this group is scaled by screen width over cmn_rWidth, so the numbers that
	// follow are in design units. Pixel offsets from the camera are divided by the same ratio to
	// convert them. The matrix is reset after the group so the scaling does not leak into other
	// GUI.
	Vector2 new_scale = new Vector2(Screen.width / MasterData.cmn_rWidth, Screen.width / MasterData.cmn_rWidth);
    Vector2 old_pivot = Vector2.zero;  // We wish to scale to a 0, 0 pivot.
    GUIUtility.ScaleAroundPivot(new_scale, old_pivot);
	
		cam = gameObject.GetComponent<Camera>();
		var pos = cam.WorldToScreenPoint( new Vector3(0, 2.5f, 1) );
		GUILayout.Space( (Screen.height - pos.y)/(Screen.width / MasterData.cmn_rWidth) );
	
	// 距離
	GUILayout.BeginHorizontal();
	GUILayout.Space(30 * (Screen.width / MasterData.cmn_rWidth));
	GUILayout.Label(string.Empty, "iconDistance");
	GUILayout.FlexibleSpace();
	// Splits the distance into five digits, lowest first, then draws from the highest, skipping
	// leading zeros while always drawing the ones digit. For 307, j is [7,0,3,0,0] and the glyphs
	// drawn are 3, 0, 7.
	int h = (int)MasterData.dig_dist;
	int[] j = new int[5];
	for( var i = 0; i < 5; i++ ){
	 j[i] = h%10;
	 h /= 10;
	}
	int f = 0;
	for( var i = 4; i >= 0; i--){
	 if(j[i] > 0) f = 1;
	 if(i == 0) f = 1; // 位は０を表示
	 if(f == 1)
		GUILayout.Label(string.Empty, styleNums[j[i]]);
	}
	GUILayout.Label(string.Empty, styleKm);
	GUILayout.Space(30 * (Screen.width / MasterData.cmn_rWidth));
	GUILayout.Space(Screen.width - (Screen.width / (Screen.width / MasterData.cmn_rWidth)) );
	GUILayout.EndHorizontal();
	GUILayout.Space(10 * (Screen.width / MasterData.cmn_rWidth));
	
	// タイム
	GUILayout.BeginHorizontal();
	GUILayout.Space(30 * (Screen.width / MasterData.cmn_rWidth));
	GUILayout.Label(string.Empty, "iconTime");
	GUILayout.FlexibleSpace();
	// Formats playtime_i seconds as mm:ss; 125 gives the digits 0,2 and 0,5 with the separator
	// glyph between them.
	var mi = PlayCtrl.playtime_i/60;
	var se = PlayCtrl.playtime_i%60;
	var mi10 = mi/10;
	var mi1 = mi%10;
	var se10 = se/10;
	var se1 = se%10;
	GUILayout.Label(string.Empty, styleNums[mi10]);
	GUILayout.Label(string.Empty, styleNums[mi1]);
	GUILayout.Label(string.Empty, styleNums[10]);
	GUILayout.Label(string.Empty, styleNums[se10]);
	GUILayout.Label(string.Empty, styleNums[se1]);
	GUILayout.Space(30 * (Screen.width / MasterData.cmn_rWidth));
	GUILayout.Space(Screen.width - (Screen.width / (Screen.width / MasterData.cmn_rWidth)) );
	GUILayout.EndHorizontal();
	GUILayout.Space(10 * (Screen.width / MasterData.cmn_rWidth));
	
	// スコア
	GUILayout.BeginHorizontal();
	GUILayout.Space(30 * (Screen.width / MasterData.cmn_rWidth));
	GUILayout.Label(string.Empty, "iconScore");
	GUILayout.FlexibleSpace();
	// Same scheme as the distance readout, but with seven digits. A score of 12000 draws 1, 2, 0,
	// 0, 0.
	h = (int)MasterData.dig_score;
	j = new int[7];
	for( var i = 0; i < 7; i++ ){
	 j[i] = h%10;
	 h /= 10;
	}
	f = 0;
	for( var i = 6; i >= 0; i--){
	 if(j[i] > 0) f = 1;
	 if(i == 0) f = 1; // 位は０を表示
	 if(f == 1)
		GUILayout.Label(string.Empty, styleNums[j[i]]);
	}
	GUILayout.Label(string.Empty, "resultPts");
	GUILayout.Space(30 * (Screen.width / MasterData.cmn_rWidth));
	GUILayout.Space(Screen.width - (Screen.width / (Screen.width / MasterData.cmn_rWidth)) );
	GUILayout.EndHorizontal();
	GUILayout.EndArea();
	
	GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
	cam = gameObject.GetComponent<Camera>();
	pos = cam.WorldToScreenPoint( new Vector3(0,-0.4f, 1) );
	GUILayout.Space( (Screen.height - pos.y)/(Screen.width / MasterData.cmn_rWidth) );
	GUILayout.BeginHorizontal();
	GUILayout.FlexibleSpace();
	GUILayout.Label(string.Empty, styleRank);
	GUILayout.FlexibleSpace();
	GUILayout.Space(Screen.width - (Screen.width / (Screen.width / MasterData.cmn_rWidth)) );
	GUILayout.EndHorizontal();
	GUILayout.EndArea();
	
	GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
	cam = gameObject.GetComponent<Camera>();
	pos = cam.WorldToScreenPoint( new Vector3(0, -0.5f, 1) );
	GUILayout.Space( (Screen.height - pos.y)/(Screen.width / MasterData.cmn_rWidth) );
	GUILayout.BeginHorizontal();
	GUILayout.FlexibleSpace();
	// Adds a leading zero for one-digit values: an assessment of 0 gives resultRank01 and 10 gives
	// resultRank11.
	GUILayout.Label(string.Empty, "resultRank" + ((assessment+1>=10)?string.Empty:"0")+(assessment+1));
	GUILayout.FlexibleSpace();
	GUILayout.Space(Screen.width - (Screen.width / (Screen.width / MasterData.cmn_rWidth)) );
	GUILayout.EndHorizontal();
	GUILayout.EndArea();
		
	GUI.EndGroup();
	GUI.matrix = Matrix4x4.identity;
	
	}else
	if(dispmode == 3){
	// The loop below reads exactly 50 entries, so this list has to keep at least 50. The trailing
	// blanks extend the scroll.
	var lstaffroll = new string[]{
		"THE BRAZIL",
		string.Empty,
		"PRODUCER/DIRECTOR","TARO YAMADA",
		string.Empty,
		"PROGRAMER","KENTO ARAI",
		string.Empty,
		"SOUND COMPOSER","EMI SUZUKI ",
		string.Empty,
		"GRAPHIC DESIGNER","TARO YAMADA",
		string.Empty,
		"SPECIAL THANKS","KOJI TANAKA",
		"RYO ITO","MAI SATO","NANAMI","MOMOCHAN",
		string.Empty,
		"AND YOU･･･",
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty
	};
	
	var lend = new string[]{
		"Many Thanks from BRAZIL",
		string.Empty,
		"Your journey has just begun･･･",
		"The world is in your hands.",
		string.Empty,
		string.Empty,
		"(C)2014 Sysavo Inc.",
	};
	
	GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height) );
	GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
	GUI.color = new Color(0, 0, 0, 1.0f);
	// Paints the full-screen black backdrop that styleBlack was sized for in Start.
	GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty , styleBlack);
	GUILayout.EndArea();

	// 上へスクロールするスタッフロール
	if( staff_roll_mode == 0){
	GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
	// The credits block moves up at 100 pixels per second and ends once its offset passes -1380.
	// On a 1280-pixel screen that takes (1280 + 1380) / 100 = 26.6 s.
	GUILayout.Space( (int)staff_roll_y );
	for( var i = 0; i < 50; i++){
	GUILayout.Space( 5 );
	GUILayout.BeginHorizontal();
	GUILayout.FlexibleSpace();
	GUILayout.Label( "<color=#ffffffff>"+lstaffroll[i]+"</color>", styleMes, GUILayout.MinHeight(50));
	GUILayout.FlexibleSpace();
	GUILayout.EndHorizontal();
	GUILayout.Space( 5 );
	}
	
	GUILayout.EndArea();
	staff_roll_y -= Time.deltaTime * 100;
	
	// 終わったら中央へ停止
	if( staff_roll_y < -1380){
	staff_roll_mode ++;
	staff_roll_wait = 0f;
	staff_roll_color = 0;
	}
	}else{
		// 文字が出る
		if(staff_roll_mode == 1){
		// Fade-in, hold, fade-out and wait run in turn. Each phase bumps staff_roll_mode once its
		// limit is reached, and the last one returns to the record view.
		staff_roll_color ++;
		if(staff_roll_color > 255) {
			staff_roll_color = 255;
			staff_roll_mode ++;
			}
		}
		// 表示したまま
		if(staff_roll_mode == 2){
		staff_roll_wait += Time.deltaTime;
		if(staff_roll_wait > 6f){
			staff_roll_mode ++;
			}
		}
		
		// 文字が消える
		if(staff_roll_mode == 3){
		staff_roll_color --;
		if(staff_roll_color < 0) {
			staff_roll_color = 0;
			staff_roll_mode ++;
			staff_roll_wait = 0f;
			}
		}
		// 表示したまま
		if(staff_roll_mode == 4){
		staff_roll_wait += Time.deltaTime;
		if(staff_roll_wait > 2f){
			staff_roll_mode ++;
			dispmode = 1;
			GameObject.Find("Masterdata").GetComponent<MasterData>().sndStopBGM();
			}
		}
		
		// The closing text is drawn only in phases 1 to 3. The gray level becomes a hex triple, so
		// 128 gives 808080, with alpha ff appended in the tag.
		if(dispmode != 1 && staff_roll_mode <= 3){
		// カラーコード
		var wk = staff_roll_color.ToString("x2");
		var hex = wk + wk + wk;
		if(hex.Equals("000000")) hex = "010101";
		
		
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		// The seven closing lines start 240 pixels above the vertical center.
		GUILayout.Space( Screen.height/2 - 240 );
		// 中央で停止
		for( var i = 0; i < 7; i++){
		GUILayout.Space( 5 );
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label( "<color=#"+hex+"ff>"+lend[i]+"</color>", styleMes, GUILayout.MinHeight(50));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.Space( 5 );
		}
		
		GUILayout.EndArea();
		}
		}
		
		
	GUI.EndGroup();
	}
}
  void Awake() {
	// Sets orthographicSize to the height/width ratio times 3.2, so the visible width stays about
	// 6.4 world units on any aspect. A 1280x720 screen gives 1.778 * 3.2 - 0.003 ≈ 5.686.
	cam = this.gameObject.GetComponent<Camera>();
	var wnd_rate =  (float)Screen.height / Screen.width;
	cam.orthographicSize = wnd_rate * 3.2f - 0.003f;
	// 背景色の設定
	cam.backgroundColor = new Color(207.0f/255.0f, 139.0f/255.0f, 244.0f/255.0f, 1.0f);
	cam.backgroundColor = new Color(52.0f/255.0f, 172.0f/255.0f, 255.0f/255.0f, 1.0f);
	
	
	// View 0 is the default. from_list is checked after from_result, so view 2 wins when both
	// flags are set, as TouchButton does for the diary button.
	dispmode = 0;
	
	if(MasterData.from_result == true){dispmode = 1;
	GameObject.Find("wnd_memo").transform.position = new Vector3(-10, 2.5f, 5);
	}
	
	if(MasterData.from_list == true){dispmode = 2;
	GameObject.Find("wnd_memo").transform.position = new Vector3(0, -2.5f, 5);
		goalbg_set();
	}
  }
  /// <summary>
  /// Fills MasterData.goal_bg, goal_bg_num and goal_bgm from region ranges of the arrival index,
  /// then applies per-arrival overrides in the switch. Arrivals 49, 103 and 217 to 226 fall outside
  /// every range and get their values only from the switch. Any other uncovered index keeps
  /// whatever MasterData already held.
  /// </summary>
  public void goalbg_set() {
	if( MasterData.arrive >= 0 && MasterData.arrive <= 20){
		  MasterData.goal_bg =  "goalbg_asia.png";	// ゴール背景
		 MasterData.goal_bg_num =  3; // ゴール背景番号
		  MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		}
	if( MasterData.arrive >= 21 && MasterData.arrive <= 43){
		  MasterData.goal_bg =  "goalbg_asia.png";	// ゴール背景
		 MasterData.goal_bg_num =  3; // ゴール背景番号
		  MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
		}
		
	if( MasterData.arrive >= 44 && MasterData.arrive <= 48){
		  MasterData.goal_bg =  "goalbg_ocean.png";	// ゴール背景
		 MasterData.goal_bg_num =  12; // ゴール背景番号
		  MasterData.goal_bgm = MasterData.SndIdx.GOAL_OCEANIA;
		}
		
	if( MasterData.arrive >= 50 && MasterData.arrive <= 52){
		  MasterData.goal_bg =  "goalbg_northamerica.png";	// ゴール背景
		 MasterData.goal_bg_num =  11; // ゴール背景番号
		  MasterData.goal_bgm = MasterData.SndIdx.GOAL_AMERICA;
		}
	if( MasterData.arrive >= 53 && MasterData.arrive <= 72){
		  MasterData.goal_bg =  "goalbg_northamerica.png";	// ゴール背景
		 MasterData.goal_bg_num =  11; // ゴール背景番号
		  MasterData.goal_bgm = MasterData.SndIdx.GOAL_LATIN;
		}
		
	if( MasterData.arrive >= 73 && MasterData.arrive <= 85){
		  MasterData.goal_bg =  "goalbg_southamerica.png";	// ゴール背景
		 MasterData.goal_bg_num =  17; // ゴール背景番号
		  MasterData.goal_bgm = MasterData.SndIdx.GOAL_SOUTHAMERICA;
		}
		
	if( MasterData.arrive >= 86 && MasterData.arrive <= 102){
		  MasterData.goal_bg =  "goalbg_oceania.png";	// ゴール背景
		 MasterData.goal_bg_num =  13; // ゴール背景番号
		  MasterData.goal_bgm = MasterData.SndIdx.GOAL_OCEANIA;
		}

	if( MasterData.arrive >= 104 && MasterData.arrive <= 159){
		  MasterData.goal_bg =  "goalbg_africa.png";	// ゴール背景
		 MasterData.goal_bg_num =  1; // ゴール背景番号
		  MasterData.goal_bgm = MasterData.SndIdx.GOAL_AFRICA;
		}

	if( MasterData.arrive >= 160 && MasterData.arrive <= 216){
		  MasterData.goal_bg =  "goalbg_europe.png";	// ゴール背景
		 MasterData.goal_bg_num =  6; // ゴール背景番号
		  MasterData.goal_bgm = MasterData.SndIdx.GOAL_EUROPE;
		}



	// Starts at 10 and is lowered to 2 or 1 by the special cases below, so it is never 0 after
	// this method. Start and OnGUI both test this value.
	MasterData.goal_stat =  10; // 特殊ステージ入口追加判定 入口なし
	
	// Runs after the range blocks, so a case here replaces the region BGM. Cases 49 and 103 also
	// supply the background that no range gives them.
	switch( MasterData.arrive ) {
	case 204:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_RUSSIA;
		break;
	case 205:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
	case 206:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
	case 21:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_CHINA;
		break;

	case 23:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_RUSSIA;
		break;
		
	case 26:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
	case 33:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
	case 37:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_OCEANIA;
		break;
	case 209:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
		
	case 44:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_DESERTISLAND;
		break;

	case 212:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
	case 47:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_AMERICA;
		break;
	case 213:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
		break;
	case 82:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_BRAZIL;
		break;
		
	case 49:
	 MasterData.goal_bg =  "goalbg_pole.png";	// ゴール背景
	 MasterData.goal_bg_num =  15; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_SOUTH;
		break;
	case 214:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
	case 73:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ARGENTINE;
		break;
	case 83:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ARGENTINE;
		break;
	case 84:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ARGENTINE;
		break;
	case 137:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
	case 138:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
		break;
	case 154:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
		break;
	case 156:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
		break;
	case 157:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
		break;
	case 158:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
		break;
	case 159:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
		break;
	case 187:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
	case 216:
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_INDIA;
		break;
		
	case 217:
	 MasterData.goal_bg =  "goalbg_heaven.png";	// ゴール背景
	 MasterData.goal_bg_num =  7; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_HEAVEN;
	 MasterData.goal_stat =  2; // 特殊ステージ入口追加判定 入口あり 天国
		break;
	case 218:
	 MasterData.goal_bg =  "goalbg_hell.png";	// ゴール背景
	 MasterData.goal_bg_num =  8; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_HELL;
	 MasterData.goal_stat =  2; // 特殊ステージ入口追加判定 入口あり 地獄
		break;
	case 219:
	 MasterData.goal_bg =  "goalbg_space.png";	// ゴール背景
	 MasterData.goal_bg_num =  18; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_UFO;
	 MasterData.goal_stat =  1; // 特殊ステージ入口追加判定 宇宙船専用BGM
		break;
	case 220:
	 MasterData.goal_bg =  "goalbg_office.png";	// ゴール背景
	 MasterData.goal_bg_num =  14; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
	 MasterData.goal_stat =  1; // 特殊ステージ入口追加判定 宇宙船専用BGM
		break;
	case 226:
	 MasterData.goal_bg =  "goalbg_area51.png";	// ゴール背景
	 MasterData.goal_bg_num =  2; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_UFO;
	 MasterData.goal_stat =  1; // 特殊ステージ入口追加判定 宇宙船専用BGM
		break;
	case 223:
	 MasterData.goal_bg =  "goalbg_atlantis.png";	// ゴール背景
	 MasterData.goal_bg_num =  4; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_UNDERGROUND;
	 MasterData.goal_stat =  1; // 特殊ステージ入口追加判定 宇宙船専用BGM
		break;
	case 224:
	 MasterData.goal_bg =  "goalbg_eldorado.png";	// ゴール背景
	 MasterData.goal_bg_num =  5; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_UNDERGROUND;
	 MasterData.goal_stat =  1; // 特殊ステージ入口追加判定 宇宙船専用BGM
		break;
	case 225:
	 MasterData.goal_bg =  "goalbg_mu.png";	// ゴール背景
	 MasterData.goal_bg_num =  10; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_UNDERGROUND;
	 MasterData.goal_stat =  1; // 特殊ステージ入口追加判定 宇宙船専用BGM
		break;
	case 222:
	 MasterData.goal_bg =  "goalbg_kingdom.png";	// ゴール背景
	 MasterData.goal_bg_num =  9; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_UNDERGROUND;
	 MasterData.goal_stat =  1; // 特殊ステージ入口追加判定 宇宙船専用BGM
		break;
		
	case 221:
	 MasterData.goal_bg =  "goalbg_ryugu.png";	// ゴール背景
	 MasterData.goal_bg_num =  16; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_ASIA;
	 MasterData.goal_stat =  1; // 特殊ステージ入口追加判定 宇宙船専用BGM
		break;
	case 103:
	 MasterData.goal_bg =  "goalbg_pole.png";	// ゴール背景
	 MasterData.goal_bg_num =  15; // ゴール背景番号
	 MasterData.goal_bgm = MasterData.SndIdx.GOAL_SOUTH;
		break;
   }
   // Plays the chosen BGM without looping once goalbg_set has set it.
   GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlayBGM( (int)MasterData.goal_bgm, false );
  }
  // 起動時の処理
  void Start () {
	// Parks the touch pointer off screen until Update places it on a tap.
	GameObject.Find("pointer").transform.position = new Vector3(-10,-10,20);
	
	GameObject.Find("btn_diary").SendMessage( "ChangeHyde", 1f );
	GameObject.Find("btn_retry").SendMessage( "ChangeHyde", 1f );
	GameObject.Find("btn_end").SendMessage( "ChangeHyde", 1f );

   // The sprite is assigned on the loaded prefab before Instantiate, so the new instance gets it.
   tmpObj1 = (GameObject)Resources.Load("ArrivePrefab");
	var sr1 = tmpObj1.GetComponent<SpriteRenderer>();
	var IMGPATH = "Image/Goalbg/" + MasterData.goal_bg;
	var texture2 = GameObject.Find("Masterdata").GetComponent<MasterData>().loadStreamingassetsImage( IMGPATH);
	// 640回り削って縦横比を合わせる
	sr1.sprite = Sprite.Create(texture2, new Rect(0,0, 640, texture2.height), new Vector2(.5f, 0f), 100);
	dspObj1 = (GameObject)Instantiate(tmpObj1, new Vector3(0, 0, 0), Quaternion.identity);
	dspObj1.transform.Translate(new Vector3( 0 ,-5.68f , 20));

	mdata = GameObject.Find( "Masterdata").GetComponent<MasterData>();
	
	// 背景色を設定
	var col_r = mdata.goalBgColor[ MasterData.goal_bg_num, 0];
	var col_g = mdata.goalBgColor[ MasterData.goal_bg_num, 1];
	var col_b = mdata.goalBgColor[ MasterData.goal_bg_num, 2];
	cam.backgroundColor = new Color(col_r, col_g, col_b, 1.0f);
	
	
	// 国旗
	if( MasterData.arrive != 44 &&
		MasterData.arrive != 49 &&
		MasterData.arrive != 103 &&
		MasterData.arrive < 219){
	tmpObj2 = (GameObject)Resources.Load("FlagPrefab");
	sr1 = tmpObj2.GetComponent<SpriteRenderer>();
	sr1.sprite = Resources.Load<Sprite>("Image/Flag/"+((MasterData.arrive >= 100)?string.Empty:"0")+((MasterData.arrive >= 10)?string.Empty:"0")+MasterData.arrive);
	dspObj2 = (GameObject)Instantiate(tmpObj2, new Vector3(0, 0, 0), Quaternion.identity);
	dspObj2.transform.Translate(new Vector3( 0 ,3.7f , 11 ) );
	}
	
	// 写真の表示
   tmpObj = (GameObject)Resources.Load("GoalPrefab");
	var sr = tmpObj.GetComponent<SpriteRenderer>();
	
	Debug.Log( "arrive=" + MasterData.arrive);
	var goalphoto = mdata.stringGoalPhoto[ MasterData.arrive ];
	Debug.Log( "goalphoto=" + goalphoto);
	// With an empty photo name, no photo object is created and the photo frame is moved off
	// screen. A present photo is cropped to 612x428 and centered.
	if( !goalphoto.Equals(string.Empty)){
		 var IMGPATH2 = "Image/Goal/" + goalphoto+".png";
		var texture3 = GameObject.Find("Masterdata").GetComponent<MasterData>().loadStreamingassetsImage( IMGPATH2);
		
		sr.sprite = Sprite.Create(texture3, new Rect(0,0, 612, 428), new Vector2(.5f, .5f), 100);
		dspObj = (GameObject)Instantiate(tmpObj, new Vector3(0, 0, 0), Quaternion.identity);
		// 初期位置を表示場所にずらす
		dspObj.transform.Translate(new Vector3( 0 ,2f , 2));
		
		// ラッキースポットなら花火表示
		if(MasterData.arrive == MasterData.lucky_spot){
		if(dispmode == 0){
		GameObject.Find("ConfettiFast").GetComponent<SortingLayerSetter>().myParticleSystem.Play();
		GameObject.Find("ConfettiSlow").GetComponent<SortingLayerSetter>().myParticleSystem.Play();
		}
		}
		
		// 最終ステージは男の子をフレームアウトします
		if(MasterData.arrive == 82){
		GameObject.Find("anime_man").transform.position = new Vector3(-10, 2, 2);
		if(dispmode == 0){
		GameObject.Find("ConfettiFast").GetComponent<SortingLayerSetter>().myParticleSystem.Play();
		GameObject.Find("ConfettiSlow").GetComponent<SortingLayerSetter>().myParticleSystem.Play();
		}
		}
		
	}else{
		 GameObject goalobj = GameObject.Find("photoframe");
		 goalobj.transform.position = new Vector3(-10, 1.49f, 5);
		}
	// ロビーから来た場合は演出省略
	if(MasterData.goal_stat > 0 && dispmode == 0 ){
		dispmode = 1;
	 if(!goalphoto.Equals(string.Empty)){
		dspObj.transform.Translate(new Vector3( -10 ,2 , 2));
		GameObject.Find("wnd_memo").transform.position = new Vector3(-10,2.5f, 5);
		}
	}
	
   // Only arrival 82 keeps the dancers. Eight of them are placed off screen left and right in rows
   // 0.7 units apart for Update to slide in, and the ninth is placed at the center.
   if(MasterData.arrive != 82){
	GameObject.Find("anime_dancers").transform.position = new Vector3(0, -20, 2);
	}else{
	anitime = 0.0f;
	for( var i = 0; i < 4; i++){
	GameObject.Find("dancer"+i).SendMessage(	"SetKind", 0.4f );
	GameObject.Find("dancer"+(i+4)).SendMessage(	"SetKind", 0.6f );
	GameObject.Find("anime_dancer"+i).transform.position = new Vector3(-5-(i*0.7f), 3.08f, 0);
	GameObject.Find("anime_dancer"+(i+4)).transform.position = new Vector3( 5+(i*0.7f), 3.08f, 0);
	}
	GameObject.Find("anime_dancer8").transform.position = new Vector3( 0, 3.08f, 0);
	}
	
	// Arrival indices from 217 upward also move anime_man out of view.
	if(MasterData.arrive >= 217)
	GameObject.Find("anime_man").transform.position = new Vector3(-10, 2, 2);
	
	
    // 記録レイアウトの評価を算出
	assessment = 0;
	if(MasterData.dig_score > 2999) assessment ++;
	if(MasterData.dig_score > 4999) assessment ++;
	if(MasterData.dig_score > 9999) assessment ++;
	if(MasterData.dig_score > 14999) assessment ++;
	if(MasterData.dig_score > 19999) assessment ++;
	if(MasterData.dig_score > 24999) assessment ++;
	if(MasterData.dig_score > 29999) assessment ++;
	if(MasterData.dig_score > 34999) assessment ++;
	if(MasterData.dig_score > 49999) assessment ++;

	if(MasterData.arrive == 219) assessment = 10; // 宇宙船
	if(MasterData.arrive == 222) assessment = 10; // 地底王国
	
	if(MasterData.arrive == 217) assessment = 11; // 天国
	if(MasterData.arrive == 218) assessment = 11; // 地獄
	
	Debug.Log("dig_score = "+MasterData.dig_score);
	Debug.Log("dig_time = "+MasterData.dig_time);
	Debug.Log("dig_dist = "+MasterData.dig_dist);
	Debug.Log("arrive = "+MasterData.arrive);
	Debug.Log("reason = "+MasterData.reason);
	
	// Sizes the black style to cover the whole screen for the credits backdrop.
	styleBlack.fixedWidth = Screen.width;
	styleBlack.fixedHeight = Screen.height;
	
	beat = 0.0f;
  }


  // 毎フレーム処理
  void Update () {          
		anitime += Time.deltaTime;
		
	// In the record view, a click moves the pointer object to the tapped world point at z 20.
	if(Input.GetMouseButtonDown(0))if(dispmode == 1){
	 var contactPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	 GameObject.Find("pointer").transform.position  = new Vector3(contactPoint.x, contactPoint.y, 20);
	}

	if( dispmode == 0 || dispmode == 2){
		if(MasterData.arrive == 82){
		// ダンスタイム
		if(anitime < 5.0f){
		for( var i = 0; i < 4; i++){
			 GameObject.Find("anime_dancer"+i).transform.position = new Vector3(-5-((i+1)*0.7f)+anitime, 3.08f, 0);
			 GameObject.Find("anime_dancer"+(i+4)).transform.position = new Vector3( 5+((i+1)*0.7f)-anitime, 3.08f, 0);
		}
		}
		
		// Both checks are true after 7.1 s and both send every frame, so the 0.8 message arrives
		// last from then on.
		if(anitime > 5.0f){
		for( var i = 0; i <= 8; i++){
		GameObject.Find("dancer"+i).SendMessage(	"SetKind", 0.2f );
		}
		}
		
		if(anitime > 7.1f){
		for( var i = 0; i <= 8; i++){
		GameObject.Find("dancer"+i).SendMessage(	"SetKind", 0.8f );
		}
		}
		
		}
	}
	
	beat += Time.deltaTime;
	if(beat >= 0.6f){
		// Subtracting instead of resetting keeps the leftover time, so 0.62 carries 0.02 into the
		// next pulse and the rhythm stays at 0.6 s.
		beat -= 0.6f;
		GameObject.Find("btn_diary").SendMessage( "ChangeZoom", 1.1f );
		GameObject.Find("btn_retry").SendMessage( "ChangeZoom", 1.1f );
		GameObject.Find("btn_end").SendMessage( "ChangeZoom", 1.1f );
	}
  }

 // ----------------
 // 上部メニューのタッチエレア
 // ----------------
 public void TouchButton(string toucharea){
	 
	// Hides the tap pointer before any button action runs.
	GameObject.Find("pointer").transform.position = new Vector3(-10,-10,20);
	if(toucharea.Equals("btn_diary"))
	{
	 // Setting both flags makes Awake open the arrival screen in view 2 the next time it loads.
	 // list_area defaults to 7 for arrivals outside every range below, such as 44, 49, 103 and 217
	 // and above.
	 MasterData.from_result = true;
	 MasterData.from_list = true;
	 GameObject.Find("btn_diary").SendMessage( "ChangeZoom", 1.2f );
	 GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlaySE(7);
	 // 日誌リストゴール地域番号
		MasterData.list_area = 7;
	 if( MasterData.arrive >= 00 && MasterData.arrive <= 43 ) MasterData.list_area = 0;
	 if( MasterData.arrive >= 45 && MasterData.arrive <= 48 ) MasterData.list_area = 1;
	 if( MasterData.arrive >= 50 && MasterData.arrive <= 72 ) MasterData.list_area = 2;
	 if( MasterData.arrive >= 73 && MasterData.arrive <= 85 ) MasterData.list_area = 3;
	 if( MasterData.arrive >= 86 && MasterData.arrive <= 102 ) MasterData.list_area = 4;
	 if( MasterData.arrive >= 104 && MasterData.arrive <= 159 ) MasterData.list_area = 5;
	 if( MasterData.arrive >= 160 && MasterData.arrive <= 216 ) MasterData.list_area = 6;
	 Application.LoadLevel("TravelsList");
	}
	if(toucharea.Equals("btn_retry"))
	{
	 // Only from_result is cleared here before the Play scene loads.
	 MasterData.from_result = false;
	 GameObject.Find("btn_retry").SendMessage( "ChangeZoom", 1.2f );
	 GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlaySE(7);
	 Application.LoadLevel("Play");
	}
	if(toucharea.Equals("btn_end"))
	{
		MasterData.from_result = false;
		 GameObject.Find("btn_end").SendMessage( "ChangeZoom", 1.2f );
		 GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlaySE(8);
		 Application.LoadLevel("Menu");
	}
 }
	void OnDestroy()
	{
		// Drops the sprite object references so that Resources.UnloadUnusedAssets can free the
		// textures and sprites no longer referenced.
		tmpObj = null;
		dspObj = null;
		tmpObj1 = null;
		dspObj1 = null;
		tmpObj2 = null;
		dspObj2 = null;
		Resources.UnloadUnusedAssets();
    }
}
