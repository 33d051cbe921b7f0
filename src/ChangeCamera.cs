using UnityEngine;
using OBRORIO;
using DG.Tweening;
using DeviceAdaption;

public class ChangeCamera : MonoBehaviour
{
    public Canvas canvas;

	// Use this for initialization
	void Start () {
        // Falls back to a Canvas on the same object; without either, nothing is changed.
        if (!canvas)
        {
            canvas = GetComponent<Canvas>();
        }

        if (canvas)
        {
            // Points the canvas at OBRORIO_OBRORIO.MainCamera at start, so UI events use that camera.
            canvas.worldCamera = OBRORIO_OBRORIO.MainCamera;
        }
	}
	
	// Update is called once per frame
	void Update () {

    }
}
