/*
 * Shows a player's travel summary screen: the number of countries visited, a rank badge, a high
 * score and eight lifetime play statistics. Start loads saved data through MasterData, counts the
 * visited countries, copies the statistics into pdata and derives the rank. OnGUI then redraws
 * everything each frame from those fields. Update drives the pointer and the button pulse, and
 * TouchButton handles the back and list buttons by changing scenes.
 */
using UnityEngine;

public class TravelsTop : MonoBehaviour {
	public GUIStyle styleMes;
	GUIStyleState styleMesState;
	public GUISkin jpSkin;
	public GUISkin enSkin;
	public GUIStyle[] styleNums = new GUIStyle[12];
	Camera cam;
	public int assessment;
	private int visitCountry;

	public static float height_rate;

	/// <summary>
	/// Slots 0 to 7 match the rows of pdataTypeStr and pdataUnitStr. Slot 1 holds a count of
	/// seconds and is drawn as a time instead of with a unit.
	/// </summary>
	private int[] pdata = new int[8];
	private string[,] pdataTypeStr = new string[8,2] {
		{"<color=#aaffa4ff>１回中掘到的最长距离</color>\0\0","<color=#aaffa4ff>Best digging distance</color>"},
		{"<color=#aaffa4ff>总共游玩时间</color>","<color=#aaffa4ff>Total play time</color>"},
		{"<color=#aaffa4ff>掘地的总距离</color>","<color=#aaffa4ff>Total digging distance</color>"},
		{"<color=#aaffa4ff>挥铲子总次数</color>\0\0\0\0","<color=#aaffa4ff>Total shovel swings count</color>"},
		{"<color=#aaffa4ff>总回数</color>\0\0\0","<color=#aaffa4ff>Total play count</color>"},
		{"<color=#ff6363ff>总死亡次数</color>","<color=#ff6363ff>Total death count</color>"},
		{"<color=#1afcffff>总物品获得数</color>\0\0","<color=#1afcffff>Total Item count</color>"},
		{"<color=#fb72fdff>到达幸运点</color>\0\0\0\0\0","<color=#fb72fdff>Total lucky spot count</color>"}
	}; 
	private string[,] pdataUnitStr = new string[8,2] {
		{"<color=#fffb81ff>km</color>","<color=#fffb81ff>km</color>"},
		{"<color=#fffb81ff></color>","<color=#fffb81ff></color>"},
		{"<color=#fffb81ff>km</color>","<color=#fffb81ff>km</color>"},
		{"<color=#fffb81ff>回</color>","<color=#fffb81ff></color>"},
		{"<color=#fffb81ff>回</color>","<color=#fffb81ff></color>"},
		{"<color=#fffb81ff>回</color>","<color=#fffb81ff></color>"},
		{"<color=#fffb81ff>个</color>","<color=#fffb81ff></color>"},
		{"<color=#fffb81ff>回</color>","<color=#fffb81ff></color>"}
	};

