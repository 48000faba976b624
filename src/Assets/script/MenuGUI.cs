/*
 * Runs the title menu scene. Update moves a "pointer" object to each tapped world point and pulses
 * the menu buttons every 0.4 s, and TouchButton, called through SendMessage with a touched
 * object's name, loads a scene, switches language or opens the quit dialog. The static quit flag
 * links the two paths: while it is set, TouchButton ignores touches and OnGUI draws a YES/NO
 * confirmation. Start loads local data first, because the language flag
 * MasterData.localdata_cmn[0] chooses which buttons, titles and dialog texts are shown.
 */
using UnityEngine;

public class MenuGUI : MonoBehaviour {

	private const string URL_MORE = "https://play.google.com/store/apps/developer?id=Example+Games";
	private const string URL_HM   = "http://games.example";

	public GUIStyle styleQuitBG;
	private GUIStyleState styleMesState;
	public GUIStyle styleMes;

	private static float beat = 0.0f;
	private static bool quit = false;

	void OnGUI() {
		if (quit) {
			int opt = 0;
			// A flag of 0 picks the first text set; any other value picks the fullwidth ASCII
			// texts.
			if (MasterData.localdata_cmn[0] == 0) {
				opt = 0;
			} else {
				opt = 1;
			}
			// Integer division runs first: with a width of 1080, 1080/20 = 54, and 54 × 1.5 gives
			// a font size of 81.
			int fsize = (int)((Screen.width/20)*1.5);
			styleMesState = new GUIStyleState();
			styleMesState.textColor = Color.white;
			styleMes = new GUIStyle();
			styleMes.fontSize = fsize;
			styleMes.normal = styleMesState;
			GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
			// This centres the background box vertically, shifted down by 80. At 1080×1920 the gap
			// is 960 − 490 + 80 = 550.
			GUILayout.Space (Screen.height / 2 - ((Screen.width-100) / 2 )+ 80);
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			// The box size follows the screen width only. At a width of 1080 the box is 920 × 760.
			styleQuitBG.fixedWidth = Screen.width - 160;
			styleQuitBG.fixedHeight = Screen.width - 320;
			GUILayout.Label (string.Empty, styleQuitBG);
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.EndArea ();
			GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
			// The second area overlays the first. It uses width − 320, so the text starts lower
			// than the box: 960 − 380 + 80 = 660 at 1080×1920.
			GUILayout.Space (Screen.height / 2 - ((Screen.width-320) / 2 )+ 80);
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			string mes = "要结束了吗？\0";
			if (opt != 0) {
				mes = "ＱＵＩＴ？";
			}
			GUILayout.Label (mes, styleMes);
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.Space (fsize * 2);
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			mes = "○是的";
			if (opt != 0) {
				mes = "○ＹＥＳ";
			}
			// BGM is stopped before the scene change.
			if (GUILayout.Button (mes, styleMes)) {
				GameObject masterdata = GameObject.Find ("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent ("MasterData");
				md.sndStopBGM ();
				Application.LoadLevel ("Quit");
			}
			GUILayout.FlexibleSpace ();
			mes = "×不是\0";
			if (opt != 0) {
				mes = "×ＮＯ";
			}
			if (GUILayout.Button (mes, styleMes)) {
				// Clearing the flag removes the dialog on the next OnGUI pass and lets TouchButton
				// respond again.
				quit = false;
			}
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.EndArea ();
		}
	}

	public void TouchButton(string toucharea) {
		// While the dialog is open, touches are dropped and the pointer is not moved back either.
		if (!quit) {
			if (toucharea.Equals("btn_start")) {
				GameObject.Find("btn_start").SendMessage("ChangeZoom",1.2f);
				GameObject masterdata = GameObject.Find("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent("MasterData");
				md.sndPlaySE(7);
				Application.LoadLevel("Helpstart");
			}
			if (toucharea.Equals("btn_help")) {
				GameObject.Find("btn_help").SendMessage("ChangeZoom",1.2f);
				GameObject masterdata = GameObject.Find("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent("MasterData");
				md.sndPlaySE(7);
				// Local data is saved before leaving for Help or TravelsTop, but not before
				// Helpstart.
				md.LocaldataSave ();
				Application.LoadLevel("Help");
			}
			if (toucharea.Equals("btn_quit")) {
				GameObject.Find("btn_quit").SendMessage("ChangeZoom",1.2f);
				GameObject masterdata = GameObject.Find("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent("MasterData");
				md.sndPlaySE(21);
				// Opening the dialog only sets the flag; the scene stays loaded.
				quit = true;
			}
			if (toucharea.Equals("btn_diary")) {
				// Start of this scene sets from_list back to false, so the flag only holds on the
				// way to TravelsTop.
				MasterData.from_list = true;
				GameObject.Find("btn_diary").SendMessage("ChangeZoom",1.2f);
				GameObject masterdata = GameObject.Find("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent("MasterData");
				md.sndPlaySE(7);
				md.LocaldataSave ();
				Application.LoadLevel("TravelsTop");
			}
			if (toucharea.Equals("btn_jpn")) {
				// The chosen language button gets ChangeHyde 1 and zoom 0, and the other gets 0
				// and 1.2. The active title moves to x=0 and the other to x=20, the same layout
				// Start builds from the flag.
				MasterData.localdata_cmn[0] = 0;
				GameObject.Find ("btn_jpn").SendMessage ("ChangeHyde", 1f);
				GameObject.Find("btn_jpn").SendMessage("ChangeZoom",0f);
				GameObject.Find ("btn_eng").SendMessage ("ChangeHyde", 0f);
				GameObject.Find("btn_eng").SendMessage("ChangeZoom",1.2f);
				GameObject tj = GameObject.Find("title_jp");
				tj.transform.position = new Vector3(0,0,40);
				GameObject te = GameObject.Find("title_en");
				te.transform.position = new Vector3(20,0,40);
				GameObject masterdata = GameObject.Find("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent("MasterData");
				md.sndPlaySE(7);
			}
			if (toucharea.Equals("btn_eng")) {
				MasterData.localdata_cmn[0] = 1;
				GameObject.Find ("btn_eng").SendMessage ("ChangeHyde", 1f);
				GameObject.Find("btn_eng").SendMessage("ChangeZoom",0f);
				GameObject.Find ("btn_jpn").SendMessage ("ChangeHyde", 0f);
				GameObject.Find("btn_jpn").SendMessage("ChangeZoom",1.2f);
				GameObject tj = GameObject.Find("title_jp");
				tj.transform.position = new Vector3(20,0,40);
				GameObject te = GameObject.Find("title_en");
				te.transform.position = new Vector3(0,0,40);
				GameObject masterdata = GameObject.Find("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent("MasterData");
				md.sndPlaySE(7);
			}
			if (toucharea.Equals("btn_hm")) {
				GameObject masterdata = GameObject.Find("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent("MasterData");
				md.sndPlaySE(7);
				GameObject.Find("btn_hm").SendMessage("ChangeZoom",1.2f);
				Application.OpenURL (URL_HM);
			}
			// After any touch that is handled, the pointer is parked at (-10,-10), away from the
			// buttons, so a later tap can enter a button's trigger again.
			GameObject pt = GameObject.Find("pointer");
			pt.transform.position = new Vector3(-10,-10,20);
		}
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			// The tap point is converted to world space, and the pointer is placed at z=20.
			Vector2 tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			GameObject pt = GameObject.Find("pointer");
			pt.transform.position = new Vector3(tp.x,tp.y,20);
		}
		// Subtracting 0.4 keeps the remainder, so pulses stay on a 0.4 s grid. For example, 0.43
		// becomes 0.03.
		beat += Time.deltaTime;
		if (beat >= 0.4f) {
			beat -= 0.4f;
			GameObject.Find("btn_start").SendMessage("ChangeZoom",1.1f);
			GameObject.Find("btn_help").SendMessage("ChangeZoom",1.1f);
			GameObject.Find("btn_quit").SendMessage("ChangeZoom",1.1f);
			GameObject.Find("btn_diary").SendMessage("ChangeZoom",1.1f);
			// Only the unselected language button pulses; the selected one was set to zoom 0.
			if (MasterData.localdata_cmn[0] == 0) {
				GameObject.Find("btn_eng").SendMessage("ChangeZoom",1.1f);
			}
			if (MasterData.localdata_cmn[0] == 1) {
				GameObject.Find("btn_jpn").SendMessage("ChangeZoom",1.1f);
			}
			GameObject.Find("btn_hm").SendMessage("ChangeZoom",1.1f);
		}
	}

	void Start () {
		GameObject masterdata = GameObject.Find ("Masterdata");
		MasterData md = (MasterData)masterdata.GetComponent ("MasterData");
		md.LocaldataLoad ();
		md.sndPlayBGM (1, false);
		if (MasterData.localdata_cmn[0] == 0) {
			GameObject.Find ("btn_jpn").SendMessage ("ChangeHyde", 1f);
			GameObject.Find ("btn_eng").SendMessage ("ChangeHyde", 0f);
			GameObject tj = GameObject.Find ("title_jp");
			tj.transform.position = new Vector3 (0, 0, 40);
			GameObject te = GameObject.Find ("title_en");
			te.transform.position = new Vector3 (20, 0, 40);
		} else {
			GameObject.Find ("btn_jpn").SendMessage ("ChangeHyde", 0f);
			GameObject.Find ("btn_eng").SendMessage ("ChangeHyde", 1f);
			GameObject tj = GameObject.Find ("title_jp");
			tj.transform.position = new Vector3 (20, 0, 40);
			GameObject te = GameObject.Find ("title_en");
			te.transform.position = new Vector3 (0, 0, 40);
		}
		MasterData.from_list = false;
		MasterData.from_result = false;
		// These fields are static and outlive the scene, so they are reset each time it starts.
		beat = 0.0f;
		quit = false;
	}

	void Awake () {
		// カメラのサイズを設定
		Camera cam = this.gameObject.GetComponent<Camera> ();
		// Orthographic size follows the aspect ratio. At 1080×1920 it is 1.778 × 3.2 − 0.003 ≈
		// 5.686.
		float view = (float)Screen.height / Screen.width;
		cam.orthographicSize = view * 3.2f - 0.003f;
	}
}
