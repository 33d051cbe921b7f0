using UnityEngine;

/// <summary>
/// No behaviour; VR_Hight only tests for its presence on UseObj to decide to highlight.
/// </summary>
public class VRGameObject : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
