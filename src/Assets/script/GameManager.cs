/*
 * Static fields keep shared game values alive across scene loads.
 */
using UnityEngine;

public static class GameManage
{
	public static int arrive = 0;
	public static int reason = 0;//リザルト画面の理由
	public static float dig_dist;
	public static float dig_score;
	public static float dig_time;
}
