/*
 * Lists every non-null LabObject in Lab3D.labObjs as one row under gmeContent. Each row's
 * GameObject is named after labObj.name, and its text shows showName. A row click stores its
 * sibling index in iSelectIndex. DeleteObject and EditObject turn that index back into a LabObject
 * through the row's name. Update rewrites each row's text every frame so renamed objects stay
 * current. EditObject opens the object's settings dialog and then destroys this panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class _PanelObjectList_S : MonoBehaviour
{
    public GameObject gmeContent;
    public int iSelectIndex;//要删除或编辑，必须按这个值查找
    public string strNowShowName;
    public GameObject gmeCanvasMain;

    void Start()
    {
        // EditObject parents its dialog to this canvas, so Start must run before editing.
        gmeCanvasMain = GameObject.Find("Canvas_Main");

        Refresh();
    }

    void Refresh()
    {
        GameObject gmeObjectLine = null;
        int iIndex;

        // Clears the highlight and sets the index to -1. If no rows are added, the index stays -1.
        SelectNull();

        //清除上一次的物体名称和按钮
        for (iIndex = 0; iIndex < gmeContent.transform.childCount; iIndex++)
        {
            // Destroy waits until the end of the frame, so childCount does not drop while this
            // loop runs.
            Destroy(gmeContent.transform.GetChild(iIndex).gameObject);
        }
        /////
        iIndex = 0;
        foreach (LabObject labObj in Lab3D.labObjs)
        {
            if (labObj == null)
            {
                continue;
            }

            // Rows are cloned from the "zenlara/Panel_Object_Line_m" resource.
            gmeObjectLine = Instantiate(Resources.Load("zenlara/Panel_Object_Line_m"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

            //显示在文本框中
            GameObject lineChild = Lab3D.GetChildGameObjectByName(gmeObjectLine, "TextObjectName");
            lineChild.GetComponent<Text>().text = labObj.showName;//显示给用户看，可以相同

            //
            gmeObjectLine.transform.SetParent(gmeContent.transform);
            gmeObjectLine.transform.localPosition = new Vector3(0, 0, 0);
            gmeObjectLine.transform.localScale = new Vector3(1, 1, 1);

            //真正ID，不能相同
            gmeObjectLine.name = labObj.name;//用于查找
            // The back-reference lets a row's click call SelectNull and write the selection into
            // this panel.
            gmeObjectLine.GetComponent<_Panel_Object_Line_S>().script = this.gameObject.GetComponent<_PanelObjectList_S>();

            //默认选中第一个
            if (iIndex == 0)
            {
                // iIndex counts only non-null objects, so the first row listed is preselected even
                // when earlier list entries are null.
                iSelectIndex = iIndex;
                strNowShowName = labObj.showName;
                gmeObjectLine.GetComponent<Image>().color = new Color(1, 1, 1, 32.0f / 255f);
            }
            iIndex++;
        }//foreach (LabObject labObj in Lab3D.labObjs)
        //Content自动滚动
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 25 * iIndex);
        // Scrolls the content back to the top after a rebuild.
        gmeContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);



    }

    //让点击后的物体名称和编辑删除按钮消失
    public void SelectNull()
    {
        int iIndex;

        for (iIndex = 0; iIndex < gmeContent.transform.childCount; iIndex++)
        {
            // Alpha 0 removes the highlight, while a selected row uses alpha 32/255.
            gmeContent.transform.GetChild(iIndex).gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }

        iSelectIndex = -1;
        strNowShowName = string.Empty;
    }


    //删除物体
    public void DeleteObject()
    {
        LabObject labObj;

        // The lookup uses the selected row; when nothing is selected the index is -1.
        labObj = FindSelectedLabObject();
        if (labObj != null)
        {
            // The scene object is destroyed at once, then removed from the list, and the rows are
            // rebuilt. Refresh also runs when nothing was selected.
            Lab3D.lastSelectedGmeObjName = labObj.name;
            DestroyImmediate(labObj.gmeObj);
            Lab3D.labObjs.Remove(labObj);
        }
        Lab3D.UpdatePlayerAndPlayerControl();
        Refresh();
    }


    private LabObject FindSelectedLabObject()
    {
        // Rejects -1 (no selection) and any index beyond the current rows.
        if (iSelectIndex < 0 || iSelectIndex >= gmeContent.transform.childCount)
        {
            return null;
        }
        // Works because Refresh names each row after labObj.name.
        return Lab3D.FindLabObjectByName(gmeContent.transform.GetChild(iSelectIndex).gameObject.name);
    }


    //编辑物体
    public void EditObject()
    {
        LabObject labObj;
        string strDialogName;
        GameObject gmeDialog;

        labObj = FindSelectedLabObject();
        if (labObj != null)
        {
            Lab3D.lastSelectedGmeObjName = labObj.name;
            strDialogName = labObj.settingDialogName;
            // ShowSetting is sent to the object and its ancestors before the dialog is created.
            labObj.gmeObj.SendMessageUpwards("ShowSetting");

            //打开物体的设置窗口
            gmeDialog = Instantiate(Resources.Load(strDialogName), Vector3.zero, Quaternion.identity) as GameObject;
            gmeDialog.transform.SetParent(gmeCanvasMain.transform);
            // Uses the same base-over-scale size and offset of -width/2 as the left-view window.
            gmeDialog.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            RectTransform RectDialog;
            Rect RectCanvasMain;
            RectDialog = gmeDialog.GetComponent<RectTransform>();
            RectCanvasMain = gmeCanvasMain.GetComponent<RectTransform>().rect;
            RectDialog.anchoredPosition = new Vector2(-RectCanvasMain.width / 2, 0);

            if (CameraMain_S.Is3D || CameraMain_S.IsVR)//3D空间或VR模式下，窗口放回画布平面
            {
                gmeDialog.transform.localPosition = new Vector3(gmeDialog.transform.localPosition.x, gmeDialog.transform.localPosition.y, 0);
            }
        }
        //=====关闭自己
        DestroyImmediate(this.gameObject);
        //=====


    }



    void Update()
    {
        int iIndex;
        string strNowFindName;
        LabObject labObj;


        // Returns early when there are no rows, so the loop below is skipped.
        if (0 == gmeContent.transform.childCount)
        {
            return;
        }
        /////    
        for (iIndex = 0; iIndex < gmeContent.transform.childCount; iIndex++)
        {
            strNowFindName = gmeContent.transform.GetChild(iIndex).gameObject.name;
            // A row whose object is no longer found keeps its old text.
            labObj = Lab3D.FindLabObjectByName(strNowFindName);
            if (labObj != null)
            {
                Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(iIndex).gameObject, "TextObjectName").GetComponent<Text>().text = labObj.showName;
            }
        }
    }





}//public class _PanelObjectList_S : MonoBehaviour
