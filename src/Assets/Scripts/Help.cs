/*
 * Shows the help pages in the language set by MasterData.localdata_cmn[0], hiding the other
 * language's object by zero scale, and starts the help BGM. Each tap anywhere advances the static
 * idx from 0 to 1 to 2, moving that object's x to -10 and then -20, and the third tap loads Menu.
 */
using UnityEngine;

public class Help : MonoBehaviour{
	static int jpen=0;

	static int idx=0;
	public GUIStyle styleStart;
	void OnGUI(){

	

		if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), string.Empty,styleStart)){
			//押された！


			if(idx==2){
				Application.LoadLevel("Menu");
			}else if(idx==1){
				idx++;
				if(jpen==0){
					GameObject.Find ("jp").transform.position=new Vector3(-20.0f,0.0f,40.0f);
				}else{
					GameObject.Find ("en").transform.position=new Vector3(-20.0f,0.0f,40.0f);
				}
			}else if(idx==0){
				idx++;
				if(jpen==0){
					GameObject.Find ("jp").transform.position=new Vector3(-10.0f,0.0f,40.0f);
				}else{
					GameObject.Find ("en").transform.position=new Vector3(-10.0f,0.0f,40.0f);
				}
			}

		}


	}

	void Awake(){

		//画面に合わせてオブジェクトをスケーリングする
		Camera cam = gameObject.GetComponent<Camera>();
		float ResizeRatio = (float)Screen.height / Screen.width;
		// The view height grows with the aspect ratio, e.g. a 1080 by 1920 screen gives 1.778
		// times 3.2 minus 0.003, about 5.686.
		cam.orthographicSize = ResizeRatio * 3.2f - 0.003f;
				
	}

	void Start () {

		if (MasterData.localdata_cmn [0] == 0) {

			jpen=0;
			GameObject.Find ("en").transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		} else {
			jpen=1;
			GameObject.Find ("jp").transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		}

		idx=0;

		GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlayBGM((int)MasterData.BGM.BGM_HELP,true);
		

	}
	

	void Update () {
	
	}
}
