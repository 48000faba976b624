/*
 * Draws the country list for the selected map area with immediate-mode GUILayout: each row has a
 * flag button, a name button and an arrival count, with an area title and a total-visited counter
 * above the list. TouchMap, called from Start and through SendMessage by other objects, chooses
 * the area, shows only that area's map object and sets the static area_load flag; the next OnGUI
 * rebuilds the static country lists from MasterData and clears the flag. Update times each press,
 * marks a press that starts inside the list rectangle as a drag and decays orbitSpeedY; OnDragging
 * sets that speed from gesture deltas, and OnGUI adds it to scrollPosY and clamps it. A short tap
 * on a visited country inside the list stores it in MasterData.arrive and loads the Goal scene.
 */
using UnityEngine;

public class TravelsList : MonoBehaviour
{

    /// <summary>
    /// Upper bound on rows per area: the load loop reads at most this many entries from the area's
    /// goal list and stops earlier at the first negative entry.
    /// </summary>
    private const int COUNTRY_LIST_MAX  = 58;

    /// <summary>
    /// Number of valid leading entries in country_num_list and country_name_list after the last
    /// area load; both the scroll limit and the row loop use it.
    /// </summary>
    static int			listCountryMax;

    public GUIStyle		styleMes;
	public GUIStyle		styleBg;		// 不循環リスト
    GUIStyleState		styleMesState;

	public GUIStyle[]   styleNums = new GUIStyle[12];
    /// <summary>
    /// Indexed by country number (country_frag), not by row, so every country number in the area
    /// lists must be below 229; OnGUI resizes all 229 entries on every call.
    /// </summary>
    public GUIStyle[]   styleFlag = new GUIStyle[ 229 ];
    public GUISkin      jpSkin;
    public GUISkin      enSkin;    

    Camera				cam;

    /// <summary>
    /// Starts true so the first OnGUI fills the list; TouchMap and Start set it again and OnGUI
    /// clears it once the lists are rebuilt.
    /// </summary>
    static bool						area_load = true;
    public int						area;
    public  static bool             dragging = false;
	/// <summary>
	/// The position of each name is compared directly with area in TouchMap, so the order must
	/// match the numeric values of MasterData.select_area.
	/// </summary>
	public static string[]			map_obj_list = {	"map_asia",
														"map_pacific",
														"map_north_america",
														"map_south_america",
														"map_oceania",
														"map_africa",
														"map_europe",
														"map_special"};	

	int					visitCountry;
    /// <summary>
    /// Entries past listCountryMax are not cleared on reload and keep values from a previously
    /// loaded area.
    /// </summary>
    public static int[]    country_num_list = new int[COUNTRY_LIST_MAX];
    public static string[] country_name_list = new string[COUNTRY_LIST_MAX];
    MasterData			mdata;

    /// <summary>
    /// Seconds the current press has been held; Update resets it on press and adds deltaTime while
    /// held, and OnGUI accepts a tap only while it is below MasterData.cmn_touch_sec.
    /// </summary>
    static float		touch_sec = 0;

