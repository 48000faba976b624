/*
 * Shows a full-screen tappable title screen with one centred, colour-tagged line chosen by
 * MasterData.localdata_cmn[0], and loads BootSkit on a tap or after three seconds. Awake resets
 * the timer that Update advances; OnGUI rebuilds the label style every GUI pass.
 */
using UnityEngine;

public class BootMessage : MonoBehaviour {

    public float intval;
    public GUIStyle styleStart;
	public GUIStyle styleMes;
	private GUIStyleState styleMesState;
    public GUISkin jpSkin;
    public GUISkin enSkin;

    void OnGUI()
    {
        string mess=string.Empty;
        if (MasterData.localdata_cmn[0] == 0)
        {
            GUI.skin = jpSkin;
            mess = "<color=#009a24ff>一段寻找内里隐藏的真实的旅程</color>";
        }
        else {
            GUI.skin = enSkin;
            mess = "<color=#009a24ff>Open up of your frontier spirit!</color>";
        }

        // タイトル表示のボタンを表示
        if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, styleStart))
        {
			Application.LoadLevel("BootSkit");
        }

		int labelWidth = Screen.width / 20;
		styleMesState 	= new  GUIStyleState();
		styleMesState.textColor = Color.black;
		styleMes		= new GUIStyle();
		// Font size follows screen width, e.g. 800 pixels wide gives 40, and the spacing below
		// centres that line: 480/2 - 40/2 = 220 pixels on a 480-high screen.
		styleMes.fontSize = labelWidth;
		styleMes.normal 	= styleMesState;
		
		GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
		{
			GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
			GUILayout.Space((Screen.height / 2) - labelWidth/2 );		
			GUILayout.BeginHorizontal();
			{
				GUILayout.FlexibleSpace();
				GUILayout.Label(mess,styleMes);
				GUILayout.FlexibleSpace();
			}
			GUILayout.EndHorizontal();
			
			GUILayout.EndArea();
		}
		GUI.EndGroup();

    }


    void Awake()
    {
        Camera myCamera = gameObject.GetComponent<Camera>();
        // 横/縦 画面の物が必ずはまるようにする
        float screenRatio = (float)Screen.height / Screen.width;
        // Orthographic size is half the visible height, so visible width stays near 2 × 3.2 = 6.4
        // world units whatever the aspect; 800×480 gives 0.6 × 3.2 - 0.003 = 1.917.
        myCamera.orthographicSize = (screenRatio * 3.2f) - 0.003f;

        intval = 0.0f;
    }

    void Start()
    {

    }

    void Update()
    {
        intval += Time.deltaTime;
        if (intval > 3.0f)
        {
            Application.LoadLevel("BootSkit");
        }
    }
}
