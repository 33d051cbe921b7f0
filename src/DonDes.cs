/*
 * Keeps every object in Dondes alive across scene loads, turns on cam and hides the first entry.
 * Each frame it then turns off the mesh renderers of all pointer and beam components under that
 * first object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DonDes : MonoBehaviour
{

    public GameObject[] Dondes;

    public GameObject cam;

    public bool isSetFalse;

    void Start()
    {

        for (int i=0;i < Dondes.Length;i++)
        {
            DontDestroyOnLoad(Dondes[i]);
        }

        cam.gameObject.SetActive(true);

        // Dondes needs at least one element. Its first entry is both the object hidden here and
        // the root that Update searches.
        Dondes[0].SetActive(false);

    }

    private float time;

    void Update()
    {
        // Passing true includes inactive children. The first entry was deactivated in Start, so
        // without it this search would find nothing.
        WaveVR_ControllerPointer[] pointerBeam = Dondes[0].GetComponentsInChildren<WaveVR_ControllerPointer>(true);
        for (int i = 0; i < pointerBeam.Length; i++)
        {
            pointerBeam[i].GetComponent<MeshRenderer>().enabled = false;
        }
        WaveVR_Beam[] pointerBeamX = Dondes[0].GetComponentsInChildren<WaveVR_Beam>(true);
        for (int i = 0; i < pointerBeamX.Length; i++)
        {
            pointerBeamX[i].GetComponent<MeshRenderer>().enabled = false;
        }
    }

    void OnDestroy()
    {        
    }


}
