/*
 * When any collider enters this trigger, both gate objects rotate to -90 degrees on z over 20
 * seconds, after a half-second delay.
 */
using UnityEngine;
using MiniJSON;

public class BridgeTriger : MonoBehaviour {
	
	public GameObject bridgeGate_1;
	public GameObject bridgeGate_2;
	void Start () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		iTween.RotateTo(bridgeGate_1.gameObject,iTween.Hash("z",-90,"time",20,"delay",0.5f));
		iTween.RotateTo(bridgeGate_2.gameObject,iTween.Hash("z",-90,"time",20,"delay",0.5f));
		print (".......Bridge Open.........."+col.gameObject.name);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
