/*
 * Pauses the object's particle system in Awake, then in Start places its renderer on the
 * serialized sorting layer at order 32000.
 */
using UnityEngine;

/// <summery>
/// SortingLayerƒZƒbƒ^[
/// </summery>
public class SortingLayerSetter : MonoBehaviour {
	public ParticleSystem myParticleSystem;

	[SerializeField]
	private string _sortingLayerName = "Object0";
	
    void Awake ()
    {
		myParticleSystem= particleSystem;
		myParticleSystem.Pause();
	}
	
	// Use this for initialization
	void Start(){
		renderer.sortingLayerName = _sortingLayerName;
		renderer.sortingOrder = 32000;
	}
	
}
