/*
 * Draws and edits settings for the circuit-diagram panel held in labObjDianLuTu. SetImageObjSprite
 * picks two marker sprites from substrings of a type string and tints named child images with the
 * object colour. PopMenu opens the shared pop-up menu for this object. SetPropertyPanel and
 * ApplyPropertyPanel work as a pair through Lab3D.propertySets: the first fills the list in a
 * fixed order, and the second reads it back by position in that same order.
 * OnButtonCancelWireClick ends wire creation by dropping the newest wire and redrawing.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    /// <summary>
    /// Writes sprites to child indices 2 and 3, so tmpGO needs at least four children. Branch order
    /// matters: the first test excludes "deja_micro" and "deja_milli" so they reach their own later
    /// branches. For example, "deja_milli" fails the first test, contains neither "dejv" nor
    /// "dejg", fails "deja_micro", and then gets sprM with sprNull. A type matching none of the
    /// substrings gets sprNull in both slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetImageObjSprite(GameObject tmpGO, string strObjType)
    {
        GameObject gmeGrid;
        GameObject gmeImage;
        GameObject gmeImageTemp;
        GameObject gmeText;

        if (strObjType.Contains("deja") && !strObjType.Contains("deja_micro") && !strObjType.Contains("deja_milli"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = this.sprA;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = this.sprZF;
        }
        else if (strObjType.Contains("dejv"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = this.sprV;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = this.sprZF;
        }
        else if (strObjType.Contains("dejg"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = this.sprG;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = this.sprZF;
        }
        else if (strObjType.Contains("deja_micro"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = this.spruA;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = this.sprZF;
        }
        else if (strObjType.Contains("deja_milli"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = this.sprM;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = this.sprNull;
        }
        else
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = this.sprNull;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = this.sprNull;
        }

        // Name lookups may find nothing, so each tint below is applied only when its child exists.
        gmeGrid = Lab3D.GetChildGameObjectByName(tmpGO, "ImageGrid");
        gmeImage = Lab3D.GetChildGameObjectByName(tmpGO, "ImageImage");
        gmeImageTemp = Lab3D.GetChildGameObjectByName(tmpGO, "ImageImageTemporary");
        gmeText = Lab3D.GetChildGameObjectByName(tmpGO, "Text");

        if (gmeGrid != null)
        {
            gmeGrid.GetComponent<Image>().color = labObjDianLuTu.colObj;
        }
        if (gmeImage != null)
        {
            gmeImage.GetComponent<Image>().color = labObjDianLuTu.colObj;
        }
        if (gmeImageTemp != null)
        {
            gmeImageTemp.GetComponent<Image>().color = labObjDianLuTu.colObj;
        }
        if (gmeText != null)
        {
            gmeText.GetComponent<Image>().color = labObjDianLuTu.colObj;
        }
    }

    /// <summary>
    /// Opens the shared pop-up menu at the cursor for this object and records it as
    /// Lab3D.menuLabObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PopMenu()
    {
        Canvas3Script canvas3Script;
        int childCount;

        cameraMain_S.gmePanelPopMenu_nor.SetActive( true);

        // The pop-up menu uses show type 2 for this object, and the menu target is set before
        // Rerect so that it lays out for this object.
        labObjDianLuTu.labMenu.iShowType = 2;

        canvas3Script = cameraMain_S.gmePanelPopMenu_nor.GetComponent<Canvas3Script>();
        canvas3Script.labObj = labObjDianLuTu;
        canvas3Script.Rerect();

        Lab3D.menuLabObject = labObjDianLuTu; 
        // Places the menu 15 units to the right of the cursor so it opens beside the pointer.
        cameraMain_S.gmePanelPopMenu_nor.transform.position = Input.mousePosition + new Vector3(15, 0,0);

        //调整菜单优先级，以免被遮挡
        childCount = cameraMain_S.gmePanelPopMenu_nor.transform.parent.childCount;
        cameraMain_S.gmePanelPopMenu_nor.transform.SetSiblingIndex(childCount - 1);

        // Clears the shared Lab3D.isMouseCtrlButton flag once the menu is up.
        Lab3D.isMouseCtrlButton = false;
    }

    /// <summary>
    /// Rebuilds the six editable entries shown in a 230 by 205 property rect. ApplyPropertyPanel
    /// reads these entries back by index, so their order here is the contract between the two
    /// methods.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        PropertySet propertySetTemp = null;

        // Clearing first keeps the list at exactly these six entries. Otherwise older entries
        // would sit at indices 0 to 5 and be read back instead.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);

        propertySetTemp = new PropertySet();
        propertySetTemp.strName = "类型";
        propertySetTemp.strEnd = string.Empty;
        propertySetTemp.strType = "C";
        propertySetTemp.isStrCannotEmpty = true;
        propertySetTemp.strPlaceholder = string.Empty;
        propertySetTemp.strProperty = labObjDianLuTu.showName;
        Lab3D.propertySets.Add(propertySetTemp);

        propertySetTemp = new PropertySet();
        propertySetTemp.strName = "纯背景色";
        propertySetTemp.strEnd = string.Empty;
        propertySetTemp.strType = "C";
        propertySetTemp.strPlaceholder = string.Empty;
        propertySetTemp.colProperty = labObjDianLuTu.colBG;
        Lab3D.propertySets.Add(propertySetTemp);

        propertySetTemp = new PropertySet();
        propertySetTemp.strName = "文字 色";
        propertySetTemp.strEnd = string.Empty;
        propertySetTemp.strType = "C";
        propertySetTemp.strPlaceholder = string.Empty;
        propertySetTemp.colProperty = labObjDianLuTu.colFront;
        Lab3D.propertySets.Add(propertySetTemp);

        propertySetTemp = new PropertySet();
        propertySetTemp.strName = "物体 色";
        propertySetTemp.strEnd = string.Empty;
        propertySetTemp.strType = "C";
        propertySetTemp.strPlaceholder = string.Empty;
        propertySetTemp.colProperty = labObjDianLuTu.colObj;
        Lab3D.propertySets.Add(propertySetTemp);

        propertySetTemp = new PropertySet();
        propertySetTemp.strName = "导线 色";
        propertySetTemp.strEnd = string.Empty;
        propertySetTemp.strType = "C";
        propertySetTemp.strPlaceholder = string.Empty;
        propertySetTemp.colProperty = labObjDianLuTu.colWire;
        Lab3D.propertySets.Add(propertySetTemp);

        // Only the grid entry is type "B" and carries a bool; the colour entries carry
        // colProperty.
        propertySetTemp = new PropertySet();
        propertySetTemp.strName = "栅格";
        propertySetTemp.strType = "B";
        propertySetTemp.bProperty = labObjDianLuTu.isShowGrid;
        Lab3D.propertySets.Add(propertySetTemp);
    }

    /// <summary>
    /// Copies the entries back by position with a running index, so the list must hold at least six
    /// entries in SetPropertyPanel's order. A shorter list throws ArgumentOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ApplyPropertyPanel()
    {
        int i = 0;

        labObjDianLuTu.showName = Lab3D.propertySets[i++].strProperty;
        labObjDianLuTu.colBG = Lab3D.propertySets[i++].colProperty;
        labObjDianLuTu.colFront = Lab3D.propertySets[i++].colProperty;
        labObjDianLuTu.colObj = Lab3D.propertySets[i++].colProperty;
        labObjDianLuTu.colWire = Lab3D.propertySets[i++].colProperty;
        labObjDianLuTu.isShowGrid = Lab3D.propertySets[i++].bProperty;

        // Keeps the background alpha above zero. For example, (1, 1, 1, 0) becomes (1, 1, 1,
        // 0.01), while any nonzero alpha is kept as it is.
        if (labObjDianLuTu.colBG.a == 0)
        {
            labObjDianLuTu.colBG = new Color( labObjDianLuTu.colBG.r, labObjDianLuTu.colBG.g,labObjDianLuTu.colBG.b, 0.01f);
        }

        // The grid is refreshed before the diagram, both with argument 1, so the edited colours
        // and grid flag take effect.
        ReFreshGrid(1);
        ReFreshDianLuTu(1);
    }

    /// <summary>
    /// Leaves wire-creation mode and discards the newest wire. RemoveAt(Count - 1) throws on an
    /// empty wireObjs, so this needs at least one wire.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonCancelWireClick()
    {
        isWireCreating = false;

        //删除临时创建的上一条导线
        labObjDianLuTu.wireObjs.RemoveAt(labObjDianLuTu.wireObjs.Count - 1);

        // Hides the cancel button and redraws the diagram with argument 0 once the wire has been
        // removed.
        gmeButtonCancelWire.SetActive(false);

        Debug.Log("Reject the latest Wire!");
        ReFreshDianLuTu(0);
    }
}
