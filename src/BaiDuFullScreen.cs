using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches to full screen at the current width and height if the app starts windowed.
/// </summary>
public class BaiDuFullScreen : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (Screen.fullScreen == false)
            Screen.SetResolution(Screen.width, Screen.height, true);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