    /// <summary>
    /// Unity calls this once per GUI event, often several times a frame, so the scroll step and the
    /// texture loads below run on each of those calls.
    /// </summary>
    void OnGUI()
    {

		// 高さの比率を算出（画面制作時の高さとの比率）
		height_rate = Screen.height / 1280.0f;


		// 端末言語による切り替え
		int tmp_local = 0;
		if( MasterData.localdata_cmn[0] == (int)MasterData.localSystem.LOCAL_JAPAN ){
			GUI.skin  = jpSkin;
			tmp_local = (int)MasterData.localSystem.LOCAL_JAPAN;
		}else{
			GUI.skin  = enSkin;
			tmp_local = (int)MasterData.localSystem.LOCAL_USA;
		}

		// Font size follows screen width, e.g. 720 px wide gives 36.
		int font_height = Screen.width/20;
		
        // styleMes is rebuilt from scratch on every call, so any settings assigned to it in the
        // Inspector are replaced.
        styleMesState = new GUIStyleState();
        styleMesState.textColor = Color.white;

        styleMes = new GUIStyle();
		styleMes.fontSize = font_height;
        styleMes.normal  = styleMesState;

        GameObject objMaster = GameObject.Find("Masterdata");
        mdata = objMaster.GetComponent<MasterData>();

        // 国旗のサイズ変更
        for(int ct=0; ct<229; ct++){
	        styleFlag[ct].fontSize = font_height;
	        // Flag size is the authored flag size scaled by the ratio of screen width to
	        // MasterData.cmn_rWidth.
	        styleFlag[ct].fixedWidth = MasterData.flagW * 
	        									(Screen.width/ MasterData.cmn_rWidth);
	        styleFlag[ct].fixedHeight = MasterData.flagH * 
												(Screen.width/ MasterData.cmn_rWidth);
        }
		
        // 着陸するエリアが変更された時だけ処理する
        if(area_load){
			// 効果音
	        GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlaySE((int)MasterData.sound_se.SE_KETTEI);

			// A new area always starts scrolled to the top.
			scrollPosY    = 0;
			listCountryMax = 0;
			for (int ct=0; ct<COUNTRY_LIST_MAX; ct++) {
				
				// Stays -1 when area matches no branch, which breaks the loop at once and leaves
				// an empty list.
				int gc = -1;

				// モードエリアに属している国の情報を取り出す
				if( area == (int)MasterData.select_area.AREA_ASIA ){
					gc = mdata.listGoalAreaAsia[ct];
				}else if( area == (int)MasterData.select_area.AREA_PACIFIC ){
					gc = mdata.listGoalAreaPacific[ct];
				}else if( area == (int)MasterData.select_area.AREA_NORTH_A ){
					gc = mdata.listGoalAreaNorthAmerica[ct];
				}else if( area == (int)MasterData.select_area.AREA_SOUTH_A ){
					gc = mdata.listGoalAreaSouthAmerica[ct];
				}else if( area == (int)MasterData.select_area.AREA_OCEANIA ){
					gc = mdata.listGoalAreaOceania[ct];
				}else if( area == (int)MasterData.select_area.AREA_AFRICA ){
					gc = mdata.listGoalAreaAfrica[ct];
				}else if( area == (int)MasterData.select_area.AREA_EUROPE ){
					gc = mdata.listGoalAreaEurope[ct];
				}else if( area == (int)MasterData.select_area.AREA_SPECIAL ){
					gc = mdata.listGoalAreaSpecial[ct];
				}

				// 該当する国がなければ処理終了
				if( gc < 0 )	break;

				// 国を表示画面にセットする
                country_num_list[ct] = gc;
			
				// 日本語なら日本語で、でなければ英語にする
				if( tmp_local == (int)MasterData.localSystem.LOCAL_JAPAN ){
		            country_name_list[ct] = mdata.stringListCountryJp[gc];
				}else if( tmp_local == (int)MasterData.localSystem.LOCAL_USA ){
		            country_name_list[ct] = mdata.stringListCountryEn[gc];
				}
	
				// Because the loop breaks at the first negative entry, the valid rows are always
				// the leading block 0..listCountryMax-1.
				listCountryMax++;
            }  
            // Drops any drag begun on the previous area so it does not scroll the new list.
            dragging = false;   	
    		area_load = false;  
    	}
	
		//--------------------------------------
		// 不循環 国リスト
		//--------------------------------------
        // リストの高さを調整する
        int cellY = 90 * (int)(Screen.width / MasterData.cmn_rWidth) + 10;
        // Works out to Screen.height - footer_y - Screen.height/2: with a height of 1280 and
        // footer_y of 100, height_list = 1280 - (100 + 670 - 30) = 540, filling the lower half
        // above the footer.
        height_list = Screen.height;
		float footer_y = MasterData.footerH * height_rate;
        height_list -= (int)footer_y + (Screen.height/2 + 30) - 30;

        // 不循環 背景
        GUILayout.BeginArea (new Rect(30, Screen.height/2+30, Screen.width-60, height_list));
        GUILayout.BeginHorizontal();

        // The background is laid out in its own area, before the scrolled list, so it stays fixed
        // while the rows move.
        styleBg.fixedWidth  = Screen.width-60;
        styleBg.fixedHeight = height_list;
        GUILayout.Label("", styleBg);

        GUILayout.EndHorizontal();
        GUILayout.EndArea ();  


        // トラベルリスト
        GUILayout.BeginArea (new Rect(30, Screen.height/2+30, Screen.width-60, height_list));

		// スクロール時のスクロールバーの描画位置を調整する
        GUILayout.Space(-1*(int)scrollPosY);
        // 余白を設定する
        if(dragging){
			// The negative space above was already emitted with the previous scrollPosY, so this
			// step shows on the next GUI event.
			scrollPosY += orbitSpeedY;
        }

        // スクロール可能量
        if( scrollPosY > cellY * listCountryMax - height_list){
        	// Keeps the last row flush with the bottom: with cellY 100, 10 rows and height_list
        	// 540 the limit is 460; a list shorter than the area gives a negative limit.
        	scrollPosY = cellY * listCountryMax - height_list;
        }
        // Applied after the upper clamp so a short list, whose limit is negative, ends at 0.
        if( scrollPosY < 0 )	scrollPosY = 0;

        // 現在/開始スクロール量
        scrollPosYnow = (int)scrollPosY;

		// 国リスト
        int ct_pin = 0;
        int height_place = 0;

        // 表示しているスクロール量から、表示開始位置番号を配置(ひとつ前が表示できるようにする)
        int startlist = scrollPosYnow/cellY;
		// あまりの分から、スクロール位置をセットする(以下に-1しているところはこの制御が必要)
		scrollPosYnow = scrollPosYnow % cellY;
		// All rows are laid out from the first; the visible offset comes only from the negative
		// space above the loop.
		startlist = 0;
        for(int ct=startlist; ct<listCountryMax; ct++){

            // 表示高さ
            height_place += cellY;

            // スクロール量に合わせて
            ct_pin++;

            // ---------------------

			// ピン 上マージン
			GUILayout.Space(5);

			GUILayout.BeginHorizontal();
			// Row insets and sizes are scaled by the screen-width ratio so the layout matches the
			// authored width.
			GUILayout.Space(10*(Screen.width/MasterData.cmn_rWidth));		// ピン 左マージン

			// 国旗番号 毎回一度だけ、代入する番号
			int country_frag = country_num_list[ct];
            // Index of the flag image, which the special area may change; country_frag keeps the
            // style slot and the value handed to the Goal scene.
            int country_draw = country_num_list[ct];

            // 旅情報モードの場合は特別な処理をする
			if( area == (int)MasterData.select_area.AREA_SPECIAL ){
            	// 特別な国（南極・インド洋）の時は変身用の国旗にする
            	country_draw = (int)MasterData.country_kind.COUNTRY_MAX;
            	// 到着０回の国は「？？」にする
				if( MasterData.localdata_goal_cnt[country_num_list[ct]] == 0 ){
					// Overwrites the shared name entry for an unvisited special country; it stays
					// masked until the next area load refills the list.
					country_name_list[ct] = "？？？？？？？？";
				}else{
					// A visited special entry uses the CHI or MALDIVES image; anything else in the
					// special area keeps the COUNTRY_MAX image.
					if( country_num_list[ct] == (int)MasterData.country_kind.EARTH_SOUTH ){
						country_draw = (int)MasterData.country_kind.CHI;
					}
					if( country_num_list[ct] == (int)MasterData.country_kind.EARTH_INDIAN ){
						country_draw = (int)MasterData.country_kind.MALDIVES;
					}
				}
            }

			// 国旗のテクスチャを切り替えするか決める
			if( MasterData.localdata_goal_cnt[country_num_list[ct]] > 0 ){
			
				// 到着済みの国
				styleMesState.textColor = Color.white;
				// styleMes is shared by the name button and the count label, so this colour
				// applies to both in this row.
				styleMes.normal = styleMesState;
				// Zero-pads the number to three digits: 7 loads Image/Flag/007, 42 loads 042 and
				// 123 loads 123.
				styleFlag[country_frag].normal.background = 
														Resources.Load<Texture2D>(	"Image/Flag/" + 
																					((country_draw< 100)?"0":"")+
																					((country_draw< 10)?"0":"")+
																					country_draw);
			}else{

				// 未到着の国(灰色で表示)
				styleMesState.textColor = Color.gray;
				styleMes.normal = styleMesState;
				// Same three-digit numbering as the coloured flags, read from the grey folder.
				styleFlag[country_frag].normal.background = 
														Resources.Load<Texture2D>(	"Image/Flaggray/" + 
																					((country_draw< 100)?"0":"")+
																					((country_draw< 10)?"0":"")+
																					country_draw);
			}


			// コールバック番号を初期化する
			int countryID = -1;

			// 国旗
            if (GUILayout.Button("", styleFlag[country_frag], GUILayout.MinHeight(cellY - 10))) {
            	// Either the flag or the name button selects the row; both yield the same country
            	// number.
            	countryID = country_frag;
            }

            // 国名
            if (GUILayout.Button(""+country_name_list[ct], styleMes, GUILayout.MinHeight(cellY - 10))) {
            	countryID = country_frag;
            }

            // The time limit keeps the release at the end of a long press or a drag from opening a
            // country.
            if(countryID >=0 && touch_sec< MasterData.cmn_touch_sec){

			    Vector3 mpos = Input.mousePosition;
			    // Input.mousePosition counts y from the bottom while GUI coordinates count from
			    // the top, so y is flipped before comparing with the list rectangle.
			    mpos.y = Screen.height - mpos.y;

			    // 表示可能な領域ピクセル内 なら終了する（割合ではない）
	            if( mpos.x >= 30 && 
	                mpos.x <= Screen.width - 30 &&
	        	    mpos.y >= Screen.height/2 + 30 &&
	                mpos.y <= Screen.height/2 + 30 + height_list
	            ) {
					
					Debug.Log("button on ="+country_name_list[ct]);
					
					// 到着履歴がなければタップしても終了する
		            if( MasterData.localdata_goal_cnt[country_num_list[ct]] > 0 ){
						// 選択した国を引き渡して、終了する
						MasterData.arrive = country_frag;
		                // Reached only for countries with at least one arrival; taps on unvisited
		                // rows do nothing.
		                Application.LoadLevel("Goal");
					}
				}
            }

            // 空白をはさみ右に到着回数表示
            GUILayout.FlexibleSpace();
            // The Japanese skin appends 回 to the count; the English skin shows the bare number.
            GUILayout.Label(""+MasterData.localdata_goal_cnt[country_num_list[ct]]+
            				((tmp_local == (int)MasterData.localSystem.LOCAL_JAPAN)?"回":""), styleMes, GUILayout.MinHeight(cellY - 10));

			GUILayout.Space(10);		// ピン 右マージン
			GUILayout.EndHorizontal();

			GUILayout.Space(5);			// ピン 下マージン

        }
        GUILayout.EndArea ();

        // --------------------------------------
        // 左上のマープ
        // --------------------------------------
        GUILayout.BeginArea (new Rect(0, 0, Screen.width, Screen.height));
    	
		cam= gameObject.GetComponent<Camera>();
		// WorldToScreenPoint measures y from the bottom, so Screen.height - p.y below gives the
		// GUI y of this world point.
		Vector3 p = cam.WorldToScreenPoint(new Vector3(-4.5f,0.45f,1f));
        // Dividing by the scale factor cancels ScaleAroundPivot, which also scales this offset, so
        // the title starts at the projected y.
        float ex = (Screen.height-p.y)/(Screen.width/MasterData.cmn_rWidth);
        GUILayout.Space(ex);

        GUILayout.BeginHorizontal();

        Vector2 mvScale = new Vector2((Screen.width/MasterData.cmn_rWidth), (Screen.width/MasterData.cmn_rWidth));
        Vector2 mvPivot = new Vector2(0, 0);
        // Scales everything drawn after this around the top-left corner by the screen-width ratio,
        // so skin sizes authored for cmn_rWidth fit the screen.
        GUIUtility.ScaleAroundPivot(mvScale, mvPivot);
		
		// 左余白
        GUILayout.Space(20*(Screen.width/MasterData.cmn_rWidth));
        
        // エリアタイトル
        GUILayout.Label("", "listArea"+area);

        GUILayout.FlexibleSpace();
        
        // （※向き変更のたびに形状を計算している）
        GUILayout.Label("", "dailyInst");

		// マージン
        GUILayout.Space(10*(Screen.width/MasterData.cmn_rWidth));

        // 端から30pixel外側
        GUILayout.Space(Screen.width - Screen.width/(Screen.width/MasterData.cmn_rWidth));

        // Resets the matrix so later GUI areas are drawn unscaled.
        GUI.matrix = Matrix4x4.identity;
		GUILayout.EndHorizontal();
		GUILayout.EndArea ();



        // --------------------------------------
        // 右下の到着回数
        // --------------------------------------

        //--------------------
        // テクスチャを切り替えしたいので、個別に実装
        GUILayout.BeginArea (new Rect(0, 0, Screen.width, Screen.height));
    	
		cam= gameObject.GetComponent<Camera>();
		p = cam.WorldToScreenPoint(new Vector3(0f,4.3f,1f));
        ex = (Screen.height-p.y)/(Screen.width/MasterData.cmn_rWidth);
        GUILayout.Space(ex);

        GUILayout.BeginHorizontal();

        // 判読しやすい数字を抜き出す
        mvScale = new Vector2((Screen.width/MasterData.cmn_rWidth), (Screen.width/MasterData.cmn_rWidth));
        mvPivot = new Vector2(0, 0);
        GUIUtility.ScaleAroundPivot(mvScale, mvPivot);
        
        GUILayout.FlexibleSpace();
        GUILayout.Space(50*(Screen.width/MasterData.cmn_rWidth));
		
		// Splits visitCountry into decimal digits, least significant first: 57 gives [7, 5, 0];
		// only three digits are kept.
		int[] numBells = new int[3];
		int num = visitCountry;
		for(int ap=0; ap<3; ap++){
			numBells[ap] = num % 10;
			num /= 10;
		}
		int noDisp = 0;
		// Leading zeros are skipped: noDisp stays 1 once a non-zero digit appears and the ones
		// digit is always drawn, so 0 shows "0" and 105 shows "1", "0", "5".
		for(int ap=2; ap>=0; ap--){

			if(numBells[ap] > 0)	noDisp = 1;
			if(ap == 0)				noDisp = 1;
			
			if(noDisp == 1){
				GUILayout.Label("", styleNums[numBells[ap]]);
			}
		}
		// 「回」
		GUILayout.Label("", styleNums[(int)MasterData.num_num.NUM_MARK_KAI]);

		// "227"
		GUILayout.Label("", styleNums[2]);
		GUILayout.Label("", styleNums[2]);
		GUILayout.Label("", styleNums[7]);

		
        GUILayout.FlexibleSpace();

        // 端から30pixel外側(300/640 の原点を文字の端から30pix)
        GUILayout.Space(Screen.width - Screen.width/(Screen.width/MasterData.cmn_rWidth));

        // Resets the scale set for the counter before the method ends.
        GUI.matrix = Matrix4x4.identity;
		GUILayout.EndHorizontal();
		GUILayout.EndArea ();

    }
    
