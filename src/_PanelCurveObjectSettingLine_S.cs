using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on each drawn path so a press opens that object's settings.
/// </summary>
public class _PanelCurveObjectSettingLine_S : MonoBehaviour {
    public GameObject gmePanelCurveObjectSetting;                                   //物体特效面板

    // Use this for initialization
    private void Start() {

    }

    // Update is called once per frame
    private void Update() {
    }

    //物体的轨迹上按下就打开物体设置面板
    public void OnPointDown() {
        // Passes this line object, not the panel, as the selection; throws if the panel lacks
        // _PanelCurveObjectSetting_S.
        gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().SelectGme(gameObject);
    }
}
