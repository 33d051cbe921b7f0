/*
 * Polls ShowLine.SoftState every frame: the panel is hidden at 0 and shown at 1 or 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseTextCtrl : MonoBehaviour
{
    public GameObject panel;
    // Use this for initialization
    void Start()
    {
        // Starting at 0 keeps the panel hidden until a pause or start-play notification changes
        // the state.
        ShowLine.SoftState = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(ShowLine.SoftState==0)
        {
            panel.gameObject.SetActive(false);
        }
        if (ShowLine.SoftState == 1)
        {
            panel.gameObject.SetActive(true);
        }
        if (ShowLine.SoftState == 2)
        {
            panel.gameObject.SetActive(true);
        }
        
        
    }
}