    void Awake(){

        cam= gameObject.GetComponent<Camera>();	// カメラを特定する

		// 縦横比を求める
		float ex = (float)Screen.height/Screen.width;
		// orthographicSize is half the view height, so aspect × 3.2 keeps the view about 6.4 world
		// units wide on any screen; 1280×720 gives roughly 5.686.
		cam.orthographicSize = ex * 3.2f - 0.003f;

		// 背景色
		cam.backgroundColor = new Color(0.2039216f,0.6745098f,1f,1);

    }
    
    
    /// <summary>
    /// visitCountry is counted once here, so the counter drawn by OnGUI is fixed for this scene.
    /// </summary>
    void Start(){

		// 戻る画像を消す
    	GameObject btn_back = GameObject.Find("btn_back");
		btn_back.SendMessage("ChangeHyde", 0f);

        // 初期値
        GameObject.Find("Masterdata").GetComponent<MasterData>().LocaldataLoad();

        // 効果音
        GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlayBGM((int)MasterData.sound_bgm.BGM_FROM_TOP, true);

        visitCountry = 0;
        // Counts every country number below COUNTRY_MAX with at least one recorded arrival.
        for(int ct=0; ct<(int)MasterData.country_kind.COUNTRY_MAX; ct++){
	        if( MasterData.localdata_goal_cnt[ct] > 0 ){
	        	visitCountry++;
			}
        }
        
		// ゴール画面から戻ってきたら、前回の表示を覚えている
        if( MasterData.from_result ){ 
            area = MasterData.list_area;
        	area_load = true;
        }
        
        // TouchMap("start") always takes area from MasterData.list_area, shows its map object and
        // sets area_load so the first OnGUI fills the list.
        TouchMap("start");
        
        // ポインターを実現するゲームオブジェクトを消す
        GameObject objPointer = GameObject.Find("pointer");
        // Moves the pointer object off-screen at (-10, -10, 20) until a press places it.
        objPointer.transform.position = new Vector3(-10, -10, 20);

        // １バッグ
        beat = 0;
    }
    