	void OnGUI (){
		height_rate = Screen.height/1280f;
		int arealan = 0;
		// A language flag of 0 picks jpSkin and column 0 of both string tables; any other value
		// picks enSkin and column 1.
		if(MasterData.localdata_cmn[0]==0){	GUI.skin = jpSkin;arealan = 0; }
		else{	GUI.skin = enSkin;arealan = 1;}

		int fnt = Screen.width/20;
		styleMesState = new GUIStyleState();
		styleMesState.textColor = Color.white;
		styleMes = new GUIStyle();
		styleMes.fontSize = fnt;
		styleMes.normal = styleMesState;
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height)); 
		cam = gameObject.GetComponent<Camera>();
		Vector3 pos = cam.WorldToScreenPoint(new Vector3(-2.6f,2.0f,1.0f));
		// The space is divided by the scale factor because the ScaleAroundPivot below enlarges it
		// again, so the rows start at the screen height of the camera point.
		GUILayout.Space((Screen.height-pos.y)/(Screen.width/MasterData.cmn_rWidth));

		Vector2 pvt = new Vector2(Screen.width/MasterData.cmn_rWidth,Screen.width/MasterData.cmn_rWidth);
		Vector2 sc = Vector2.zero;
		// The first argument is the scale (Screen.width/cmn_rWidth on both axes) and the pivot is
		// the top-left origin. This scaling applies to everything drawn until the matrix is reset.
		GUIUtility.ScaleAroundPivot(pvt,sc);
		GUILayout.BeginHorizontal ();
		GUILayout.Space (60);
		//累計到達国数
		int[] stv = new int[3];
		int u = visitCountry;
		int i;
		// This splits the count into ones, tens and hundreds; only three digits are shown. The
		// loop below skips leading zeros but always draws the ones digit, so 7 draws one digit and
		// 0 draws "0".
		for(i=0;i<3;i++){stv[i] = u%10;	u=u/10;}
		int dotflg = 0;
		for(i=2;i>=0;i--){
			if(stv[i]>0){dotflg=1;}
			if(i==0){dotflg=1;}
			if(dotflg==1){GUILayout.Label ("", styleNums[stv[i]]);}
		}
		GUILayout.Label ("", styleNums[(int)MasterData.num_num.NUM_MARK_KAI]);
		GUILayout.Label ("", styleNums[2]);
		GUILayout.Label ("", styleNums[2]);
		GUILayout.Label ("", styleNums[7]);

		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();

		GUILayout.BeginHorizontal ();
		GUILayout.Space(10f*(Screen.width/MasterData.cmn_rWidth));
		// This builds a style name from the rank plus one, padded to two digits. For example,
		// assessment 3 gives "totalRank04" and assessment 11 gives "totalRank12".
		GUILayout.Label ("","totalRank"+((assessment+1>=10)?"":"0")+(assessment+1));
		GUILayout.FlexibleSpace ();
		GUILayout.Space(10f*(Screen.width/MasterData.cmn_rWidth));
		GUILayout.Space(Screen.width-Screen.width/(Screen.width/MasterData.cmn_rWidth));
		GUILayout.EndHorizontal ();
		//トータルスコア
		GUILayout.BeginHorizontal (); 
		GUILayout.Space(10f*(Screen.width/MasterData.cmn_rWidth));
		GUILayout.Label ("","pdataHiscore");
		GUILayout.FlexibleSpace ();
		int[] stw = new int[7];
		int v = MasterData.localdata_cmn [7];
		// Only the seven lowest digits of the score are drawn, using the same leading-zero rule as
		// the country count.
		for(i=0;i<7;i++){stw[i] = v%10;	v=v/10;}
		int dotflg2 = 0;
		for(i=6;i>=0;i--){
			if(stw[i]>0){dotflg2=1;}
			if(i==0){dotflg2=1;}
			if(dotflg2==1){GUILayout.Label ("", styleNums[stw[i]]);}
		}
		GUILayout.Label ("", "resultPts");

		GUILayout.Space(10f*(Screen.width/MasterData.cmn_rWidth));
		GUILayout.Space(Screen.width-Screen.width/(Screen.width/MasterData.cmn_rWidth));
		GUILayout.EndHorizontal ();


		GUI.matrix = Matrix4x4.identity;
		GUILayout.EndArea ();

		//ここから下　プレイデータ部分
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height)); 
		cam = gameObject.GetComponent<Camera>();
		pos = cam.WorldToScreenPoint(new Vector3(-2.6f,0.0f,1.0f));
		GUILayout.Space(Screen.height-pos.y);

		for(int j=0;j<8;j++){
			GUILayout.BeginHorizontal ();
			GUILayout.Space(30f*(Screen.width/MasterData.cmn_rWidth));
			GUILayout.Label (pdataTypeStr[j,arealan],styleMes);
			GUILayout.FlexibleSpace ();
			if(j!=1){
				GUILayout.Label (""+pdata[j],styleMes);
				GUILayout.Label (""+pdataUnitStr[j,arealan],styleMes);
			}else{
				//時間表示
				int hour = pdata[j]/3600;
				// For example, 3725 seconds gives 1 hour, 2 minutes and 5 seconds, drawn as
				// "1:02:05". The hours are not wrapped.
				int min = (pdata[j]/60)%60;
				int sec = pdata[j]%60;
				GUILayout.Label (""+hour+":"+(min>=10?"":"0")+min+":"+(sec>=10?"":"0")+sec,styleMes);
			}
			GUILayout.Space(30f*(Screen.width/MasterData.cmn_rWidth));
			GUILayout.EndHorizontal ();
		}


		GUILayout.EndArea ();

	}
	// Use this for initialization
	void Awake(){
		cam = gameObject.GetComponent<Camera>();
		float aspect = (float)Screen.height/Screen.width;
		// The orthographic size follows the screen's height-to-width ratio, so the visible world
		// width stays fixed across aspect ratios.
		cam.orthographicSize = aspect * 3.2f - 0.003f;
		cam.backgroundColor = new Color(0.8117647f,0.54509807f,0.95686275f,1.0f);
		cam.backgroundColor = new Color(0.20392157f,0.6745098f,1.0f,1.0f);
	}
	void Start () {
		GameObject.Find("pointer").transform.position = new Vector3(-10,-10,20.0f);
		GameObject.Find("btn_back").SendMessage("ChangeHyde",0.0f);
		GameObject.Find("btn_list").SendMessage("ChangeHyde",0.0f);

		if(MasterData.localdata_cmn[0]!=0){//localdata_cmn[0]==0 ... JP 1 ... US/EN
			//not JP
			GameObject jp = GameObject.Find("sgn_playdata_jp");
			jp.transform.position = new Vector3(-11.6f,2.95f,40f);
			GameObject en = GameObject.Find("sgn_playdata_en");
			en.transform.position = new Vector3(-1.6f,2.95f,40f);
		}


		// Saved data must be loaded before the localdata arrays below are read.
		GameObject.Find("Masterdata").GetComponent<MasterData>().LocaldataLoad();
		GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlayBGM(2,true);

		visitCountry = 0;
		for(int i=0;i<(int)MasterData.country_kind.COUNTRY_MAX;i++){
			// A country counts as visited once its goal count is above zero.
			if(MasterData.localdata_goal_cnt[i]>0){visitCountry++;}
		}
		//進捗データ取得
		pdata[0] = MasterData.localdata_cmn[6];
		pdata[1] = MasterData.localdata_cmn[4];
		pdata[2] = MasterData.localdata_cmn[3];
		pdata[3] = MasterData.localdata_cmn[10];
		pdata[4] = MasterData.localdata_cmn[2];
		pdata[5] = MasterData.localdata_cmn[5];
		pdata[6] = MasterData.localdata_cmn[8];
		pdata[7] = MasterData.localdata_cmn[9];

		//ランク
		//総合評価
		assessment = 0;
		// Each threshold that is passed adds one to the rank, and reaching every country adds the
		// final step. For example, 35 countries passes 10, 20 and 30, which gives 3.
		if(visitCountry> 10){assessment++;}
		if(visitCountry> 20){assessment++;}
		if(visitCountry> 30){assessment++;}
		if(visitCountry> 40){assessment++;}
		if(visitCountry> 50){assessment++;}
		if(visitCountry> 70){assessment++;}
		if(visitCountry> 90){assessment++;}
		if(visitCountry>120){assessment++;}
		if(visitCountry>150){assessment++;}
		if(visitCountry>180){assessment++;}
		if(visitCountry>200){assessment++;}
		if(visitCountry>=(int)MasterData.country_kind.COUNTRY_MAX){assessment++;}
		// beat is static, so it carries over between instances of this screen. It is reset here so
		// the button pulse starts from zero.
		beat = 0.0f;
	}

	static float beat = 0.0f;
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector2 mous = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			GameObject.Find("pointer").transform.position = new Vector3(mous.x,mous.y,20);
		}
		beat+=Time.deltaTime;
		// Subtracting 0.5 instead of zeroing keeps the overflow, so the pulse stays on a 0.5
		// second rhythm even when frame times vary.
		if(beat >= 0.5f){
			beat-=0.5f;
			GameObject.Find("btn_back").SendMessage("ChangeZoom",1.100f);
			GameObject.Find("btn_list").SendMessage("ChangeZoom",1.100f);
		}
	}

	//タッチされた処理
	public void TouchButton(string toucharea){

		// This moves the pointer to an off-screen position, the same one that Start uses.
		GameObject.Find("pointer").transform.position = new Vector3(-10,-10,20);

		//もどる
		if(toucharea.Equals("btn_back")){
			GameObject.Find("btn_back").SendMessage("ChangeZoom",1.200f);
			GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlaySE(8);
			// The back button returns to Menu unless the screen was opened from a result; in that
			// case it clears from_list and loads Goal.
			if(!MasterData.from_result){	Application.LoadLevel("Menu");}
			else{	MasterData.from_list = false;	Application.LoadLevel("Goal");}
		}
		//一覧
		if(toucharea.Equals("btn_list")){
			MasterData.list_area = 0;
			GameObject.Find("btn_list").SendMessage("ChangeZoom",1.200f);
			GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlaySE(7);
			Application.LoadLevel("TravelsList");
		}
	}
}
