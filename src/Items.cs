using UnityEngine;
using UnityEngine.UI;

public class Items : MonoBehaviour {
    //窗口脚本
    public GameObject GmeCanvasHomeTongBu;

    public _CanvasHomeTongBu_S otherScript;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        

    }

    /// <summary>
    /// Pointer-enter highlight. OnExit restores the fixed grey (148,148,148), not whatever colour
    /// the tile had before.
    /// </summary>
    public void OnEnter()
    {
        GetComponent<RawImage>().color = Lab3D.colorOrange;
    }

    public void OnExit()
    {
        GetComponent<RawImage>().color = new Color(148.0f / 255.0f, 148.0f / 255.0f, 148.0f / 255.0f);
    }
}
