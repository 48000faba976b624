/*
 * Each frame, tweens the Controller child's x scale over one second toward the ratio of the values
 * given to SetNow and SetMax.
 */
using UnityEngine;

public class Gauge : MonoBehaviour {

    private float gaugeMax;
    private float gaugeNow;
    private Transform t;

    void Start () {
        t = transform.FindChild("Controller");
    }
    
    // Update is called once per frame
    void Update () {
           iTween.ScaleUpdate(t.gameObject, iTween.Hash("x",gaugeNow/gaugeMax,"time",1.0f,"easetype","easeInOutQuad"));
    }
    
    void SetNow(float value){
        gaugeNow=value;
    }

     void SetMax(float value){
        gaugeMax=value;
    }
}
