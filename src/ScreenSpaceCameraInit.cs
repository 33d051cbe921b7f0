/*
 * Gives this object's Canvas, if there is one, the main camera at startup.
 */
using UnityEngine;

public class ScreenSpaceCameraInit : MonoBehaviour {
    
    void Start ()
    {
        Canvas canvas = GetComponent<Canvas>();
        if (canvas != null) 
        {
            canvas.worldCamera = Camera.main;
        }        
	}    
}
