/*
 * Runs one digging round as a state machine held in the static state. A full-screen tap in
 * LUCKYSPOT starts BRIEFING, where the camera rises and zooms in. PRONTO and VAMOS each last 100
 * anitime units, and DIG runs the timer and the trail of holes. In CHEGOU the round writes its
 * results into MasterData statics and loads the Arrive scene. Awake picks the lucky-spot goal from
 * goal counts in MasterData. Start resets every static and scatters magma, water, air and items in
 * polar coordinates around the origin. Each of those uses GetAttachPos with an angle from
 * getAreaPos and a radius from getLayerPos.
 */
using UnityEngine;

public class PlayCtrl : MonoBehaviour {

	// 定数宣言
	public const int HOLE_MAX  = 200;
	public const int WATER_MAX =  32;
	public const int MAGMA_MAX =  20;
	public const int AIR_MAX   =  30;
	public const int ITEM_MAX  =  40;

	// 状態遷移パターン
	public enum PlayState {
		LUCKYSPOT,
		BRIEFING,
		PRONTO,
		VAMOS,
		DIG,
		CHEGOU,
		END
	}

	/// <summary>
	/// These statics persist across scene loads, so Start resets them.
	/// </summary>
	public static PlayState state = PlayState.BRIEFING;
	public static float anitime=0.00f;
	public static float whiteout=0.00f;
	public static float total_time=0.00f;
	private Camera cam;
	public float intval;
	public int intcnt;
	private GameObject hole;
	/// <summary>
	/// Each array is filled once in Start by its Attach method, which sets its size.
	/// </summary>
	private GameObject[] holes = new GameObject [HOLE_MAX];
	private GameObject water;
	private GameObject[] waters = new GameObject [WATER_MAX];
	private GameObject magma;
	private GameObject[] magmas = new GameObject [MAGMA_MAX];
	private GameObject air;
	private GameObject[] airs = new GameObject [AIR_MAX];
	private GameObject item;
	private GameObject[] items = new GameObject [ITEM_MAX];
	private MasterData mdata;

	public float playtime_f=0.00f;
	public static float dig_distance;
	public static float dig_score;
	public static int lucky_goal_num;
	public string lucky_goal_name;
	public float lucky_goal_ang;
	public static GameObject lucky_goal;

	public static int playtime_i=0;
	public GUIStyle styleScreen;
	public static int arrive = 0;
	public static int reason = 0;
	public static int stratum = 0;
	public static int stratum_bak = 0;

	public static int livemes = 0;
	public static int livemes_bak = -1;
	public static string livemes_score = "";
	public static int livemes_var = 0;
	public static float livemes_time = 0.0f;

	public static int item_get = 0;
	public static int karma = 0;

