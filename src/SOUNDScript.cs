using UnityEngine;

public class SOUNDScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Volume is read once, at start. Later changes to DataCentre.SOUND do not reach this
		// source.
		GetComponent<AudioSource>().volume=DataCentre.SOUND;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
