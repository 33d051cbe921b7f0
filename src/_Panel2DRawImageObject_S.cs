/*
 * Drives a resizable on-screen image panel that registers itself as a LabObject2DRawImage record
 * in the shared Lab3D.labObjs list and keeps that record and the panel in sync every frame. Awake
 * builds the record with a unique show name and a two-entry menu, and Start resolves the optional
 * link to another object by show name and forces a first Refresh. LateUpdate reapplies the record
 * when isChanged is set, holds the aspect ratio when isLockScale1 is on, and places the panel
 * relative to its linked object. Update recolors the panel by size and selection, and being in the
 * "LabWheel" layer (set by OnMouseDown) marks it as selected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DRawImageObject_S : MonoBehaviour {
    public GameObject gmeCameraMain;

    public CameraMain_S cameraMain_S;
    GameObject gmeCanvasMain;
    public RectTransform rectTransform;
    public Image image;
    public RawImage rawImage;
    public Image ImageBK1, ImageBK2, ImageBK3, ImageBK4;
    public GameObject panelControl1, panelControl2, panelControl3, panelControl4;
    public GameObject panelControl5, panelControl6, panelControl7, panelControl8;
    public GameObject panelZhanKai, panelShouQi;
    public Text textTiShi;
    public LabObject2DRawImage labObj2DRawImage;
    /// <summary>
    /// Last seen screen size; it starts at 0, so the first LateUpdate always takes the
    /// screen-changed branch.
    /// </summary>
    private float fScreenWidth, fScreenHeight;
    /// <summary>
    /// Panel size from the previous frame, compared in LateUpdate to tell which edge the user is
    /// dragging.
    /// </summary>
    private float oldWidth, oldHeight;
    /// <summary>
    /// Which axis leads the aspect-locked resize: 0 undecided, 1 height, 2 width. It is reset to 0
    /// whenever Lab3D.mouseState is NONE.
    /// </summary>
    private int iMovingType = 0;
    /// <summary>
    /// Reset on every frame without exactly one touch and whenever the touch moves, so on release
    /// it measures how long the finger stayed still.
    /// </summary>
    private float fTouchTime = 0;
    bool isTouchMoved = false;
    Vector2 vctTouchPosition;
	// Use this for initialization
	void Awake () {
        gmeCameraMain = GameObject.Find("_CameraMain");
        if (gmeCameraMain == null) Debug.Log("CameraMain_S中 gmeCameraMain未定义");
        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
        gmeCanvasMain = GameObject.Find("_CanvasMain");
        if (gmeCanvasMain == null) Debug.LogError("未建立_CanvasMain");
        rectTransform = this.gameObject.GetComponent<RectTransform>();
        labObj2DRawImage = new LabObject2DRawImage();
        labObj2DRawImage.gmeObj = this.gameObject;
        // The global counter is read and then incremented, so a counter of 5 gives the name
        // "2DRawImage5" and leaves the counter at 6.
        name = "2DRawImage" + Lab3D.ObjNameNO++;
        labObj2DRawImage.name = this.name;
        int iNO = 0;
        labObj2DRawImage.showName = "2DRawImage" + (Lab3D.ObjNameNO - 1 + iNO);
        // On a show-name clash, iNO is bumped and i is set to -1 so the scan restarts from index
        // 0. Example: "2DRawImage5" is taken, so the name becomes "2DRawImage6" and the whole list
        // is checked again.
        for (int i = 0; i < Lab3D.labObjs.Count; i++) {
            if (Lab3D.labObjs[i] == labObj2DRawImage) {
                continue;
            } else if (labObj2DRawImage.showName == Lab3D.labObjs[i].showName) {
                iNO++;
                labObj2DRawImage.showName = "2DRawImage" + (Lab3D.ObjNameNO - 1 + iNO);
                i = -1;
            }
        }
        labObj2DRawImage.parentName = string.Empty;
        labObj2DRawImage.prefabName = "_Panel2DRawImageObject";
        labObj2DRawImage.type = "INI";
        labObj2DRawImage.position0 = transform.position;
        labObj2DRawImage.eulerAngles0 = transform.eulerAngles;
        labObj2DRawImage.scale0 = transform.localScale;
        labObj2DRawImage.isCastShadows = true;
        labObj2DRawImage.isRigidbody = false;
        labObj2DRawImage.isSeparateXZ = false;
        labObj2DRawImage.limitPXType = 0;
        labObj2DRawImage.limitPYType=0;
        labObj2DRawImage.limitPZType = 0;
        labObj2DRawImage.limitEXType = 0;
        labObj2DRawImage.limitEYType = 0;
        labObj2DRawImage.limitEZType=0;
        labObj2DRawImage.limitVXType = 0;
        labObj2DRawImage.limitVYType = 0;
        labObj2DRawImage.limitVZType = 0;
        labObj2DRawImage.isMenuEnable = true;
        // Two menu entries, both with state 2; the pop-up menu reads this when PopMenu hands it
        // the record.
        labObj2DRawImage.labMenu = new LabMenu();
        labObj2DRawImage.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj2DRawImage.labMenu.iCount = 2;
        labObj2DRawImage.labMenu.strMenu = new string[2];
        labObj2DRawImage.labMenu.iMenuState = new int[2];
        labObj2DRawImage.labMenu.isShowing = false;
        labObj2DRawImage.labMenu.strMenu[0] = "删除";
        labObj2DRawImage.labMenu.iMenuState[0] = 2;
        labObj2DRawImage.labMenu.strMenu[1] = "Set";
        labObj2DRawImage.labMenu.iMenuState[1] = 2;
        labObj2DRawImage.settingDialogName = "_Panel2DRawImageObject";
        // The record joins the shared list only after all its fields are set.
        Lab3D.labObjs.Add(labObj2DRawImage);
    }
    void Start () {
        // The link is looked up by show name in Start, after Awake has run, so objects that
        // registered in their own Awake can be found.
        if (labObj2DRawImage.strTextLinkOtherObjectShowName != "") {
            labObj2DRawImage.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DRawImage.strTextLinkOtherObjectShowName);
        }
        // Forcing isChanged makes this first Refresh push the record's texture and size onto the
        // panel.
        labObj2DRawImage.isChanged = true;
        Refresh();
    }
    /// <summary>
    /// Stores in textPosition the offset from the linked object to this panel, in canvas units, so
    /// LateUpdate can keep that offset while the link moves. Without a link it stores the panel's
    /// own position instead.
    /// </summary>
    void ReSetPosition()
    {
        Vector2 vctOne;
        if (labObj2DRawImage.labObjTextLink == null) {
            labObj2DRawImage.textPosition = (Vector2)labObj2DRawImage.gmeObj.transform.position;
            return;
        }
        if (labObj2DRawImage.labObjTextLink.gmeObj != null) {
            // These objects are positioned on the canvas, so their transform position is already
            // in screen space. Any other object is a 3D object and is projected with
            // WorldToScreenPoint first.
            if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") ||
                labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") ||
                labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith(Lab3D.strObjName2DRawImage) ||
                labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith(Lab3D.strObjName3DTable))
            {
                // Dividing by the canvas scale keeps the offset the same across resolutions.
                // Example: link at (400,300), panel at (300,250), scale 0.5 gives (200,100).
                labObj2DRawImage.textPosition = new Vector2((labObj2DRawImage.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImage.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x, (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImage.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
            } else
            {
                vctOne = Camera.main.WorldToScreenPoint(labObj2DRawImage.labObjTextLink.gmeObj.transform.position);
                labObj2DRawImage.textPosition = (vctOne - (Vector2)labObj2DRawImage.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
            }
        } else {
            // The linked record's GameObject has been destroyed, so the link is dropped.
            labObj2DRawImage.labObjTextLink = null;
        }
    }
    public void LateUpdate() {
        // The canvas is looked up again here if Awake found none.
        if (gmeCanvasMain == null) {
            gmeCanvasMain = GameObject.Find("_CanvasMain");
        }
        // After a screen resize the scale is reset to 1 and the offset is recomputed against the
        // new canvas scale.
        if (fScreenWidth != Screen.width || fScreenHeight != Screen.height) {
            labObj2DRawImage.isChanged = true;
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            base.gameObject.transform.localScale = new Vector3(1, 1, 1);
            ReSetPosition();
        }
        // Does nothing unless something set isChanged.
        Refresh();
        if (Lab3D.mouseState == MouseState.NONE) {
            iMovingType = 0;
        }
        if (labObj2DRawImage.isLockScale1) {
            // The first frame of a resize picks the axis that changed more and keeps it in
            // iMovingType until the mouse is released. Example: fSourceScale 2 and height dragged
            // from 100 to 120 sets the width to 240.
            if (oldHeight != rectTransform.rect.height || oldWidth != rectTransform.rect.width) {
                if (iMovingType == 0) {
                    if (Mathf.Abs(oldHeight - rectTransform.rect.height) > Mathf.Abs(oldWidth - rectTransform.rect.width)) {
                        rectTransform.sizeDelta = new Vector2(rectTransform.rect.height * labObj2DRawImage.fSourceScale, rectTransform.rect.height);
                        iMovingType = 1;
                    } else {
                        rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, rectTransform.rect.width / labObj2DRawImage.fSourceScale);
                        iMovingType = 2;
                    }
                } else if (iMovingType == 1) {
                    rectTransform.sizeDelta = new Vector2(rectTransform.rect.height * labObj2DRawImage.fSourceScale, rectTransform.rect.height);
                    iMovingType = 1;
                } else if (iMovingType == 2) {
                    rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, rectTransform.rect.width / labObj2DRawImage.fSourceScale);
                    iMovingType = 2;
                }
            }
        }
        // The size is written back to the record so a later Refresh restores the size the user
        // left.
        oldHeight = rectTransform.rect.height;
        oldWidth = rectTransform.rect.width;
        labObj2DRawImage.fWidth_now = rectTransform.rect.width;
        labObj2DRawImage.fHeight_now = rectTransform.rect.height;

        // While the panel is selected and unlocked, the user may be moving it, so the offset is
        // recaptured from where it now sits and is not enforced.
        if (base.gameObject.layer == LayerMask.NameToLayer("LabWheel")) {
            if (!labObj2DRawImage.isTextPositionLock) {
                ReSetPosition();
                return;
            }
            if (labObj2DRawImage.labObjTextLink == null) {
                // With the position locked and no link, the panel is pinned to the stored
                // position.
                base.transform.position = labObj2DRawImage.textPosition;
                return;
            }
        } else if (labObj2DRawImage.labObjTextLink == null) {
            return;
        }
        if (labObj2DRawImage.labObjTextLink.gmeObj == null) {
            labObj2DRawImage.labObjTextLink = null;
            return;
        }
        if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") ||
            labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") ||
            labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith(Lab3D.strObjName2DRawImage) ||
            labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith(Lab3D.strObjName3DTable)) {
            // Inverse of ReSetPosition: link position minus offset times canvas scale. Example:
            // (400,300) - (200,100)*0.5 = (300,250).
            base.transform.position = (Vector2)(labObj2DRawImage.labObjTextLink.gmeObj.transform.position - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
        } else {
            base.transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DRawImage.labObjTextLink.gmeObj.transform.position) - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
        }
    }
	// Update is called once per frame
	void Update () {
        // When selected, the ZhanKai and ShouQi panels are shown. Only the raw image is tinted
        // here, so the highlight set by OnMouseDown on the background images stays.
        if (base.gameObject.layer == LayerMask.NameToLayer("LabWheel")) {
            if (!panelZhanKai.activeSelf) {
                panelZhanKai.SetActive(true);
                panelShouQi.SetActive(true);
            }
            Rect rectNow = rectTransform.rect;
            // Being larger than the fWidth2 x fHeight2 size in either dimension counts as enlarged
            // and uses colour set 1; otherwise colour set 2 is used.
            if (rectNow.width > labObj2DRawImage.fWidth2 || rectNow.height > labObj2DRawImage.fHeight2) {
                if (labObj2DRawImage.texture2D != null) {
                    rawImage.color = labObj2DRawImage.colRawImage1;
                }
            } else {
                if (labObj2DRawImage.texture2D != null) {
                    rawImage.color = labObj2DRawImage.colRawImage2;
                }
            }
        } else {
            // Background colours are updated only when the first background image is enabled.
            if (ImageBK1.enabled) {
                Rect rectInit = rectTransform.rect;
                if (rectInit.width > labObj2DRawImage.fWidth2 || rectInit.height > labObj2DRawImage.fHeight2) { //放大板子
                    ImageBK1.color = labObj2DRawImage.colBG1;
                    ImageBK2.color = labObj2DRawImage.colBG1;
                    ImageBK3.color = labObj2DRawImage.colBG1;
                    ImageBK4.color = labObj2DRawImage.colBG1;
                    if (labObj2DRawImage.texture2D != null) {
                        rawImage.color = labObj2DRawImage.colRawImage1;
                    }
                } else { //缩小板子
                    ImageBK1.color = labObj2DRawImage.colBG2;
                    ImageBK2.color = labObj2DRawImage.colBG2;
                    ImageBK3.color = labObj2DRawImage.colBG2;
                    ImageBK4.color = labObj2DRawImage.colBG2;
                    if (labObj2DRawImage.texture2D != null) {
                        rawImage.color = labObj2DRawImage.colRawImage2;
                    }
                }
            }
            if (panelZhanKai.activeSelf) {
                panelZhanKai.SetActive(false);
                panelShouQi.SetActive(false);
            }
        }
        if (Input.touchCount == 1) {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began) {
                vctTouchPosition = Input.GetTouch(0).position;
            } else if (t.phase == TouchPhase.Ended) {
                // A release counts as a long press if the finger stayed still for more than 0.5 s.
                // The menu opens only if the panel is also selected.
                if (Time.realtimeSinceStartup - fTouchTime > 0.5 && !isTouchMoved) { //弹出菜单
                    fTouchTime = Time.realtimeSinceStartup;
                    if (gameObject.layer == LayerMask.NameToLayer("LabWheel")) PopMenu();
                }
            }
            // Moving more than 10 pixels from the start point marks the touch as a drag until a
            // frame arrives with no single touch.
            if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10) {
                fTouchTime = Time.realtimeSinceStartup;
                isTouchMoved = true;
            }
        } else {
            fTouchTime = Time.realtimeSinceStartup;
            isTouchMoved = false;
        }
	}
    /// <summary>
    /// Moving the panel into the "LabWheel" layer is what every other method treats as selected.
    /// </summary>
    public void OnMouseDown() {
        Lab3D.lastSelectedGmeObjName = this.gameObject.name;
        gameObject.layer = LayerMask.NameToLayer("LabWheel");
        ImageBK1.color = new Color(0.5f, 1.0f, 1.0f, 1);
        ImageBK2.color = new Color(0.5f, 1.0f, 1.0f, 1);
        ImageBK3.color = new Color(0.5f, 1.0f, 1.0f, 1);
        ImageBK4.color = new Color(0.5f, 1.0f, 1.0f, 1);
    }
    public void OnMouseUp() {
        if (Lab3D.mouseState == MouseState.CLICK) {
            PopMenu();
        } else if (Lab3D.mouseState == MouseState.DOUBLECLICK) {
            PopMenu();
        }
    }
    /// <summary>
    /// Hands this record to the shared pop-up menu and places the menu 15 pixels right of the
    /// pointer.
    /// </summary>
    public void PopMenu() {
        _PanelPopMenu_S menu;
        cameraMain_S.gmePanelPopMenu.SetActive(true);
        labObj2DRawImage.labMenu.iShowType = 2;
        menu = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();
        menu.labObj = labObj2DRawImage;
        menu.ReSetRect();
        Lab3D.menuLabObject = labObj2DRawImage;
        cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15, 0, 0);
        int childNum = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;
        // Making the menu the last sibling draws it above the other UI elements under the same
        // parent.
        cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(childNum-1);
        Lab3D.isMouseCtrlButton = false;
    }
    /// <summary>
    /// Snaps to the fWidth1 x fHeight1 size with colour set 1. If that size is larger than fWidth2
    /// x fHeight2, Update keeps the same colours.
    /// </summary>
    public void OnZhanKaiDown() {
        rectTransform.sizeDelta = new Vector2(labObj2DRawImage.fWidth1, labObj2DRawImage.fHeight1);
        if (labObj2DRawImage.texture2D != null) {
            rawImage.color = labObj2DRawImage.colRawImage1;
        }
        ImageBK1.color = labObj2DRawImage.colBG1;
        ImageBK2.color = labObj2DRawImage.colBG1;
        ImageBK3.color = labObj2DRawImage.colBG1;
        ImageBK4.color = labObj2DRawImage.colBG1;
    }
    /// <summary>
    /// Snaps to the fWidth2 x fHeight2 size, which Update treats as not enlarged, so colour set 2
    /// matches what Update applies next.
    /// </summary>
    public void OnShouQiDown() {
        rectTransform.sizeDelta = new Vector2(labObj2DRawImage.fWidth2, labObj2DRawImage.fHeight2);
        Debug.Log(labObj2DRawImage.fWidth2 + "," + labObj2DRawImage.fHeight2);
        if (labObj2DRawImage.texture2D != null) {
            rawImage.color = labObj2DRawImage.colRawImage2;
        }
        ImageBK1.color = labObj2DRawImage.colBG2;
        ImageBK2.color = labObj2DRawImage.colBG2;
        ImageBK3.color = labObj2DRawImage.colBG2;
        ImageBK4.color = labObj2DRawImage.colBG2;
    }
    /// <summary>
    /// Clears isChanged first, so each change is applied once. It shows the texture, or a grey
    /// placeholder and hint text when there is none, and then applies the stored size.
    /// </summary>
    public void Refresh() {
        if (labObj2DRawImage.isChanged == false) return;
        labObj2DRawImage.isChanged = false;
        if (labObj2DRawImage.texture2D != null) {
            textTiShi.gameObject.SetActive(false);
            rawImage.color = labObj2DRawImage.colRawImage1;
            rawImage.texture = labObj2DRawImage.texture2D;
        } else {
            textTiShi.gameObject.SetActive(true);
            rawImage.color = new Color(106.0f / 255, 106.0f / 255, 106.0f / 255, 1);
        }
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj2DRawImage.fWidth_now, labObj2DRawImage.fHeight_now);
        // The old size is synced so the aspect lock in LateUpdate does not treat this applied size
        // as a user drag.
        oldWidth = labObj2DRawImage.fWidth_now;
        oldHeight = labObj2DRawImage.fHeight_now;
    }
    public void SetPropertyPanel() {
    }
    IEnumerator GetImage() {
        WWW w = new WWW("https://www.baidu.com/img/baidu_jgylogo3.gif");
        yield return w;
        UnityEngine.Debug.Log(w.ToString() + w.url);
        if (w == null || !string.IsNullOrEmpty(w.error)) {
            UnityEngine.Debug.Log("web request error");
        } else {
            Texture2D texture2D = new Texture2D(w.texture.width, w.texture.height);
            texture2D.SetPixels(w.texture.GetPixels());
            texture2D.Apply(true);
            texture2D.filterMode = FilterMode.Bilinear;
            rawImage.texture = texture2D;
            UnityEngine.Debug.Log("web request done");
        }
    }
}
