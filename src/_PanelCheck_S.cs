using UnityEngine;
using UnityEngine.UI;

public class _PanelCheck_S : MonoBehaviour
{
    GameObject gmeMainCamera;
    CameraMain_S sript;

    // Use this for initialization
    void Start()
    {
        sript = FindObjectOfType<CameraMain_S>();
        gmeMainCamera = sript.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void NoMove()
    {
        // Relays the stop-moving request to the main camera found in Start, so this must not run
        // before Start.
        sript.NoMove();
    }
}
