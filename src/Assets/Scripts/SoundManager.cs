/*
 * Plays sounds through one shared instance. Clips are loaded by name into a table from Resources
 * or an asset bundle. The AudioSources on the same object act as tracks: index 0 for BGM, the rest
 * for sound effects. The instance is the first one woken, or a copy of the prefSM prefab made on
 * demand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

	// ƒCƒ“ƒXƒ^ƒ“ƒX
	private static SoundManager		s_Instance = null;

	// ‰¹êƒf[ƒ^ƒŠƒXƒg
	private Hashtable				m_Clips = new Hashtable();

	// ƒg[ƒNƒŠƒXƒg
	private	AudioSource[]			m_Tracks;	// []‚Åæ“ª‚ÍBGM—p

	/// <summary>
	/// When true, the instance survives scene loads.
	/// </summary>
	public 	bool 					dontDestroy = true;

	// ƒCƒ“ƒXƒ^ƒ“ƒX‚ğæ“¾
	public static SoundManager getInstance(){
		// Instantiating the prefab runs its Awake, which registers the copy first; the CommonInit
		// call here then re-reads its tracks.
		if(s_Instance == null){
			Debug.Log("SoundManager getInstance()");
			GameObject go	= (GameObject)GameObject.Instantiate( Resources.Load("prefSM") );	
			s_Instance		= go.GetComponent<SoundManager>();
			if( s_Instance == null ){
				Debug.LogError("SoundManager getInstance() is null");
			}
			else {
				s_Instance.CommonInit();
			}
		}
		return s_Instance; 
	}

	void Awake () {
		Debug.Log("SoundManager Awake()");
		if(s_Instance == null){
			s_Instance = this;
			CommonInit();
		}
		if( dontDestroy ){
			DontDestroyOnLoad (s_Instance);

		}
	}

	// ‚Á‚­‚é‚ÆƒAƒvƒŠa‚«•Ö²½İ
	void CommonInit () {
		Debug.Log("SoundManager CommonInit()");
		// Track order is component order; every play and stop method indexes this array, so it
		// must be filled first.
		m_Tracks = GetComponents<AudioSource> ();
		Debug.Log("SoundManager m_Tracks="+m_Tracks.Length);
	}

	void Start () {
	}

	void Update() {
	}

					
	public void Init( AssetBundle p_Bundle, string[] p_SoundList, bool p_Append ) {

		Debug.Log("SoundManager Init");
		// Without append the table is emptied first; names with no clip found are skipped, and a
		// repeated name replaces its earlier clip.
		if( p_Append == false ) {
			m_Clips.Clear();
		}

		if( p_Bundle == null ) {
			foreach( string soundName in p_SoundList ) {
				AudioClip audioClip = Resources.Load( "Sound/" + soundName, typeof(AudioClip)) as AudioClip;
				if( audioClip != null ) {
					m_Clips[ soundName ] = audioClip;
					Debug.Log("AudioCLip Loaded "+soundName);
				}
			
			}
		} else {
			foreach (string soundName in p_SoundList) {
				AudioClip audioClip = (AudioClip) p_Bundle.Load( soundName, typeof(AudioClip));
				if( audioClip != null ) {
					m_Clips[ soundName ] = audioClip;
					Debug.Log("AudioCLip Loaded "+soundName);
				}

			}
		}
	}

	public void Remove( string[] p_SoundList ) {
		foreach (string soundName in p_SoundList) {
			if( m_Clips.ContainsKey(soundName) ) {
				m_Clips.Remove(soundName);
			}
		}
	}
	
	public void StopAll() {

		BgmStop();
		// Starts at 1 because BgmStop already handled track 0.
		for( int i = 1 ; i < m_Tracks.Length ; i++ ) {
			if( m_Tracks[i] != null ) SeStop(i);
		}
	}
	
	AudioClip AudioClipGet( string p_Name ) {

		if( m_Clips.ContainsKey(p_Name)) {
			return (AudioClip)m_Clips[ p_Name ];
		}
		return null;
	}
	
	public void SePlay( int p_nTrackNo, string p_Name ) {

		Debug.Log("PlaySe["+m_Tracks[p_nTrackNo]+"] = "+p_Name );
		m_Tracks[ p_nTrackNo ].clip = AudioClipGet( p_Name );
		// A missing clip still replaces the track's current clip before returning.
		if( m_Tracks[ p_nTrackNo ].clip == null ) {		
			Debug.LogError("SePlay Error. AUdioCLip is null");
			return;
		}
		m_Tracks[ p_nTrackNo ].Play();
		Debug.Log("PlaySe end");
	}
	
	public void SeStop( int p_nTrackNo ) {
		if( m_Tracks[ p_nTrackNo ] != null ) {
			m_Tracks[ p_nTrackNo ].Stop();
		}
	}

	public void BgmPlay( string p_Name ) {
		BgmPlay( p_Name, true );
	}
	
	public void BgmPlay( string p_Name, bool p_Loop ) {
		m_Tracks[ 0 ].clip = AudioClipGet( p_Name );
		if( m_Tracks[ 0 ].clip == null ) {		
			Debug.LogError("SePlay Error. AudioCLip is null");
			return;
		}
		m_Tracks[ 0 ].loop = p_Loop;
		m_Tracks[ 0 ].Play();
	}
	
	public void BgmStop() {
		if( m_Tracks[ 0 ] != null ) {
			m_Tracks[ 0 ].Stop();
		}
	}
}