    // --------------------------------------
    // 毎フレーム
    // --------------------------------------
    void Update(){
        
        // タップ時間を調べる
        if( Input.GetMouseButtonDown( 0 ) ){
            touch_sec = 0;
        }
        if( Input.GetMouseButtonDown( 0 ) ){
		    Vector3 mpos = Input.mousePosition;
		    mpos.y = Screen.height - mpos.y;

		    // 表示可能な領域ピクセル内 なら終了する（割合ではない）
            if( mpos.x >= 30 && 
                mpos.x <= Screen.width - 30 &&
        	    mpos.y >= Screen.height/2 + 30 &&
                mpos.y <= Screen.height/2 + 30 + height_list
            ) {
            	// A drag starts only when the press lands inside the list rectangle, using the
            	// same bounds as the tap check in OnGUI; height_list there is the value from the
            	// last OnGUI, so 0 before the first one.
            	dragging = true;
        	}else{
            	dragging = false;
        	}
        }

		// タップ時間の計測
        if( Input.GetMouseButton( 0 )){
        	// Accumulates hold time for the tap limit checked in OnGUI.
        	touch_sec += Time.deltaTime;
		}

		// ポインターの処理（GUILayoutはクリックが使用できないので自前のポインターを使用する）
        if( Input.GetMouseButton( 0 ) && !dragging){
			// マウス位置をスクリーン座標からワールド座標に変換します．
			Vector2 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			GameObject objPointer = GameObject.Find("pointer");
			// The pointer follows presses outside the list; TravelsPoint.OnTriggerEnter2D sends
			// TouchMap to the object named Main Camera with the name of the collider the pointer
			// touches.
			objPointer.transform.position = new Vector3(v.x, v.y, 20);
        }

		// スクロールの移動先決め
		orbitSpeedY *= (1f - (Time.deltaTime * 3f));


		// バッグアニメ
		beat += Time.deltaTime;
		// Subtracting the period instead of resetting to 0 keeps the leftover time, so the zoom
		// pulses stay on an even rhythm.
		if( beat >= MasterData.beat_sec ){
			beat -= MasterData.beat_sec;
			GameObject btn_back = GameObject.Find("btn_back");
			btn_back.SendMessage("ChangeZoom", MasterData.beat_percent);
		}
        
    }


