/*
 * Shows a splash screen that moves to BootSkit when tapped anywhere, or to BootMessage after three
 * seconds; on waking it creates a bottom-left ad banner.
 */
using UnityEngine;

public class SplashLogo : MonoBehaviour {
	
	public	float		intval;
	public	GUIStyle	styleStart;
	
	void OnGUI(){
		if( GUI.Button( new Rect(0, 0, Screen.width, Screen.height), string.Empty, styleStart) ) {
			Application.LoadLevel("BootSkit");
		}
	}

	void Awake() {
		// Admob ‰Šú‰»
		AdMobAndroid.init("ca-app-pub-0000000000000000/0000000000");
		// Üºİİİ²Ä¯¾ÆİŒˆ’è
		AdMobAndroid.createBanner(	AdMobAndroidAd.Banner, AdMobAdPlacement.Buttom_Leftside);

		Camera cam = this.gameObject.GetComponent<Camera>();
		// Half-height is ratio × 3.2, keeping the visible width near 6.4 units; a 1280 by 720
		// screen gives about 5.686.
		float screenRatio= (float)Screen.height/Screen.width;
		// 256
		cam.orthographicSize = ( screenRatio*3.2f )-0.003f;

		intval = 0f;
	}
	
	void Start () {

		// Æ“oÏİİİ‚ÌƒƒJ ƒŒ‚Ç¯ÌƒoƒbƒV ƒŒ‘O‚É‚ÌÄŞ‚¾‚Æ‚¿‚á‚­
		GameObject.Find ("Masterdata").GetComponent<MasterData>().LocaldataLoad();	// ¸ÏÙ“Ç‚İ‚İ
		GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlaySE( 6 );	// w¶¼°ÄŞx

	}
	
	void Update () {
		intval += Time.deltaTime;
		if( intval > 3f ) {
			Application.LoadLevel("BootMessage");
		}
	}
}
