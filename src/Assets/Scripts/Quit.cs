/*
 * Quits the application after more than one second of accumulated frame time.
 */
using UnityEngine;

public class Quit : MonoBehaviour {
	
	float updateCnt;
	
	void Start(){
		updateCnt = 0f;
	}
	
	void Update() {
		updateCnt += Time.deltaTime;
		if(updateCnt>1f){
			Application.Quit();
		}
	}
}
