/*
 * Enables the StandaloneInputModule on _event during Awake, before Start methods run.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class phy_zenvano_000_S : MonoBehaviour
{
    //主界面的显示关闭
    public GameObject _canvas_tongbu;
    public GameObject _event;
    // Use this for initialization
    void Awake()
    {
        _event.GetComponent<StandaloneInputModule>().enabled = true;
    }
}