    // ---------------------
    // マップの選択時に呼ばれる（イベントハンドル）
    public void TouchMap(string toucharea){

    	// "start" sets the area unconditionally; a map name reloads only when it differs from the
    	// current area, and any other name leaves the area as it is.
    	if( toucharea.Equals("start") ){

            // エリア変更
            area_load = true;
    		area = MasterData.list_area;
    	}		
    	
    	
    	if( toucharea.Equals("area_asia")){
            if(area != (int)MasterData.select_area.AREA_ASIA){
                // エリア変更
                area_load = true;
            	area = (int)MasterData.select_area.AREA_ASIA;
            }
        }else if( toucharea.Equals("area_pacific")){
            if(area != (int)MasterData.select_area.AREA_PACIFIC){
                // エリア変更
                area_load = true;
            	area = (int)MasterData.select_area.AREA_PACIFIC;
            }
        }else if( toucharea.Equals("area_north_america")){
            if(area != (int)MasterData.select_area.AREA_NORTH_A){
                // エリア変更
                area_load = true;
            	area = (int)MasterData.select_area.AREA_NORTH_A;
            }
        }else if( toucharea.Equals("area_south_america")){
            if(area != (int)MasterData.select_area.AREA_SOUTH_A){
                // エリア変更
                area_load = true;
            	area = (int)MasterData.select_area.AREA_SOUTH_A;
            }
        }else if( toucharea.Equals("area_oceania")){
            if(area != (int)MasterData.select_area.AREA_OCEANIA){
                // エリア変更
                area_load = true;
            	area = (int)MasterData.select_area.AREA_OCEANIA;
            }
        }else if( toucharea.Equals("area_africa")){
            if(area != (int)MasterData.select_area.AREA_AFRICA){
                // エリア変更
                area_load = true;
            	area = (int)MasterData.select_area.AREA_AFRICA;
            }
        }else if( toucharea.Equals("area_europe")){
            if(area != (int)MasterData.select_area.AREA_EUROPE){
                // エリア変更
                area_load = true;
            	area = (int)MasterData.select_area.AREA_EUROPE;
            }
        }else if( toucharea.Equals("area_special")){
            if(area != (int)MasterData.select_area.AREA_SPECIAL){
                // エリア変更
                area_load = true;
            	area = (int)MasterData.select_area.AREA_SPECIAL;
            }
        }
        
        // エリア更新がある場合だけ初期化が必要
        if( area_load ){
        	// Hides every map object except the one whose position in map_obj_list equals area, by
        	// scaling it to zero.
        	for(int ap=0; ap<8; ap++){
	            if(area != ap){
		        	GameObject.Find( map_obj_list[ap] ).transform.localScale = new Vector3(0, 0, 0);
	            }else{
		        	GameObject.Find( map_obj_list[ap] ).transform.localScale = new Vector3(1, 1, 1);
	            }        		
        	}

			// Stored so the next visit to this scene opens on the same area.
			MasterData.list_area = area;
		}


    	// Goes back to TravelsTop, or to Goal when the list was opened from a result, clearing
    	// from_list first.
    	if( toucharea.Equals("btn_back")){
			// ボタン押した感が欲しいので拡大後、遷移する
			GameObject btn_back = GameObject.Find("btn_back");
			btn_back.SendMessage("ChangeZoom", MasterData.touch_mag);
            // 効果音
            GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlaySE((int)MasterData.sound_se.SE_CANSEL);
        	if(!MasterData.from_result){
        		Application.LoadLevel("TravelsTop");
        	}else{
				MasterData.from_list = false;
				Application.LoadLevel("Goal");
        	}
        }
    }


