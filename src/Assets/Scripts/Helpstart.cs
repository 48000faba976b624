/*
 * Shows only the language object chosen by MasterData.localdata_cmn[0], and a tap anywhere plays
 * the menu sound and loads Play.
 */
using UnityEngine;

public class Helpstart : MonoBehaviour{
	//--スタート画面--
	public GUIStyle styleStart;
	void OnGUI(){

	
		if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), string.Empty,styleStart)){
			//押された！
			GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlaySE((int)MasterData.SE.SE_MENU);
			
			Application.LoadLevel("Play");
		
		}


	}

	void Awake(){
		
		//画面に合わせてオブジェクトをスケーリングする
		Camera cam = gameObject.GetComponent<Camera>();
		float ResizeRatio = (float)Screen.height / Screen.width;
		cam.orthographicSize = ResizeRatio * 3.2f - 0.003f;
		
	}
	void Start () {

		// Zero keeps the jp object, and any other value hides jp instead.
		if (MasterData.localdata_cmn [0] == 0) {
			
			
			GameObject.Find ("en").transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		} else {
			
			GameObject.Find ("jp").transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		}
		

	}
	

	void Update () {
	
	}
}
