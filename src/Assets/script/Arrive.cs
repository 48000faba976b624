/*
 * Updates the saved play records when the arrival scene wakes: the visit count and first-visit
 * date of place MasterData.arrive, then running totals and bests in localdata_cmn from the
 * finished dig. It saves through the Masterdata object's LocaldataSave, then calls Goal's
 * goalbg_set.
 */
using UnityEngine;

// 到着画面: PlayCtrl から受け取った結果を記録して、Goal に背景と曲を用意する
public class Arrive : MonoBehaviour {

	void Awake () {
		int a = MasterData.arrive;
		// 到着回数と初到着日
		if (MasterData.localdata_goal_cnt[a] == 0)
			MasterData.localdata_goal_date[a] = System.DateTime.Now.ToString("yyyy/MM/dd");
		MasterData.localdata_goal_cnt[a]++;
		// プレイデータ
		MasterData.localdata_cmn[2]++;
		MasterData.localdata_cmn[3] += (int)MasterData.dig_dist;
		MasterData.localdata_cmn[4] += (int)MasterData.dig_time;
		if (MasterData.reason != 0) MasterData.localdata_cmn[5]++;
		if (MasterData.localdata_cmn[6] < (int)MasterData.dig_dist) MasterData.localdata_cmn[6] = (int)MasterData.dig_dist;
		if (MasterData.localdata_cmn[7] < (int)MasterData.dig_score) MasterData.localdata_cmn[7] = (int)MasterData.dig_score;
		MasterData.localdata_cmn[8] += MasterData.item_get;
		if (a == MasterData.lucky_spot) MasterData.localdata_cmn[9]++;
		MasterData.localdata_cmn[10] += MasterData.scoop_cnt;
		GameObject.Find("Masterdata").GetComponent<MasterData>().LocaldataSave();

		// 背景と曲、普通の国は到着ページから
		GetComponent<Goal>().goalbg_set();
		// This is cleared only after goalbg_set has run, so that call still sees the value 10.
		if (MasterData.goal_stat == 10) MasterData.goal_stat = 0;
	}
}
