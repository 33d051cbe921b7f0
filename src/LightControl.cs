/*
 * Holds seven public GameObject references with no logic of its own; Awake is empty.
 */
using UnityEngine;

public class LightControl : MonoBehaviour {

    public GameObject right;
    public GameObject top;
    public GameObject back;
    public GameObject bottom;
    public GameObject selected;
    public GameObject back_;
    public GameObject left;
	void Awake()
	{
		
	}
}