	void OnGUI () {
		// The invisible full-screen button only acts in LUCKYSPOT. It shows the PRONTO banner at
		// 402×110, which stays visible through BRIEFING and PRONTO.
		if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "", styleScreen)) {
			if (state == PlayState.LUCKYSPOT) {
				anitime = 0.0f;
				state = PlayState.BRIEFING;
				GameObject ph = GameObject.Find ("PlayHUD");
				ph.GetComponent<PlayHUD> ().stylePronto.fixedWidth = 402;
				ph.GetComponent<PlayHUD> ().stylePronto.fixedHeight = 110;
				GameObject masterdata = GameObject.Find ("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent ("MasterData");
				md.sndPlaySE (9);
			}
		}
	}

	void Awake () {
		GameObject masterdata = GameObject.Find ("Masterdata");
		mdata = (MasterData)masterdata.GetComponent ("MasterData");
		int rank = 0;
		int num = 0;
		int max = 0;
		// Ranks are checked in order. Spot 0 is taken while its goal count is 0. For ranks 1–4, if
		// any spot in the list still has a count of 0 (max != num), one entry is drawn uniformly
		// from the whole list, including entries already reached. For example, with 3 of 4 spots
		// reached, rank 1 is used. Rank 5 is the fallback with no check.
		if (MasterData.localdata_goal_cnt [mdata.listLuckyspot0] == 0) {
			lucky_goal_num = mdata.listLuckyspot0;
		} else {
			rank = 1;
			num = mdata.listLuckyspot1.Length;
			max = 0;
			for (int i = 0; i < num; i++) {
				if (MasterData.localdata_goal_cnt [mdata.listLuckyspot1 [i]] > 0)
					max++;
			}
			if (max != num) {
				lucky_goal_num = mdata.listLuckyspot1 [Random.Range (0, num)];
			} else {
				rank = 2;
				num = mdata.listLuckyspot2.Length;
				max = 0;
				for (int i = 0; i < num; i++) {
					if (MasterData.localdata_goal_cnt [mdata.listLuckyspot2 [i]] > 0)
						max++;
				}
				if (max != num) {
					lucky_goal_num = mdata.listLuckyspot2 [Random.Range (0, num)];
				} else {
					rank = 3;
					num = mdata.listLuckyspot3.Length;
					max = 0;
					for (int i = 0; i < num; i++) {
						if (MasterData.localdata_goal_cnt [mdata.listLuckyspot3 [i]] > 0)
							max++;
					}
					if (max != num) {
						lucky_goal_num = mdata.listLuckyspot3 [Random.Range (0, num)];
					} else {
						rank = 4;
						num = mdata.listLuckyspot4.Length;
						max = 0;
						for (int i = 0; i < num; i++) {
							if (MasterData.localdata_goal_cnt [mdata.listLuckyspot4 [i]] > 0)
								max++;
						}
						if (max != num) {
							lucky_goal_num = mdata.listLuckyspot4 [Random.Range (0, num)];
						} else {
							rank = 5;
							num = mdata.listLuckyspot5.Length;
							lucky_goal_num = mdata.listLuckyspot5 [Random.Range (0, num)];
						}
					}
				}
			}
		}
		Debug.Log ("rank=" + rank + " lucky_goal=" + lucky_goal_num);
		// The goal object is found by name. Update reads its position every frame to aim the
		// arrow.
		lucky_goal_name = mdata.stringGoalCollider [lucky_goal_num];
		lucky_goal = GameObject.Find (lucky_goal_name);
	}



	// Use this for initialization
	void Start () {
		anitime = whiteout = 0.0f;
		state = PlayState.LUCKYSPOT;
		playtime_f = 0.0f;
		playtime_i = 0;
		dig_distance = dig_score = 0.0f;
		// The camera starts zoomed far out (size 60) at the origin. BRIEFING then moves it in.
		this.transform.position = new Vector3 (0,0,-10);
		total_time = 0.0f;
		reason = 0;
		MasterData.from_list = false;
		MasterData.from_result = false;
		stratum = 0;
		stratum_bak = 0;
		livemes = livemes_bak = -1;
		livemes_time = 0.0f;
		livemes_var = Random.Range(0, 4);
		item_get = 0;
		karma = 0;
		cam = this.gameObject.GetComponent<Camera> ();
		cam.orthographicSize = 60.0f;
		GameObject ph = GameObject.Find ("PlayHUD");
		// Both banners start hidden; OnGUI and the PRONTO transition size them later.
		ph.GetComponent<PlayHUD> ().styleVamos.fixedWidth = 0;
		ph.GetComponent<PlayHUD> ().stylePronto.fixedWidth = 0;
		ph.GetComponent<PlayHUD> ().stylePronto.fixedHeight = 0;
		AttachHole ();
		AttachMagma ();
		AttachWater ();
		AttachAir ();
		AttachItem ();
		GameObject masterdata = GameObject.Find ("Masterdata");
		MasterData md = (MasterData)masterdata.GetComponent ("MasterData");
		md.sndStopBGM ();
		md.sndPlaySE (13);
	}

	// Update is called once per frame
	void Update () {
		total_time += Time.deltaTime;
		// anitime counts in hundredths of a second, so 100 units is about 1 s.
		anitime += Time.deltaTime * 100;
		intval += Time.deltaTime;
		intcnt = (int)anitime;
		livemes_time += Time.deltaTime * 100;
		GameObject pc = GameObject.Find("Player");

		// rotate the lucky spot arrow
		float margin_x, margin_y;
		margin_x = pc.transform.position.x - lucky_goal.transform.position.x;
		margin_y = pc.transform.position.y - lucky_goal.transform.position.y;
		// The angle comes from the player-minus-goal vector plus 90°. A goal straight above the
		// player gives atan2 = −90, so the arrow has 0° rotation.
		lucky_goal_ang = 90.0f + Mathf.Atan2 (margin_y, margin_x) * 180 / Mathf.PI;
		GameObject arrowT = GameObject.Find ("ArrowT");
		arrowT.transform.rotation = Quaternion.Euler (0, 0, lucky_goal_ang);

		// vamos
		if (state == PlayState.VAMOS && anitime >= 100) {
			state = PlayState.DIG;
			GameObject ph = GameObject.Find("PlayHUD");
			ph.GetComponent<PlayHUD>().styleVamos.fixedWidth=0;
			anitime = intval = 0.0f;
			intcnt = 0;
			// Smoke starts with digging and is paused on the first CHEGOU frame.
			GameObject.Find("Smoke").GetComponent<SortingLayerSetter>().myParticleSystem.Play();
		}

		// prontotransition
		if (state == PlayState.PRONTO && anitime >= 100) {
			state = PlayState.VAMOS;
			GameObject ph = GameObject.Find("PlayHUD");
			ph.GetComponent<PlayHUD>().stylePronto.fixedWidth=0;
			ph.GetComponent<PlayHUD>().styleVamos.fixedWidth=448;
			ph.GetComponent<PlayHUD>().styleVamos.fixedHeight=167;
			anitime = intval = 0.0f;
			GameObject masterdata = GameObject.Find ("Masterdata");
			MasterData md = (MasterData)masterdata.GetComponent ("MasterData");
			md.sndPlaySE (10);
		}

		// 始まったら惑星が下がって、プレイヤーが現れる
		if (state == PlayState.BRIEFING) {
			// The camera moves at rates that cover 30 units of height and 55 units of size in 1.5
			// s, so it is roughly in place when anitime reaches 151 (about 1.5 s).
			if (anitime >= 1) {
				this.transform.position = new Vector3 (0,
					Mathf.MoveTowards(this.transform.position.y, 30.5f, 30.0f * Time.deltaTime / 1.5f),
					-10);
				float view = (float)Screen.height / Screen.width;
				cam.orthographicSize = Mathf.MoveTowards (cam.orthographicSize, view * 3.2f - 0.003f, 55.0f * Time.deltaTime / 1.5f);
			}
			if (anitime >= 151){
				state = PlayState.PRONTO;
				anitime = intval = 0.0f;
			}
		}

		// 掘削中
		if (state == PlayState.DIG) {
			// タイマー更新
			playtime_f += Time.deltaTime;
			playtime_i = (int)playtime_f;
			// The whole-second timer is capped at 5999.
			if (playtime_i >= 6000) playtime_i = 5999;
			// 画面上の導線を更新
			if (intval > 0.04f) {
				intval=0.0f;
				UpdateHole ();
			}
		}

		// 到着したら結果画面へ
		if (state == PlayState.CHEGOU) {
			// whiteout is still 0 only on the first CHEGOU frame, so the final trail step, smoke
			// pause and BGM stop run once. It then grows to a cap of 1 over about a second.
			if (whiteout == 0.0f){
				UpdateHole ();
				GameObject.Find("Smoke").GetComponent<SortingLayerSetter>().myParticleSystem.Pause();
				GameObject masterdata = GameObject.Find ("Masterdata");
				MasterData md = (MasterData)masterdata.GetComponent ("MasterData");
				md.sndStopBGM ();
			}
			whiteout += Time.deltaTime;
			if (whiteout > 1)
				whiteout = 1;
			if (anitime > 110){
                // Score and distance are clamped before they are handed to MasterData.
                if (dig_score > 9999999.0f) dig_score = 9999999.0f;
				MasterData.dig_score = dig_score;
                MasterData.dig_time = playtime_i;
                if (dig_distance > 99999.0f) dig_distance = 99999.0f;
				MasterData.dig_dist = dig_distance;
                MasterData.arrive = arrive;
                MasterData.reason = reason;
				MasterData.lucky_spot = lucky_goal_num;
                MasterData.item_get = item_get;
				// Scoop count comes from total time in the scene. For example, 60 s gives 198.
				MasterData.scoop_cnt = (int)(total_time * 3.3f);
				MasterData.karma = karma;
				Application.LoadLevel("Arrive");
			}
		}
	}

	/// <summary>
	/// Angle 0 points up (0, dist) and 90 points right (dist, 0).
	/// </summary>
	private Vector3 GetAttachPos(float ang, float dist) {
		float cx = Mathf.Sin (ang * Mathf.PI / 180.0f);
		float cy = Mathf.Cos (ang * Mathf.PI / 180.0f);		
		// 真上から時計回りに配置
		return new Vector3 (cx, cy, 0.0f) * dist;
	}

	private void AttachHole() {
		hole = (GameObject)Resources.Load ("HolePrefab");
		for (int i = 0; i < HOLE_MAX; i++) {
			// All 200 trail segments start parked at (0,-100).
			holes[i] = (GameObject)Instantiate (hole, new Vector3 (0, -100, 10), Quaternion.identity);
			holes[i].name="hole";
		}
	}

	private void UpdateHole() {
		// Each segment takes its successor's position, and the last one takes the player's. The
		// trail therefore holds the newest 200 samples, about 8 s at the 0.04 s step.
		for (int i = 0; i < HOLE_MAX-1; i++) {
			holes[i].transform.position = holes[i+1].transform.position;
		}
		GameObject pc = GameObject.Find("Player");
		holes [HOLE_MAX-1].transform.position = pc.transform.position;
	}

	private void AttachMagma() {
		for (int i = 0; i < MAGMA_MAX; i++) {
			magma = (GameObject)Resources.Load ("MagmaPrefab");
			float ang = Random.Range(0.0f,359.9f);
			// Magma uses radius 6–18, water 19–28 and air 16–26, all at a random angle.
			Vector3 pos = GetAttachPos (ang, Random.Range (6.0f, 18.0f));
			magmas [i] = (GameObject)Instantiate (magma, pos, Quaternion.identity);
			magmas [i].transform.Rotate (0, 0, 359.9f - ang);
			magmas [i].name = "magma";
		}
	}

	private void AttachWater() {
		for (int i = 0; i < WATER_MAX; i++) {
			water = (GameObject)Resources.Load ("WaterPrefab");
			float ang = Random.Range(2.0f,357.9f);
			Vector3 pos = GetAttachPos (ang, Random.Range (19.0f, 28.0f));
			waters [i] = (GameObject)Instantiate (water, pos, Quaternion.identity);
			waters [i].transform.Rotate (0, 0, 359.9f - ang);
			waters [i].name = "water";
		}
	}

	private void AttachAir() {
		for (int i = 0; i < AIR_MAX; i++) {
			air = (GameObject)Resources.Load ("AirPrefab");
			float ang = Random.Range(0.0f,359.9f);
			Vector3 pos = GetAttachPos (ang, Random.Range (16.0f, 26.0f));
			airs [i] = (GameObject)Instantiate (air, pos, Quaternion.identity);
			airs [i].name = "air";
			float rand = 0.0f;
			if (Random.value >= 0.5f)
				rand = 1.0f;
			// Each air object gets kind 0 or 1 with even odds.
			airs [i].SendMessage ("SetKind", rand);
		}
	}

	private void AttachItem() {
		int knd;
		// Slot layout: 0–11 take kinds 3–7, 12–14 take kinds 36–41, 15 takes a rare kind, 17–21
		// take kinds 0–2, and 22–39 take three per area for areas 0–5. The int Random.Range
		// excludes its upper bound.
		for (int i = 0; i < 12; i++) {
			knd = Random.Range (3, 8);
			int layer = mdata.itemData[knd,2];
			float pos1 = getAreaPos (-1);
			float pos2 = getLayerPos (layer);
			AttachItem1(i,knd,pos1,pos2);
		}
		for (int i = 12; i < 15; i++) {
			knd = Random.Range (36, 42);
			int layer = mdata.itemData[knd,2];
			float pos1 = getAreaPos (-1);
			float pos2 = getLayerPos (layer);
			AttachItem1 (i, knd, pos1, pos2);
		}
		for (int i = 15; i < 16; i++) {
			// There is one chance in 20 (MAGMA_MAX) for kinds 8–10. A kind 10 is then kept only
			// one time in 10, so it appears about once in 600 rounds.
			if (Random.Range (0, MAGMA_MAX) == 0) {
				knd = Random.Range (8, 11);
				if (knd == 10 && Random.Range (0, 10) != 0)
					knd = 11;
				int layer = mdata.itemData [knd, 2];
				float pos1 = getAreaPos (-1);
				if (knd == 10)	// イノセントは特異点に置く
					pos1 = getAreaPos (0);
				float pos2 = getLayerPos (layer);
				AttachItem1 (i, knd, pos1, pos2);
			} else {
				knd = 11;	// デフォルトはマーマン
				int layer = mdata.itemData [knd, 2];
				float pos1 = getAreaPos (-1);
				float pos2 = getLayerPos (layer);
				AttachItem1 (i, knd, pos1, pos2);
			}
		}
		for (int i = 17; i < 22; i++) {
			knd = Random.Range (0, 3);
			int layer = mdata.itemData[knd,2];
			float pos1 = getAreaPos (-1);
			float pos2 = getLayerPos (layer);
			AttachItem1(i,knd,pos1,pos2);
		}
		for (int i = 0; i < 6; i++) {
			for (int j = 0; j < 3; j++) {
				int select = Random.Range (0, 5);
				knd = mdata.itemAreaData [i, select];
				int layer = mdata.itemData [knd, 2];
				// Layer 4 radii are not used for the area items; such items go to layer 3.
				if (layer == 4)
					layer = 3;
				float pos1 = getAreaPos(i);
				float pos2 = getLayerPos(layer);
				// i*3 + j maps area i and pick j to slots 22–39, all within ITEM_MAX.
				AttachItem1(22 + i*3 + j,knd,pos1,pos2);
			}
		}
	}

	private void AttachItem1(int idx, int iknd, float ang, float lyr) {
		Vector3 pos = GetAttachPos (ang, lyr);
		item = (GameObject)Resources.Load ("ItemPrefab");
		items[idx] = (GameObject)Instantiate (item, pos, Quaternion.identity);
		// The kind travels through SetKind as kind/50. For example, kind 37 is sent as 0.74.
		float fknd = (float)iknd / 50;
		items[idx].name = "item" + iknd;
		Debug.Log("item" + idx + "=" + iknd + " (" + fknd + ") " + "ang=" + ang);
		items [idx].SendMessage ("SetKind", fknd);
	}

	private float getLayerPos(int layer) {
		float max = 0.0f;
		float min = 0.0f;
		// Layer numbers map to radius bands. Layer 0 and unknown layers share the 16–25.5 band.
		switch (layer) {
		// 宇宙
		case 1:
			max = 25.5f;
			min = 22.0f;
			break;
		// 磁場
		case 2:
			max = 21.0f;
			min = 19.5f;
			break;
		// 大気
		case 3:
			max = 18.5f;
			min = 16.0f;
			break;
		// 空
		case 4:
			max = 15.0f;
			min = 12.0f;
			break;
		// 地上
		case 5:
			max = 11.0f;
			min = 2.0f;
			break;
		// Random
		case 0:
			max = 25.5f;
			min = 16.0f;
			break;
		default:
			max = 25.5f;
			min = 16.0f;
			break;
		}
		return Random.Range (min, max);
	}

	private float getAreaPos(int area) {
		float max = 0.0f;
		float min = 0.0f;
		switch (area) {
		// 特異点
		case 0:
			// A negative range wraps below. For example, −30° becomes 330°.
			min = -61.0f;
			max = 7.9f;
			break;
		// 左湾曲
		case 1:
			min = 51.0f;
			max = 121.9f;
			break;
		// 左磁場
		case 2:
			min = 122.0f;
			max = 185.9f;
			break;
		// 真下
		case 3:
			min = 186.0f;
			max = 213.9f;
			break;
		// 右磁場
		case 4:
			min = 214.0f;
			max = 258.9f;
			break;
		// 右湾曲
		case 5:
			// 右湾曲のかなり一部が特異点にかかってるのね…
			if (Random.Range (0, 45) < 5) {
				min = 46.0f;
				max = 50.9f;
			} else {
				min = 259.0f;
				max = 298.9f;
			}
			break;
		// Random
		default:
			min = 0.0f;
			max = 359.9f;
			break;
		}
		float fin = Random.Range (min, max);
		if (fin < 0.0f)
			fin += 360.0f;
		return fin;
	}
}
