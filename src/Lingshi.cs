using UnityEngine;

/// <summary>
/// MonoBehaviour whose Start and Update are both empty.
/// </summary>
public class Lingshi : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
