/*
 * Plays a two-character intro dialogue in one of two languages, then loads the Menu scene once the
 * script runs out at 28 seconds or the screen is tapped. Start plays background music and resets
 * the step counters. Update advances one script line every two seconds, sends SetKind values to
 * the ManA and ManB objects for that line and copies the line text into stringSkitMes, which OnGUI
 * draws each GUI pass. The static jpen flag, set from MasterData.localdata_cmn[0], picks the
 * script array.
 */
using UnityEngine;

public class BootSkit : MonoBehaviour {

    public float intval;
    public GUIStyle styleStart;
    public GUIStyle styleMes;
    private GUIStyleState styleMesState;
    public GUISkin jpSkin;
    public GUISkin enSkin;
    public float skit_idxf;
    public int skit_idx;
    /// <summary>
    /// 0 reads stringSkitScriptJp, 1 reads stringSkitScriptEn; OnGUI and Start both refresh it from
    /// MasterData.localdata_cmn[0].
    /// </summary>
    static private int jpen;

	    private string stringSkitMes = string.Empty;
	    /// <summary>
	    /// Both scripts hold 16 entries indexed by skit_idx; entry 0 is never shown because the
	    /// first Update step already moves to 1, and entries 14 and 15 are blank so the text clears
	    /// before the scene changes.
	    /// </summary>
	    private string[] stringSkitScriptJp = {
	        "",
	        "某年某月某日、某处･･･",
	        "A：听说地球上，日本的背面是巴西呢—",
	        "B：往下挖的话，没准能到呢？",
	        "A：不可能的啦。",
	        "B：你白痴吗、",
	        "B：地球可是圆的诶！",
	        "B：直挖下去的话，肯定能到的不是吗。",
	        "A：这样啊、好像挺简单诶。",
	        "B：能行的。",
	        "A：可行…吗",
	        "B：绝对能行的！",
	        "A：好！ 现在开始挖挖试试看吧！",
	        "B：加油ー。",
	        "",
	        ""
	    };

	    private string[] stringSkitScriptEn = {
	        "",
	        "One fine day･･･somewhere in Japan.",
	        "A:Brazil is opposite in Japan",
	        "B:You can get there\n  if you dig seriously.",
	        "A:Impossible!",
	        "B:What an idiot! Easy to go!",
	        "B:The earth is sphere and\n  Brazil is opposite your country.",
	        "B:You just have to dig a hole.",
	        "A:Really?  Cheat me?",
	        "B:Of course not!\n  You should go there now!",
	        "A:I think･･･",
	        "B:No problem! I promiss.",
	        "A:Okay,I try to go there just now!",
	        "B:God bless you･･･",
	        "",
	        ""
	    };

    void OnGUI()
    {
        // 日本版か、海外版か.
        if (MasterData.localdata_cmn[0] == 0)
        {
            GUI.skin = jpSkin;
            jpen = 0;
        }
        else
        {
            GUI.skin = enSkin;
            jpen = 1;
        }

        // スキット説明待ちのボタンを表示
        if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, styleStart))
        {
            Application.LoadLevel("Menu");
        }

        int labelWidth = Screen.width / 20;
        styleMesState = new GUIStyleState();
        styleMesState.textColor = Color.black;
        styleMes = new GUIStyle();
        styleMes.fontSize = labelWidth;
        styleMes.normal = styleMesState;

        GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
        {
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
            // Places the text ten font heights above the vertical centre; on a 480×800 portrait
            // screen labelWidth is 24, so the space is 400 - 240 = 160 pixels.
            GUILayout.Space((Screen.height / 2) - labelWidth * 10/*スペース10行*/);
            GUILayout.BeginHorizontal();
            {
                GUILayout.Space(10);
                GUILayout.Label(stringSkitMes, styleMes);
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
        myCamera.orthographicSize = (screenRatio * 3.2f) - 0.003f;

        intval = 0.0f;
    }

    // Use this for initialization
    void Start()
    {
        // BGMを再生する
        GameObject.Find("Masterdata").GetComponent<MasterData>().sndPlayBGM(0, true);
        skit_idxf = 0.0f;
        skit_idx = 0;
        // 日本版か、海外版か.
        if (MasterData.localdata_cmn[0] == 0)
        {
            jpen = 0;
        }
        else
        {
            jpen = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        intval += Time.deltaTime;
        if (intval/2.0f >= skit_idxf)
        {
            skit_idxf+=1;
            skit_idx+=1;
            // Index 15 is reached at 28 seconds; the rest of this step still runs this frame, and
            // entry 15 keeps the lookup below in range.
            if (skit_idx >= 15)
            {
                Application.LoadLevel("Menu");
            }
            switch (skit_idx)
            {
                case 2:
                case 12:
                    GameObject.Find("ManA").SendMessage("SetKind", 0.4f);
                    GameObject.Find("ManB").SendMessage("SetKind", 0.0f);
                    break;
                case 3:
                case 11:
                    GameObject.Find("ManA").SendMessage("SetKind", 0.0f);
                    GameObject.Find("ManB").SendMessage("SetKind", 0.2f);
                    break;
                case 4:
                case 10:
                    GameObject.Find("ManA").SendMessage("SetKind", 0.6f);
                    GameObject.Find("ManB").SendMessage("SetKind", 0.0f);
                    break;
                case 5:
                    GameObject.Find("ManA").SendMessage("SetKind", 0.0f);
                    GameObject.Find("ManB").SendMessage("SetKind", 0.4f);
                    break;
                case 8:
                    GameObject.Find("ManA").SendMessage("SetKind", 0.2f);
                    GameObject.Find("ManB").SendMessage("SetKind", 0.0f);
                    break;
                case 13:
                    GameObject.Find("ManA").SendMessage("SetKind", 1.0f);
                    GameObject.Find("ManB").SendMessage("SetKind", 0.8f);
                    break;
                case 14:
                    GameObject.Find("ManA").SendMessage("SetKind", 1.0f);
                    GameObject.Find("ManB").SendMessage("SetKind", 0.0f);
                    break;

                default:
                    GameObject.Find("ManA").SendMessage("SetKind", 0.0f);
                    GameObject.Find("ManB").SendMessage("SetKind", 0.0f);
                    break;
            }
            if (jpen==0)
            {
              stringSkitMes = stringSkitScriptJp[skit_idx];
            }
            else {
              stringSkitMes = stringSkitScriptEn[skit_idx];
            }
        }
        if(skit_idx >= 13) {
          GameObject.Find("man_a").transform.Translate(new Vector3(-Time.deltaTime,0,0));
        }
    }
}
