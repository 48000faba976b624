/*
 * Drives the digging character. Each frame it snaps the heading angle to one of eight animator
 * directions. While PlayCtrl's state is DIG, it turns while the mouse is held, moves at a speed
 * set by distance from the origin, drains air and food, and adds distance and score to PlayCtrl's
 * static fields. Trigger contacts refill air or food, apply item effects, or end the run by
 * setting CHEGOU with arrive and reason values. Messages pass through PlayCtrl.livemes, throttled
 * by livemes_time.
 */
using UnityEngine;



public class Player : MonoBehaviour {
	
	protected Animator animator;
	private	float dirX;
	private	float dirY = -1f;
	private	bool walking;
	/// <summary>
	/// Heading in degrees within [0, 360); 0 points up and 90 right, because movement uses sin for
	/// X and cos for Y, so the starting 180 points down.
	/// </summary>
	public  float angle = 180f;
	/// <summary>
	/// Refreshed only after each move, so a frame's stratum and speed use the previous frame's
	/// position.
	/// </summary>
	public	float distfc;

	/// <summary>
	/// Digging seconds since the last air-pickup sound; the sound plays only once this passes 1.
	/// </summary>
	private static float	air_gain;
	private static GameObject kira;

	/// <summary>
	/// Static, so these outlive the object and Start must reset them for each run.
	/// </summary>
	public static float rest_air = 100f;
	public static float rest_food = 100f;
	public static float speed_level = 1f;
	public static float consume_level = 1f;
	public static float dig_dir = 1f;


	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		dirX = 0f;
		dirY = -1f;
		angle = 180f;
		transform.position = new Vector3( 0f, 29.5f, 0f );

		rest_air = rest_food = 100f;

