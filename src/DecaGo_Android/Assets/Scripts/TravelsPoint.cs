using UnityEngine;

public class TravelsPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}


    // Overriden method to detect when the Entity enters a collider
    void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log("Hit the "+col.gameObject.name );

        // マップの選択時に呼ばれる（イベントハンドル）
        GameObject manPlay = GameObject.Find("Main Camera");
        manPlay.SendMessage("TouchMap", col.gameObject.name);

    }
}
