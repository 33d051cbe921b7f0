// Members of CameraMain_S the 2D panels and the circuit diagram use and no file declares: the
// pop-up menu of 2D panels, and the plain one of the circuit diagram.
using UnityEngine;

public partial class CameraMain_S
{
    public GameObject gmePanelPopMenu;
    public GameObject gmePanelPopMenu_nor;

    /// <summary>
    /// Opens the colour picker on the main canvas for a colour swatch: the picker starts at the
    /// swatch's colour and writes the chosen one back to it when it closes (_ColorSetting_S).
    /// </summary>
    public void ShowColorBox(GameObject gmeReturn, Color color)
    {
        Lab3D.lastSelectedGmeObjName = null;
        GameObject gme = Instantiate(Resources.Load("UIPrefabs/Other/ColorPanel_P") as GameObject, Vector3.zero, Quaternion.identity);
        gme.transform.SetParent(gme_CanvasMain.transform);
        gme.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gme_CanvasMain.GetComponent<RectTransform>().rect.width / 2, 0);
        gme.GetComponent<_ColorSetting_S>().color = color;
        gme.GetComponent<_ColorSetting_S>().gmeReturn = gmeReturn;
        if (Is3D || IsVR)
        {
            gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
        }
    }
}
