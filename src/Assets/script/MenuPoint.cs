using UnityEngine;

public class MenuPoint : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		// 衝突した時の挙動
		Debug.Log ("Hit the " + col.gameObject.name);
		GameObject.Find("Main Camera").SendMessage("TouchButton",col.gameObject.name);
	}

}
