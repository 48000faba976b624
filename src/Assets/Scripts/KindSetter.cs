using UnityEngine;

// SetKind を受けてアニメーターの "Kind" を切り替える (ManA, ManB, 空気, アイテム, ダンサー)
public class KindSetter : MonoBehaviour {

	void SetKind(float kind) {
		GetComponent<Animator>().SetFloat("Kind", kind);
	}
}