    void OnEnable()
    {
        // Paired with the removal in OnDisable so a disabled instance no longer receives drag
        // events.
        Gesture.onDraggingE += OnDragging;

        // No scroll momentum carries over when the component is enabled again.
        orbitSpeedY = 0f;
    }


    void OnDisable()
    {
        Gesture.onDraggingE -= OnDragging;
    }
    // スワイプ処理
    void OnDragging(DragInfo dragInfo)
    {
        if( dragging ) {
            // Speed is a quarter of the gesture's y delta, e.g. 40 gives 10 pixels per GUI event;
            // Update multiplies it by 1 - 3·deltaTime each frame, about 0.95 at 60 fps.
            orbitSpeedY = dragInfo.delta.y * 0.25f;
        }
    }



    // ---------------------
    // フィールド
    public static float			height_rate = 0;
	/// <summary>
	/// Public static and written by OnGUI; Update reads it for its drag bounds.
	/// </summary>
	public static int			height_list = 0;

	/// <summary>
	/// Scroll speed in pixels added to scrollPosY on each GUI event while dragging.
	/// </summary>
	float				orbitSpeedY;
	/// <summary>
	/// Pixel offset of the list from its top, clamped in OnGUI to 0 and the list's overflow.
	/// </summary>
	float				scrollPosY;
	int					scrollPosYnow;


    // ---------------------
    // 内部処理
    static float			beat = 0;	// アニメーションの周期
}