		speed_level = dig_dir = consume_level = 1f;
	}
	
	// Update is called once per frame
	void Update () {

		// Sectors are 45 degrees wide and centred on multiples of 45; angles from 337.5 up to 22.5
		// match no test and keep the default (0, 1), while 100 gives (1, 0).
		if (animator) {
			walking = true;
			dirX = 0f;
			dirY = 1f;

			if( angle >= 22.5f && angle < 67.5f ) {
				dirX = 1f;
				dirY = 1f;
			}
			if( angle >= 67.5f && angle < 112.5f ) {
				dirX = 1f;
				dirY = 0f;
			}
			if( angle >= 112.5f && angle < 157.5f ) {
				dirX = 1f;
				dirY = -1f;
			}
			if( angle >= 157.5f && angle < 202.5f ) {
				dirX = 0f;
				dirY = -1f;
			}
			if( angle >= 202.5f && angle < 247.5f ) {
				dirX = -1f;
				dirY = -1f;
			}
			if( angle >= 247.5f && angle < 292.5f ) {
				dirX = -1f;
				dirY = 0f;
			}
			if( angle >= 292.5f && angle < 337.5f ) {
				dirX = -1f;
				dirY = 1f;
			}

			if( PlayCtrl.state == PlayCtrl.PlayState.DIG ) {

				bool mouse_down = Input.GetMouseButton(0);
				if( mouse_down ) {
					AngleChg();
					GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlayBGM( 5, true );
				} else {
					GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlayBGM( 4, true );
				}
				
				if( walking ) {

					air_gain += Time.deltaTime;

					// —Vˆæ‚Ì”»’è
					if( distfc > 26f && distfc <= 30f) {
						// Bands map distfc to strata 0 (above 26) through 8 (at most 1.5); 0 or
						// above 30 leaves the stratum unchanged, and a new stratum is posted once
						// as the message of the same number.
						PlayCtrl.stratum = 0;
					}
					if( distfc > 22.5f && distfc <= 26f) {
						PlayCtrl.stratum = 1;
					}
					if( distfc > 19f && distfc <= 22.5f) {
						PlayCtrl.stratum = 2;
					}
					if( distfc > 15.5f && distfc <= 19f) {
						PlayCtrl.stratum = 3;
					}
					if( distfc > 10.5f && distfc <= 15.5f) {
						PlayCtrl.stratum = 4;
					}
					if( distfc > 8f && distfc <= 10.5f) {
						PlayCtrl.stratum = 5;
					}
					if( distfc > 5.5f && distfc <= 8f) {
						PlayCtrl.stratum = 6;
					}
					if( distfc > 1.5f && distfc <= 5.5f) {
						PlayCtrl.stratum = 7;
					}
					if( distfc > 0f && distfc <= 1.5f) {
						PlayCtrl.stratum = 8;
					}
					if( PlayCtrl.stratum != PlayCtrl.stratum_bak ) {
						PlayCtrl.livemes = PlayCtrl.stratum;
						PlayCtrl.stratum_bak = PlayCtrl.stratum;
					}
						
					// These locals hide the snapped fields, so movement follows the exact heading
					// while the animator still gets the snapped one.
					float dirX = Mathf.Sin(angle*Mathf.Deg2Rad);
					float dirY = Mathf.Cos(angle*Mathf.Deg2Rad);

					// Later thresholds override earlier ones: distfc 9 passes 22.5, 15.5 and 10.5
					// but not 8, giving 2.2, then 1.76 after the 0.8 scale; Translate moves speed
					// × 1.2 × speed_level units per second.
					float speed = 3.5f;
					// “y‚ªC‚É‚È‚Á‚Ä‚«‚½‚ç`’iK‚ÌÝ’è}‚éB
					// 26ˆÈÛ29,510 14 853
					// 22.5ˆÈÛ26, 10 13 867
					// 19  ˆÈÛ22.5 9 11 886
					// 15.5ˆÈÛ19,  8 9 905
					// 10.5ˆÈÛ15.5 TM
					// 8 ˆÈÛ10.5 4,5 6 920
					// 5.5 ˆÈÛ8 3 5.5 933
					// 1.5 ˆÈÛ5.5 1 5 986
					// 0   ˆÈÛ1.5 0 4.5 1000
					if( distfc <= 22.5f ) {
						speed = 3f;
					}
					if( distfc <= 15.5f ) {
						speed = 2.5f;
					}
					if( distfc <= 10.5f ) {
						speed = 2.2f;
					}
					if( distfc <= 8f ) {
						speed = 1.5f;
					}
					if( distfc <= 5.5f ) {
						speed = 1f;
					}
					if( distfc <= 1.5f ) {
						speed = 1f;
					}
					if( distfc <= 0.6f ) {
						speed = 1f;
					}
					
					speed *= 0.8f;

					// Z‚ê‚Â‚Â‚à‚Ì”Z‚¢‚ËB
					rest_air -= Time.deltaTime * 5f * consume_level * 0.8f;	// –œ‚Ì•‚«œ‚ê
					// At consume_level 1, air drops 4 and food 1.6 per second, so full reserves
					// last 25 and 62.5 seconds; consume_level 0 stops both.
					rest_food -= Time.deltaTime * 2f * consume_level * 0.8f;	// —U‚Ì•‚«œ‚ê

					// ˆÚ“®
					transform.Translate( new Vector3(dirX,dirY,0.0f) * Time.deltaTime * speed * 1.2f * speed_level );

					// —Vˆæ“G”jƒ|ƒCƒ“ƒg
					PlayCtrl.dig_distance += Time.deltaTime * speed * 2.5f * 104f * speed_level;
					// Distance grows by speed × 260 × speed_level per second and score by 63% of
					// that, so the outer speed 2.8 gives 728 and about 459.
					PlayCtrl.dig_score +=  Time.deltaTime * speed * 2.5f * 104f * 0.63f * speed_level;
					
					distfc = DistanceFromCenter();

					// Še‚±‚¢ƒ‚ƒm•\¦
					if( rest_air >= 70 && rest_food >= 70 && Random.Range(0, 3) == 0) {
						// Later checks override earlier ones, so the low-reserve messages beat the
						// 1-in-3 draw, which is retried every frame.
						PlayCtrl.livemes = 9;
					}
					if( rest_air <= 50 && rest_air >= 40 ) {
						PlayCtrl.livemes = 11;
					}
					if( rest_air <= 20 && rest_air >= 10 ) {
						PlayCtrl.livemes = 12;
					}
					if( rest_food <= 50 && rest_food >= 45 ) {
						PlayCtrl.livemes = 14;
					}
					if( rest_food <= 20 && rest_food >= 15 ) {
						PlayCtrl.livemes = 15;
					}

					// –œd’u
					if( rest_air < 0f ) {
						// If air and food both run out in one frame, food's reason 2 overwrites
						// air's 1.
						rest_air = 0f;
						PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
						PlayCtrl.anitime = 0f;
						PlayCtrl.arrive = 217;
						PlayCtrl.reason = 1;
					}

					// —Urؿè
					if( rest_food < 0f ) {
						rest_food = 0f;
						PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
						PlayCtrl.anitime = 0f;
						PlayCtrl.arrive = 217;
						PlayCtrl.reason = 2;
					}

					// A changed message is kept only when livemes_time has reached 100, with a
					// variant from 0 to 2; otherwise the old message is restored, so the new one
					// is dropped, not queued.
					if( PlayCtrl.livemes_bak != PlayCtrl.livemes ) {
						if( PlayCtrl.livemes_time >= 100f ) {
							PlayCtrl.livemes_var = Random.Range(0, 3);
							PlayCtrl.livemes_bak = PlayCtrl.livemes;
							PlayCtrl.livemes_time = 0f;
						} else {
							PlayCtrl.livemes = PlayCtrl.livemes_bak;
						}
					}
					if( PlayCtrl.dig_score >  9999999) {
						PlayCtrl.dig_score =  9999999;
					}
					if( PlayCtrl.dig_distance > 99999) {
						PlayCtrl.dig_distance = 99999;
					}
				}
			}
			animator.SetFloat("DirX", dirX);
			animator.SetFloat("DirY", dirY);
			animator.SetBool("Walking", walking);
		}
	}

	// ŠpŽú‚ÌŒöŽ®‚«þè
	public void AngleChg() {
		// Turns 144 degrees per second, lowering angle when dig_dir is 1 and raising it after item
		// 41 flips it to -1; one wrap suffices below 360 per step, so 10 minus 14.4 becomes 355.6.
		angle -= Time.deltaTime*120f*1.2f*dig_dir;
		if( angle < 0f ) angle += 360f;
		if( angle >= 360f ) angle -= 360f;
	}
	// ’†S‚©‚ç‚Ì‹——£
	public float DistanceFromCenter() {
		float x, y;
		x = transform.position.x * transform.position.x;
		y = transform.position.y * transform.position.y;
		return Mathf.Sqrt( x + y );
	}

	/// <summary>
	/// Runs only while playtime_i is positive and the run has not ended; names and tags select
	/// effects, and more than one check can match the same collider.
	/// </summary>
	void OnTriggerEnter2D( Collider2D col ) {
		if( PlayCtrl.playtime_i>0 && PlayCtrl.state != PlayCtrl.PlayState.CHEGOU ) {
			Debug.Log ("Hit the "+col.gameObject.name);	

			if( col.gameObject.name.Equals("air") ) {
				// Capped at 100, and reaching full replaces message 18 with 10.
				rest_air += 15f;
				if( rest_air > 100f) rest_air = 100f;
				PlayCtrl.livemes = 18;
				if( rest_air == 100f ) PlayCtrl.livemes=10;
				if( air_gain > 1f ) {
					air_gain=0f;
					GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlaySE( 19 );
				}
			}

			if( col.gameObject.name.Equals("core") ) {
				PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
				PlayCtrl.anitime = 0f;
				PlayCtrl.arrive = 217;
				PlayCtrl.reason = 6;
				GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlaySE( 18 );
			}

			if( col.gameObject.name.Equals("magma") ) {
				PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
				PlayCtrl.anitime = 0f;
				PlayCtrl.arrive = 217;
				PlayCtrl.reason = 3;
				GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlaySE( 18 );
			}

			if( col.gameObject.name.Equals("water") ) {
				PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
				PlayCtrl.anitime = 0f;
				PlayCtrl.arrive = 217;
				PlayCtrl.reason = 4;
				GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlaySE( 20 );
			}



			if( col.gameObject.tag.Equals("Goal") ) {
				PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
				PlayCtrl.anitime = 0f;
				// int.Parse throws unless the first three characters of the name are digits.
				PlayCtrl.arrive = int.Parse(col.gameObject.name.Substring(0,3));
			}
			

			if( col.gameObject.tag.Equals("Item") ) {	// ƒAƒCƒeƒ€

				GameObject go = GameObject.Find("Masterdata");
				MasterData md = go.GetComponent<MasterData>();
				// The item number is the rest of the name from its fifth character on.
				int item_num = int.Parse(col.gameObject.name.Substring(4));
				Debug.Log ("Item num = "+item_num);
				// Food items 3 to 7 and cases 8 to 41 add no itemData score; only the default case
				// adds score and karma.
				switch( item_num ) {
				case 3:
					rest_food += 50f;
					break;
				case 4:
					rest_food += 100f;
					break;
				case 5:
					rest_food += 60f;
					break;
				case 6:
					rest_food += 40f;
					break;
				case 7:
					rest_food += 30f;
					break;
				case 8:	// ‚±‚¤‚¤‚­
					PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
					PlayCtrl.anitime = 0f;
					PlayCtrl.arrive = 222;
					PlayCtrl.reason = 0;
					break;
				case 9:	// ‚·‚Ö‚¤‚­
					PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
					PlayCtrl.anitime = 0f;
					PlayCtrl.arrive = 219;
					PlayCtrl.reason = 0;
					break;
				case 10:	// ‚Æ‚¤‚¤‚­
					PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
					PlayCtrl.anitime = 0f;
					PlayCtrl.arrive = 221;
					PlayCtrl.reason = 0;
					break;
				case 11:	// —†•¨(•‚«–œ‚Ø)
					PlayCtrl.state = PlayCtrl.PlayState.CHEGOU;
					PlayCtrl.anitime = 0f;
					PlayCtrl.arrive = 217;
					PlayCtrl.reason = 5;
					break;
				case 36:	// “¯‰Æƒ]ƒ“ƒr
					speed_level = 0.5f;
					consume_level = 0.8f;
					break;
				case 37:	// “¯—U’qƒG ƒ‹ƒO
					speed_level = 0.75f;
					consume_level = 0.9f;
					break;
				case 38:	// œ–±ƒnƒCƒpƒ[
					speed_level = 1.25f;
					consume_level = 1.1f;
					break;
				case 39:	// ƒMƒ‹ƒKƒ‰
					speed_level = 1.5f;
					consume_level = 1.15f;
					break;
				case 40:	// ƒPƒ“ƒ^ƒEƒƒX
					speed_level = 2f;
					consume_level = 0f;
					break;
				case 41:	// À–×4‰½‚Æ’Ç‚¢‚à
					dig_dir *= -1f;
					speed_level = 1f;
					consume_level = 1f;
					break;
				default:
					PlayCtrl.dig_score += md.itemData[item_num,1];
					PlayCtrl.karma += md.itemData[item_num,3];
					break;
				}
				// Items below 36 count, including those that end the run.
				if(item_num < 36) PlayCtrl.item_get++;

				if( MasterData.localdata_cmn[0] == 0 ) {
					PlayCtrl.livemes_score = md.stringItemNameJp[item_num]+"、"+md.itemData[item_num,1]+"点get！";
				} else {
					PlayCtrl.livemes_score = string.Empty+md.itemData[item_num,1]+"pts";
				}


				PlayCtrl.livemes = 16;
				if( item_num >= 3 && item_num <= 7 ) {
					// Food is capped only after the switch, so item 4 always ends at 100.
					if( rest_food > 100f ) rest_food = 100f;
					if( MasterData.localdata_cmn[0] == 0 ) {
						PlayCtrl.livemes = 17;
						if( rest_food == 100f ) PlayCtrl.livemes = 13;
					}
					GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlaySE( 17 );
				} else
				if( item_num >= 8 && item_num <= 11 ) {
				} else {
					if( Random.Range(0, 2) == 0 ) {
						GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlaySE( 14 );
					} else {
						GameObject.Find ("Masterdata").GetComponent<MasterData>().sndPlaySE( 15 ); 
					}
				}
					
				// Only items 8 to 11 can set CHEGOU in this handler, so those stay in the scene
				// and get no sparkle.
				if( PlayCtrl.state != PlayCtrl.PlayState.CHEGOU ) {
					Destroy( col.gameObject );
				}
					

				if( item_num < 8 || item_num > 11 ) {
					GameObject.Find ("Kirakira" ).GetComponent<SortingLayerSetter>().myParticleSystem.Clear();
					GameObject.Find ("Kirakira" ).GetComponent<SortingLayerSetter>().myParticleSystem.Play();
				}
			}

			// ƒƒbƒZ[ƒW—Dæ“x
			if( PlayCtrl.livemes == 16 ) {	// “‚Á‚½‚È”V‚ÌŒú
				// Item message 16 skips the throttle and restarts its timer; other messages follow
				// Update's rule but draw a variant from 0 to 3.
				PlayCtrl.livemes_var = 0;
				PlayCtrl.livemes_bak = PlayCtrl.livemes;
				PlayCtrl.livemes_time = 0;
			} else {
				if( PlayCtrl.livemes_bak != PlayCtrl.livemes ) {
					if( PlayCtrl.livemes_time >= 100f ) {
						PlayCtrl.livemes_var = Random.Range(0, 4);
						PlayCtrl.livemes_bak = PlayCtrl.livemes;
						PlayCtrl.livemes_time = 0;
					} else {
						PlayCtrl.livemes = PlayCtrl.livemes_bak;
					}
				}
			}
		}
	}

	void OnTriggerStay2D( Collider2D col ) {
	}
}
