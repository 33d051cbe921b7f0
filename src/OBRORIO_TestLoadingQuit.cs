using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Events;
using OBRORIO;

public class OBRORIO_TestLoadingQuit : MonoBehaviour {
    // Start is called before the first frame update
    void Start()
    {
        // Listener stays registered on the static event after this object is destroyed.
        OBRORIO_Col.VRInput.OnCancel.AddListener(OnQuit);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnQuit()
    {
        // Cancel quits only in test builds; otherwise the press is ignored here.
        if (OBRORIO_Utility.L_IsTest)
        {
            Application.Quit();
        }
        
    }
}
