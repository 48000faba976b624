/*
 * Scales the object by a zoom factor that ChangeZoom can raise and that shrinks back to 1 over
 * time; while ChangeHyde is set, the scale is zero.
 */
using UnityEngine;

public class ButtonZoom : MonoBehaviour {

    private float bz;
    private bool hyde;
    
    // Use this for initialization
    void Start () {
        bz=1.0f;
        hyde=false;
    }
    
    // Update is called once per frame
    void Update () {
        // Shrinks one unit per second, so a zoom of 2 returns to 1 after one second.
        if(bz>1.0f){
            bz-=Time.deltaTime;
        }
        if(bz<1.0f){
            bz=1.0f;
        }
        if(hyde){
            bz=0.0f;
        }
        transform.localScale=new Vector3(bz,bz,1);
    }
    
    /// <summary>
    /// Only raises the factor; lower values are ignored.
    /// </summary>
    void ChangeZoom(float z){
        if(bz<z){
            bz = z;
        }
    }

    void ChangeHyde(float hd){
        if(hd==0){
            hyde=false;
        }
        else{
            hyde=true;
        }
    }
}
