/*
 * Handles the circuit-diagram panel's menu buttons, saving to and loading from a binary file, and
 * switching between the diagram panel and the client panel. Both save and load use the same
 * layout: a header string, an Int32 version, the labObjDianLuTu payload, then a trailing string.
 * Saving goes through a native save-file dialog. Loading reads a Resources text asset instead,
 * keeps the current colours and grid setting, and then redraws.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    #region 按钮菜单项
    /// <summary>
    /// 按钮菜单项
    /// 
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonClearClick()
    {
        // Shows the client panel in place of the diagram panel before both element and wire lists
        // are emptied, so the redraw below runs on an empty diagram.
        this.gmePanelDLT.SetActive(false);
        this.gmePanelClient.SetActive(true);
        this.labObjDianLuTu.elecObjs.Clear();
        this.labObjDianLuTu.wireObjs.Clear();
        this.ReFreshGrid(0);
        this.ReFreshDianLuTu(0);
        this.gmePanelMenu.SetActive(false);
        this.gmePanelMenuWire.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonChangeClick()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonSettingClick()
    {
        this.gmePanelDLT.SetActive(false);
        this.gmePanelClient.SetActive(true);
        this.gmePanelMenu.SetActive(false);
        this.gmePanelMenuWire.SetActive(false);
        // Stores the diagram object's name in Lab3D before the property panel is looked up or
        // created.
        Lab3D.lastSelectedGmeObjName = this.labObjDianLuTu.name;
        string prefabPath = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23674);
        // Takes the part of prefabPath after the last occurrence of the separator string and uses
        // it as the name prefix for finding an existing panel.
        string objName = prefabPath.Substring(prefabPath.LastIndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2324)) + 1, prefabPath.Length - prefabPath.LastIndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2324)) - 1);
        // Searches the siblings of this panel, so a property panel created earlier is reused
        // rather than created again.
        GameObject propertyPanel = Lab3D.GetChildGameObjectStartsWith(base.gameObject.transform.parent.gameObject, objName);
        this.SetPropertyPanel();
        if (propertyPanel == null)
        {
            propertyPanel = UnityEngine.Object.Instantiate(Resources.Load(prefabPath), Vector3.zero, Quaternion.identity) as GameObject;
            propertyPanel.transform.SetParent(base.gameObject.transform.parent);
            // Divides the base scale by the current form scale on all three axes, so the new panel
            // offsets the parent's scaling.
            propertyPanel.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            RectTransform panelRect = propertyPanel.GetComponent<RectTransform>();
            Rect parentRect = base.gameObject.transform.parent.gameObject.GetComponent<RectTransform>().rect;
            // Shifts the panel left by half the parent's width. A parent 800 wide gives an x of
            // -400.
            panelRect.anchoredPosition = new Vector2(-parentRect.width / 2f, 0f);
        }
        // In 3D or VR mode the local z is zeroed, which keeps the panel in the parent's plane
        // whether it was just created or reused.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            propertyPanel.transform.localPosition = new Vector3(propertyPanel.transform.localPosition.x, propertyPanel.transform.localPosition.y, 0f);
        }
    }

    /// <summary>
    /// 按钮菜单项
    /// 
    /// </summary>
    #endregion

    #region 存档菜单项
    /// <summary>
    /// 存档菜单项
    /// 
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveDLTToFile()
    {
        Lab3D.mouseX = -3e+06f;
        Lab3D.mouseY = -3e+06f;
        string fileName = string.Empty;
        OpenFileName ofn = new OpenFileName();
        ofn.structSize = Marshal.SizeOf(ofn);
        ofn.filter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23804);
        // Prefills a 1024-character null buffer and passes its length as maxFile, so the dialog
        // knows how much room it has for the chosen path.
        ofn.file = new string('\0', 1024);
        ofn.maxFile = ofn.file.Length;
        ofn.fileTitle = new string('\0', 256);
        ofn.maxFileTitle = ofn.fileTitle.Length;
        ofn.initialDir = Application.dataPath;
        ofn.title = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23830);
        ofn.defExt = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23844);
        ofn.flags = 530952;
        if (WinDll.GetSaveFileName(ofn))
        {
            fileName = ofn.file;
            if (fileName != string.Empty)
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(new FileStream(fileName, FileMode.Create)))
                {
                    // Load accepts only versions up to 3, so this value has to stay within that
                    // range for saved files to load again.
                    int fileVersion = 3;
                    binaryWriter.Write(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23854));
                    binaryWriter.Write(fileVersion);
                    // The payload's layout is defined entirely by labObjDianLuTu.Save and must
                    // match labObjDianLuTu.Load.
                    this.labObjDianLuTu.Save(binaryWriter);
                    binaryWriter.Write(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23948));
                    binaryWriter.Flush();
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadDLTFormFile(string strFileName)
    {
        TextAsset textAsset = Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21100) + strFileName) as TextAsset;
        MemoryStream stream = new MemoryStream(textAsset.bytes);
        BinaryReader binaryReader = new BinaryReader(stream);
        // Colours and the grid flag are copied out before loading and written back afterwards, so
        // a loaded file never changes the current display settings.
        Color colBG = this.labObjDianLuTu.colBG;
        Color colFront = this.labObjDianLuTu.colFront;
        Color colObj = this.labObjDianLuTu.colObj;
        Color colWire = this.labObjDianLuTu.colWire;
        bool isShowGrid = this.labObjDianLuTu.isShowGrid;
        string header = binaryReader.ReadString();
        // While Load runs, Lab3D.strNowFileVersion holds the file's version. The previous value is
        // kept here so it can be restored once loading ends.
        string strFileVersion = Lab3D.strNowFileVersion;
        int fileVersion = binaryReader.ReadInt32();
        Lab3D.strNowFileVersion = fileVersion.ToString();
        // A version above 3 skips the payload entirely and only shows a message box, so the
        // diagram keeps its current content.
        if (fileVersion <= 3)
        {
            this.labObjDianLuTu.Load(binaryReader);
            // Reads the trailing string and discards it, which mirrors the final Write in
            // SaveDLTToFile.
            string strEnd = binaryReader.ReadString();
        }
        else
        {
            Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(5478), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23960), 0, null);
        }
        binaryReader.Close();
        stream.Close();
        this.labObjDianLuTu.colBG = colBG;
        this.labObjDianLuTu.colFront = colFront;
        this.labObjDianLuTu.colObj = colObj;
        this.labObjDianLuTu.colWire = colWire;
        this.labObjDianLuTu.isShowGrid = isShowGrid;
        Lab3D.strNowFileVersion = strFileVersion;
        // Redraws only after the display settings and version are restored, so the redraw uses the
        // kept colours.
        this.Refresh_In_Start();
        this.ReFreshGrid(0);
        this.ReFreshDianLuTu(0);
        this.OnButtonMiddleClick();
    }
    /// <summary>
    /// 存档菜单项
    /// 
    /// </summary>
    #endregion

    #region 窗口切换
    /// <summary>
    /// 窗口切换
    /// 
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnShowPanelDLT_Click()
    {
        // Toggles between the two panels so that only one is ever active, and sets the button
        // caption to match.
        if (this.gmePanelDLT.activeSelf)
        {
            this.gmePanelDLT.SetActive(false);
            this.gmePanelClient.SetActive(true);
            this.gmeButtonBZK_Text.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24020);
        }
        else
        {
            this.gmePanelDLT.SetActive(true);
            this.gmePanelClient.SetActive(false);
            this.gmeButtonBZK_Text.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22802);
        }
    }
    /// <summary>
    /// 窗口切换
    /// 
    /// </summary>
    #endregion
}
