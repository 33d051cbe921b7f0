/*
 * Draws an interactive x–y chart panel: a grid with axis numbers, curves sampled from named
 * program values while recording, and fitted lines whose form depends on settings read from
 * phy_zenvano_032.instance. A LabObjectCurve model, created in Awake and registered in
 * Lab3D.labObjs, holds the curves, scales, colours and record state. This component turns that
 * model into UI children of gmePanelBody, gmePanelX and gmePanelY. Each refresh routine deletes
 * its own children by name prefix and rebuilds them, so the prefix given when an object is created
 * decides which routine later removes it. Update samples data while iRecordState is 1, adds each
 * new dot and segment as it goes, and rebuilds everything when the body is resized or a show
 * toggle changes; drag handlers pan the origin or stretch the pixel scale and rebuild at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_032_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so when several panels exist it refers to the one whose Start ran last.
    /// </summary>
    public static phy_zenvano_032_PanelCurveObject_S instance;

    /// <summary>
    /// Parent of plotted dots, segments and show toggles; its rect is the clip area for the outside
    /// tests, which treat coordinates as running from minus half to plus half its width and height.
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// Horizontal axis, moved to y = centerY every frame; ReFreshGrid deletes horizontal grid lines
    /// and X-number labels from its children, so those templates are expected to sit under it.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Vertical axis, moved to x = centerX every frame; ReFreshGrid deletes vertical grid lines and
    /// Y-number labels from its children.
    /// </summary>
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Templates for grid lines; each clone goes under the template's own parent and takes its
    /// rotation (see CreateGridObject).
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    /// <summary>
    /// Templates for the tick dots drawn on an axis when the main grid is hidden.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    /// <summary>
    /// Label templates for the axis numbers; clones are parented beside the template and named
    /// gmePanelX_ or gmePanelY_ plus the grid index.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;

    /// <summary>
    /// Handles placed one grid unit from the origin along each axis; dragging them through the
    /// OnScalePixel handlers changes the pixels per grid unit.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Toggle template cloned once per curve by ReFreshCurveList.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Segment and dot templates shared by the recorded drawing and the fitted lines.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;
    /// <summary>
    /// Origin of the data coordinates in body pixels; a value v maps to v * fScalePixel / fScale +
    /// center on each axis.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Holds center minus pointer during a pan, but the pointer position at press during a scale
    /// drag.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Pixel scale captured at press; the scale drag adds the pointer movement to it.
    /// </summary>
    private float fOldScalePixelX;
    private float fOldScalePixelY;
    /// <summary>
    /// Last seen body size; Update compares against it to detect a resize, and ReFreshGrid and
    /// ReFreshCurveList lay out against it rather than reading the rect.
    /// </summary>
    private float oldWidth;
    private float oldHeight;

    public LabObjectCurve labObjCurve;
    /// <summary>
    /// Minimum real-time seconds between two samples in Update.
    /// </summary>
    private float fStepTimeForRecord;
    /// <summary>
    /// realtimeSinceStartup at the last sample.
    /// </summary>
    private float fOldTime;
    /// <summary>
    /// Game seconds since recording began, with pauses removed; stored as each sample's fTime and
    /// used as a coordinate when a curve's name is "0".
    /// </summary>
    private float fRecordTime;
    /// <summary>
    /// Game time that counts as t = 0; moved forward by the length of each pause.
    /// </summary>
    private float fStartRecordTime;
    /// <summary>
    /// Game time at which the current pause began.
    /// </summary>
    private float fPauseRecordTime;
    /// <summary>
    /// Raised by OnIsShowToggleChanged and cleared by Update, so several toggle events in one frame
    /// cause a single rebuild.
    /// </summary>
    private bool isToggleChanged;
    private bool isDraging;

    // Use this for initialization
    void Awake()
    {
        // Provisional name; Start replaces it with labObjCurve.name.
        gameObject.name = "PanelCurveObject_S_";

        // Creating and registering the model in Awake makes it visible in Lab3D.labObjs before
        // Start runs, and Start then applies whatever name and position the model holds.
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;

        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        // OnDestroy removes this same model from the list.
        Lab3D.labObjs.Add(labObjCurve);

        // Seeds the model with the panel's current position so Start's restore is a no-op unless
        // the model was changed in between.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    public void Start()
    {
        // Applies the model's position to the panel, the reverse of what Awake stored.
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;
        // Baseline body size; without it Update would see a change on its first frame and rebuild
        // needlessly.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        // Starts idle, so Update samples nothing until OnButtonRecordClick sets state 1.
        labObjCurve.iRecordState = 0;
        // Full build of grid, toggles, table and recorded drawing before the panel is published
        // through instance.
        OnButtonRefreshClick();
        instance = this;
    }

    // Update is called once per frame
    private void Update()
    {
        float fDataXOld;
        float fDataYOld;
        float fDataX;
        float fDataY;
        GameObject gme;
        LabObjectCurve.Curve.CurveData curveData;
        int iIndex;
        int iIndex2;

        float fLength;
        float fAngle0;

        float panelBodyWidth;
        float panelBodyHeight;
        bool isOutside;

        // Keeps the model's position in step with the panel every frame, so whatever reads the
        // model sees where the panel was dragged.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;

        UnityEngine.RectTransform gmerect = gmePanelX.GetComponent<UnityEngine.RectTransform>();
        // Each axis follows the origin on one coordinate and keeps its own other coordinate.
        gmerect.anchoredPosition = new Vector2(gmePanelX.GetComponent<UnityEngine.RectTransform>().anchoredPosition.x, centerY);

        UnityEngine.RectTransform gmerecty = gmePanelY.GetComponent<UnityEngine.RectTransform>();
        gmerecty.anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<UnityEngine.RectTransform>().anchoredPosition.y);

        // Throttled on real time, so it keeps sampling even when game time is scaled. The recorded
        // time itself comes from Time.time.
        if (labObjCurve.iRecordState == 1 && UnityEngine.Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            fOldTime = UnityEngine.Time.realtimeSinceStartup;
            // Game time since start, already corrected for pauses through fStartRecordTime.
            fRecordTime = UnityEngine.Time.time - fStartRecordTime;

            for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++)
            {
                // Only "direct" curves are sampled; the data of other curves is left untouched.
                if (labObjCurve.curves[iCurve].strDataSourceType != "direct")
                {
                    continue;
                }

                curveData = new LabObjectCurve.Curve.CurveData();
                // A name of "0" selects the record time itself for this coordinate, which gives
                // time-based plots.
                if (labObjCurve.curves[iCurve].strNameX == "0")
                {
                    curveData.fDataX = fRecordTime;
                }
                else
                {
                    // NameToIndex returns -1 for an unknown name, and that coordinate is then
                    // recorded as 0.
                    iIndex = LabProgram.NameToIndex(labObjCurve.curves[iCurve].strNameX);
                    if (iIndex == -1)
                    {
                        curveData.fDataX = 0;
                    }
                    else
                    {
                        // float.Parse reads with the current culture and throws FormatException on
                        // text that is not a number, which ends this Update call before the sample
                        // is stored.
                        curveData.fDataX = float.Parse(LabProgram.BLs[iIndex].strValue);
                    }
                }

                if (labObjCurve.curves[iCurve].strNameY == "0")
                {
                    curveData.fDataY = fRecordTime;
                }
                else
                {
                    iIndex = LabProgram.NameToIndex(labObjCurve.curves[iCurve].strNameY);
                    if (iIndex == -1)
                    {
                        curveData.fDataY = 0;
                    }
                    else
                    {
                        curveData.fDataY = float.Parse(LabProgram.BLs[iIndex].strValue);
                    }
                }

                // The sample keeps its time even when neither coordinate is time.
                curveData.fTime = fRecordTime;

                labObjCurve.curves[iCurve].curveDatas.Add(curveData);

                // The first sample has no predecessor, so it gets a dot only, drawn when draw type
                // "0" is set and the curve is shown.
                if (labObjCurve.curves[iCurve].curveDatas.Count == 1)
                {
                    fDataX = labObjCurve.curves[iCurve].curveDatas[0].fDataX;
                    fDataY = labObjCurve.curves[iCurve].curveDatas[0].fDataY;
                    // Data to body pixels; for example with fScalePixelX 50, fScaleX 2 and centerX
                    // 10, a value of 4 lands at 4 * 50 / 2 + 10 = 110.
                    fDataX = fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    fDataY = fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    if (labObjCurve.curves[iCurve].strDrawType.Contains("0") && labObjCurve.curves[iCurve].isShow)
                    {
                        gme = Instantiate(gmePanelBaseDot);
                        gme.SetActive(true);
                        // The underscore prefix puts these incremental objects under
                        // ReFreshCurveBL's cleanup; the trailing index is always 0 here.
                        gme.name = "gmePanelBaseDot_" + labObjCurve.curves[iCurve].strShowName + "_" + 0;
                        gme.transform.SetParent(gmePanelBody.transform);
                        gme.transform.localScale = new Vector3(1, 1, 1);
                        gme.transform.localRotation = Quaternion.identity;
                        gme.transform.Rotate(0, 0, 45);
                        gme.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(fDataX, fDataY);
                    }
                }

                // Fewer than two samples means there is no segment to draw yet.
                if (labObjCurve.curves[iCurve].curveDatas.Count <= 1)
                {
                    continue;
                }

                // The last two entries are the previous and the newest sample; both are mapped to
                // pixels with the current scale and origin.
                iIndex2 = labObjCurve.curves[iCurve].curveDatas.Count;

                fDataXOld = labObjCurve.curves[iCurve].curveDatas[iIndex2 - 2].fDataX;
                fDataYOld = labObjCurve.curves[iCurve].curveDatas[iIndex2 - 2].fDataY;
                fDataX = labObjCurve.curves[iCurve].curveDatas[iIndex2 - 1].fDataX;
                fDataY = labObjCurve.curves[iCurve].curveDatas[iIndex2 - 1].fDataY;

                fDataXOld = fDataXOld * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fDataYOld = fDataYOld * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                fDataX = fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fDataY = fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Read each sample because the body can be resized while recording.
                panelBodyWidth = gmePanelBody.GetComponent<UnityEngine.RectTransform>().rect.width;
                panelBodyHeight = gmePanelBody.GetComponent<UnityEngine.RectTransform>().rect.height;

                // A segment is dropped only when both ends lie beyond the same edge; with a body
                // 200 wide, ends at x = -150 and -120 are skipped, while -150 and 50 still draw,
                // since the segment crosses the visible area.
                isOutside = (fDataXOld < -panelBodyWidth / 2 && fDataX < -panelBodyWidth / 2) ||
                            (fDataXOld > panelBodyWidth / 2 && fDataX > panelBodyWidth / 2) ||
                            (fDataYOld < -panelBodyHeight / 2 && fDataY < -panelBodyHeight / 2) ||
                            (fDataYOld > panelBodyHeight / 2 && fDataY > panelBodyHeight / 2);
                // Skipping drops both the dot and the segment for this sample, but the sample
                // itself stays in curveDatas and reappears on a later ReFreshCurveBL if it comes
                // into view.
                if (isOutside)
                {
                    continue;
                }

                // Dot at the newest point; dots are rotated 45 degrees after a rotation reset.
                if (labObjCurve.curves[iCurve].strDrawType.Contains("0") && labObjCurve.curves[iCurve].isShow)
                {
                    gme = Instantiate(gmePanelBaseDot);
                    gme.SetActive(true);
                    gme.name = "gmePanelBaseDot_" + labObjCurve.curves[iCurve].strShowName + "_" + 0;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    gme.transform.localRotation = Quaternion.identity;
                    gme.transform.Rotate(0, 0, 45);
                    gme.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(fDataX, fDataY);
                }

                // Draw type "1" joins consecutive samples with a segment.
                if (labObjCurve.curves[iCurve].strDrawType.Contains("1") && labObjCurve.curves[iCurve].isShow)
                {
                    gme = Instantiate(gmePanelBaseLine);
                    gme.SetActive(true);
                    gme.name = "gmePanelBaseLine_" + labObjCurve.curves[iCurve].strShowName + "_" + iIndex2;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    // Length and direction of the segment in pixels; for ends (0,0) and (30,40)
                    // the length is 50 and the centre is (15,20).
                    fLength = Mathf.Sqrt((fDataX - fDataXOld) * (fDataX - fDataXOld) + (fDataY - fDataYOld) * (fDataY - fDataYOld));
                    fAngle0 = Math3D.XYToRad(fDataX - fDataXOld, fDataY - fDataYOld);
                    // Width is the segment length and height is the 1.3-pixel thickness.
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);

                    // Rotate is relative, so the rotation is reset first to make the angle
                    // absolute.
                    gme.transform.localRotation = Quaternion.identity;
                    // Converts radians from Math3D.XYToRad into degrees for Rotate (Mathf.Rad2Deg ≈
                    // 180/π).
                    gme.transform.Rotate(0, 0, fAngle0 * Mathf.Rad2Deg);
                    gme.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;

                    // Placed at the midpoint; no pivot is set here, so this lines up only while
                    // the template's pivot is its centre.
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2((fDataXOld + fDataX) * 0.5f, (fDataYOld + fDataY) * 0.5f);
                }
            }
        }

        // A change in the body's size since the last frame triggers a full rebuild.
        if (oldWidth != gmePanelBody.GetComponent<UnityEngine.RectTransform>().rect.width ||
            oldHeight != gmePanelBody.GetComponent<UnityEngine.RectTransform>().rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<UnityEngine.RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<UnityEngine.RectTransform>().rect.height;
            // The model stores the whole panel's size, which is a different rect from oldWidth and
            // oldHeight, which track the body.
            labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            // Same order as OnButtonRefreshClick: the table's cleanup also removes the recorded
            // drawing, so ReFreshCurveBL has to run after it.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }
    }

    /// <summary>
    /// Pointer press on the plot area; it records in Lab3D that this panel took the press.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        // Dividing by lossyScale turns screen pixels into panel units; with centerX 0, pointer 200
        // and scale 2, the offset is -100.
        relativeX = centerX - Input.mousePosition.x / this.transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / this.transform.lossyScale.y;
    }
    /// <summary>
    /// Keeps the grabbed point under the pointer: continuing the example, moving the pointer to 260
    /// gives 130 - 100 = 30.
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        isDraging = true;

        centerX = Input.mousePosition.x / this.transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / this.transform.lossyScale.y + relativeY;
        // The grid and the table read centerX directly; the model's centre is copied before
        // ReFreshCurveBL, and the toggles are not rebuilt because their layout does not depend on
        // the centre.
        ReFreshGrid();
        ReFreshCurveTable();
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        ReFreshCurveBL();
    }

    /// <summary>
    /// Press on the X scale handle: stores the pointer x and the current pixel scale for the drag.
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        relativeX = Input.mousePosition.x / this.transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }
    public void OnScalePixelXPanelDrag()
    {
        float fMousePosX;


        fMousePosX = Input.mousePosition.x / this.transform.lossyScale.x;
        // The scale grows by the pointer movement; with an old value of 50, pressing at 100 and
        // dragging to 70 gives 20, and dragging to 40 would give -10, which the floor below raises
        // to 10.
        labObjCurve.fScalePixelX = fOldScalePixelX + (fMousePosX - relativeX);

        // Keeps the scale positive; at zero or below, ReFreshGrid's grid loops, whose bounds
        // divide by and step by this value, would misbehave or never end.
        if (labObjCurve.fScalePixelX < 10f)
        {
            labObjCurve.fScalePixelX = 10f;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Y counterpart of OnScalePixelXPanelDown.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        relativeY = Input.mousePosition.y / this.transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    /// <summary>
    /// Y counterpart of the X scale drag, with the same floor of 10 pixels.
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {

        float fMousePosY;


        fMousePosY = Input.mousePosition.y / this.transform.lossyScale.y;
        labObjCurve.fScalePixelY = fOldScalePixelY + (fMousePosY - relativeY);

        if (labObjCurve.fScalePixelY < 10f)
        {
            labObjCurve.fScalePixelY = 10f;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Press on a toggle only claims the pointer; the value change is handled by
    /// OnIsShowToggleChanged.
    /// </summary>
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    /// <summary>
    /// Toggles are matched to curves by their order among gmePanelBody's children, which relies on
    /// ReFreshCurveList creating them in curve order under that body.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int iIndex = 0;

        foreach (Transform tran in gmePanelBody.transform)
        {
            if (tran.gameObject.name.StartsWith("toggleIsShow_"))
            {
                labObjCurve.curves[iIndex].isShow = tran.gameObject.GetComponent<Toggle>().isOn;
                iIndex++;
            }
        }

        // The rebuild is left to Update instead of running inside the UI callback.
        isToggleChanged = true;
    }

    /// <summary>
    /// Rebuilds the static point plot and the fitted lines for the shown "direct" curves, driven by
    /// the phy_zenvano_032.instance settings.
    /// </summary>
    private void ReFreshCurveTable()
    {
        int i;
        int j;
        int k;
        GameObject gme;

        float fPosX;
        float fPosY;
        float fPosXOld;
        float fPosYOld;

        float fSumX;
        float fSumY;
        float fCount;
        float fValue;
        float fSlope;

        float fLength;
        float fAngle0;

        // The prefix without an underscore matches both this method's dots and the
        // "gmePanelBaseDot_" objects from recording, so the recorded drawing is wiped too. The
        // loop runs backwards and uses DestroyImmediate so that indices stay valid and the
        // children are gone before any rebuild.
        for (i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelBaseDot"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
        }


        for (i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelBaseLine"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
        }

        // Only shown "direct" curves are drawn as a table.
        for (i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
            {
                continue;
            }
            if (labObjCurve.curves[i].strDataSourceType != "direct")
            {
                continue;
            }

            for (j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                // In this mode the x axis shows 1/x, so the plotted points follow the reciprocal
                // form used by the fit further down.
                if (phy_zenvano_032.instance.fenbu == 1 && phy_zenvano_032.instance.change == 1)
                {
                    fPosX = 1 / labObjCurve.curves[i].curveDatas[j].fDataX;
                }
                else
                {
                    fPosX = labObjCurve.curves[i].curveDatas[j].fDataX;
                }
                fPosY = labObjCurve.curves[i].curveDatas[j].fDataY;

                // !(x > 0) rejects zero, negatives and NaN, so only positive x values are plotted.
                if (!(fPosX > 0))
                {
                    continue;
                }

                fPosX = fPosX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fPosY = fPosY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                gme = Instantiate(gmePanelBaseDot);
                gme.SetActive(true);
                // These names have no underscore after the prefix, so ReFreshCurveBL's cleanup
                // leaves them in place.
                gme.name = "gmePanelBaseDot" + labObjCurve.curves[i].strShowName + "_" + j;
                gme.transform.SetParent(gmePanelBody.transform);
                gme.transform.localRotation = Quaternion.identity;
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.transform.Rotate(0, 0, 45);
                gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(fPosX, fPosY);
                // Flattens depth after placement so the dot lies in the panel's plane.
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
            }

            // isNihe is indexed by curve position, so it needs at least as many entries as there
            // are curves.
            if (!phy_zenvano_032.instance.isNihe[i])
            {
                continue;
            }

            // Proportional fit: only samples with x > 0 among the first min(impurity.Count, sample
            // count) are used, and the result is a line through the origin.
            if (phy_zenvano_032.instance.fenbu == 0 || phy_zenvano_032.instance.fenbu == 2)
            {
                fSumX = 0;
                fSumY = 0;
                fCount = 0;
                // Loops over impurity.Count, stopping early when curveDatas holds fewer samples.
                for (k = 0; k < phy_zenvano_032.instance.impurity.Count && k < labObjCurve.curves[i].curveDatas.Count; k++)
                {
                    if (labObjCurve.curves[i].curveDatas[k].fDataX > 0)
                    {
                        fSumX += labObjCurve.curves[i].curveDatas[k].fDataX;
                        fSumY += labObjCurve.curves[i].curveDatas[k].fDataY;
                        fCount++;
                    }
                }
                // The counts cancel, so slope = sumY / sumX; points (1,2) and (2,4) give 6 / 3 =
                // 2. With no usable samples this is 0/0, which gives NaN.
                fSlope = (fSumY / fCount) / (fSumX / fCount);

                gme = Instantiate(gmePanelBaseLine);
                gme.SetActive(true);
                gme.name = "gmePanelBaseLine" + labObjCurve.curves[i].strShowName + "_" + 1;
                gme.transform.SetParent(gmePanelBody.transform);
                gme.transform.localScale = new Vector3(1, 1, 1);
                // A fixed length of 1000 with the pivot at the left end (set below) makes the line
                // start at the origin and run only into the positive-x direction.
                fLength = 1000;
                // The direction is one data unit in x against slope units in y, both in pixels;
                // with slope 2 and 25 pixels per unit on each axis it points along (25,50), about
                // 63 degrees.
                fAngle0 = Math3D.XYToRad(labObjCurve.fScalePixelX / labObjCurve.fScaleX, fSlope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                gme.transform.localRotation = Quaternion.identity;
                gme.transform.Rotate(0, 0, fAngle0 * Mathf.Rad2Deg);
                gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY);
            }
            else if (phy_zenvano_032.instance.fenbu == 1)
            {
                // Inverse-form fit drawn as a curve in plain x.
                if (phy_zenvano_032.instance.change == 0)
                {
                    fValue = 0;
                    fCount = 0;
                    fSumX = 0;
                    fSumY = 0;
                    for (k = 0; k < phy_zenvano_032.instance.impurity.Count && k < labObjCurve.curves[i].curveDatas.Count; k++)
                    {
                        if (labObjCurve.curves[i].curveDatas[k].fDataX > 0)
                        {
                            // Running sums; fValue adds the running ratio after each sample. For
                            // (1,2) then (2,1): after the first sample 2/1 = 2, after the second
                            // 3/1.5 = 2, and the average is 2.
                            fSumX += 1 / labObjCurve.curves[i].curveDatas[k].fDataX;
                            fSumY += labObjCurve.curves[i].curveDatas[k].fDataY;
                            fValue += fSumY / fSumX;
                            fCount++;
                        }
                    }
                    // The average of the running ratios is used as the constant k in y = k / x;
                    // with no usable samples it is 0/0, which gives NaN.
                    fValue /= fCount;

                    // The polyline starts at x = 0.2, where y = k / 0.2.
                    fPosXOld = centerX + 0.2f * labObjCurve.fScalePixelX / labObjCurve.fScaleX;
                    fPosYOld = centerY + fValue / 0.2f * labObjCurve.fScalePixelY / labObjCurve.fScaleY;

                    // 100 segments: x = 0.4, 0.8 and so on up to 39.6 for j = 98, then a final
                    // jump to x = 100.
                    for (j = 0; j < 100; j++)
                    {
                        if (j >= 99)
                        {
                            fPosX = 100;
                        }
                        else
                        {
                            fPosX = 0.4f + j * 0.4f;
                        }
                        // Point on y = k / x before mapping to pixels.
                        fPosY = fValue * (1 / fPosX);
                        fPosX = fPosX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        fPosY = fPosY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        gme = Instantiate(gmePanelBaseLine);
                        gme.SetActive(true);
                        gme.name = "gmePanelBaseLine" + labObjCurve.curves[i].strShowName + "_" + j;
                        gme.transform.SetParent(gmePanelBody.transform);
                        gme.transform.localScale = new Vector3(1, 1, 1);

                        fLength = Mathf.Sqrt((fPosX - fPosXOld) * (fPosX - fPosXOld) + (fPosY - fPosYOld) * (fPosY - fPosYOld));
                        fAngle0 = Math3D.XYToRad(fPosX - fPosXOld, fPosY - fPosYOld);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                        gme.transform.localRotation = Quaternion.identity;
                        gme.transform.Rotate(0, 0, fAngle0 * Mathf.Rad2Deg);
                        gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        // Centre pivot, because each segment is placed at its midpoint.
                        gme.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2((fPosX + fPosXOld) * 0.5f, (fPosY + fPosYOld) * 0.5f);

                        // The end of this segment becomes the start of the next.
                        fPosXOld = fPosX;
                        fPosYOld = fPosY;
                    }
                }
                else
                {
                    // Reciprocal mode: a straight line through the origin in (1/x, y) space, with
                    // slope = sum(y) / sum(1/x) over the usable samples.
                    fSumX = 0;
                    fSumY = 0;
                    fCount = 0;
                    for (k = 0; k < phy_zenvano_032.instance.impurity.Count && k < labObjCurve.curves[i].curveDatas.Count; k++)
                    {
                        if (labObjCurve.curves[i].curveDatas[k].fDataX > 0)
                        {
                            fSumX += 1 / labObjCurve.curves[i].curveDatas[k].fDataX;
                            fSumY += labObjCurve.curves[i].curveDatas[k].fDataY;
                            fCount++;
                        }
                    }
                    // For example, points at x = 1 and x = 0.5 with y = 1 and 2 give sum(1/x) = 3,
                    // sum(y) = 3 and a slope of 1.
                    fSlope = (fSumY / fCount) / (fSumX / fCount);

                    gme = Instantiate(gmePanelBaseLine);
                    gme.SetActive(true);
                    gme.name = "gmePanelBaseLine" + labObjCurve.curves[i].strShowName + "_" + 1;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    fLength = 1000;
                    fAngle0 = Math3D.XYToRad(labObjCurve.fScalePixelX / labObjCurve.fScaleX, fSlope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                    gme.transform.localRotation = Quaternion.identity;
                    gme.transform.Rotate(0, 0, fAngle0 * Mathf.Rad2Deg);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    // Left pivot at the origin, as in the proportional case.
                    gme.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY);
                }
            }
        }
    }



    /// <summary>
    /// Redraws recorded samples as dots and segments from curveDatas, using raw x without the
    /// reciprocal transform, for every shown "direct" curve.
    /// </summary>
    private void ReFreshCurveBL()
    {
        int i;
        int j;

        float fPosX;
        float fPosY;

        float fDataXOld;
        float fDataYOld;

        float fLength;
        float fAngle0;
        float panelBodyWidth;
        float panelBodyHeight;
        bool isOutside;
        GameObject gme;

        // Only underscore-named objects are removed, so the table and fitted lines from
        // ReFreshCurveTable survive.
        for (i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelBaseLine_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
        }

        for (i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelBaseDot_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
        }

        // Read once, because the body size cannot change during this loop.
        panelBodyWidth = gmePanelBody.GetComponent<UnityEngine.RectTransform>().rect.width;
        panelBodyHeight = gmePanelBody.GetComponent<UnityEngine.RectTransform>().rect.height;

        for (i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
            {
                continue;
            }
            if (labObjCurve.curves[i].strDataSourceType != "direct")
            {
                continue;
            }
            // A curve without both axis names is left undrawn, although its data is kept.
            if (labObjCurve.curves[i].strNameX == string.Empty || labObjCurve.curves[i].strNameY == string.Empty)
            {
                continue;
            }

            // The previous point starts at the first sample, and the j > 0 test below keeps that
            // zero-length pair from drawing a segment.
            fDataXOld = 0;
            fDataYOld = 0;
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                fDataXOld = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fDataYOld = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                fPosX = labObjCurve.curves[i].curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fPosY = labObjCurve.curves[i].curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Unlike the incremental dots in Update, these are drawn whatever the curve's show
                // flag was at sample time, because hidden curves were already skipped above.
                if (labObjCurve.curves[i].strDrawType.Contains("0"))
                {
                    gme = Instantiate(gmePanelBaseDot);
                    gme.SetActive(true);
                    gme.name = "gmePanelBaseDot_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    // No rotation reset here, so the 45 degrees are added to whatever rotation the
                    // clone starts with.
                    gme.transform.Rotate(0, 0, 45);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(fPosX, fPosY);
                }

                // Same rule as in Update: a segment is skipped only when both ends are past the
                // same edge.
                isOutside = (fDataXOld < -panelBodyWidth / 2 && fPosX < -panelBodyWidth / 2) ||
                            (fDataXOld > panelBodyWidth / 2 && fPosX > panelBodyWidth / 2) ||
                            (fDataYOld < -panelBodyHeight / 2 && fPosY < -panelBodyHeight / 2) ||
                            (fDataYOld > panelBodyHeight / 2 && fPosY > panelBodyHeight / 2);

                if (!isOutside && j > 0 && labObjCurve.curves[i].strDrawType.Contains("1"))
                {
                    gme = Instantiate(gmePanelBaseLine);
                    gme.SetActive(true);
                    gme.name = "gmePanelBaseLine_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    fLength = Mathf.Sqrt((fPosX - fDataXOld) * (fPosX - fDataXOld) + (fPosY - fDataYOld) * (fPosY - fDataYOld));
                    fAngle0 = Math3D.XYToRad(fPosX - fDataXOld, fPosY - fDataYOld);
                    // The world rotation is reset here, where Update resets the local rotation.
                    gme.transform.rotation = Quaternion.identity;
                    gme.transform.Rotate(0, 0, fAngle0 * Mathf.Rad2Deg);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2((fPosX + fDataXOld) * 0.5f, (fPosY + fDataYOld) * 0.5f);
                }

                // The current point becomes the start of the next segment, even when this segment
                // was skipped.
                fDataXOld = fPosX;
                fDataYOld = fPosY;
            }
        }
    }

    /// <summary>
    /// Rebuilds one show/hide toggle per curve, labelled and coloured like the curve, placed in a
    /// corner chosen by strShowWhere; any other value leaves no toggles.
    /// </summary>
    private void ReFreshCurveList()
    {
        int i;
        int j;
        GameObject gme;

        float fValue;
        float fValueMax;

        // Removal is immediate, so the second passes below see only the new toggles when they walk
        // the body's children.
        for (i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("toggleIsShow_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
        }

        if (labObjCurve.strShowWhere == "PanelX")
        {
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gme = Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "toggleIsShow_" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // A column going down from the top-left: toggle i sits at y = -10 - 15i, so the
                // third toggle is at -40.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "PanelXRight")
        {
            // Widest label width, used to right-align the column.
            fValueMax = 0;
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gme = Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "toggleIsShow_" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                // preferredWidth is measured at the label's original size, before the 0.6 scale
                // below is applied.
                fValue = Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().preferredWidth;
                if (fValue > fValueMax)
                {
                    fValueMax = fValue;
                }
            }

            j = 0;
            // The second pass walks gmePanelBody's children, so it finds the new toggles only when
            // the template's parent is that body.
            for (i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("toggleIsShow_"))
                {
                    // Right-aligned x = oldWidth - widest * 0.72 - 18; a body 400 wide with a
                    // widest label of 100 gives 310.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fValueMax * 0.6f * 1.2f - 18, -10 - 15 * j);
                    // Assumes the label is the toggle's second child, and shrinks it while raising
                    // its font size.
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    j++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "PanelY")
        {
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gme = Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "toggleIsShow_" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // A column going up from the bottom: y = -oldHeight + 10 + 15i.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "PanelYRight")
        {
            fValueMax = 0;
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gme = Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "toggleIsShow_" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                fValue = Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().preferredWidth;
                if (fValue > fValueMax)
                {
                    fValueMax = fValue;
                }
            }

            j = 0;
            for (i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("toggleIsShow_"))
                {
                    // Bottom-right variant: the same x rule as PanelXRight, without changing the
                    // label size.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fValueMax * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * j);
                    j++;
                }
            }
        }
    }

    /// <summary>
    /// Unregisters the model added in Awake.
    /// </summary>
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    /// <summary>
    /// Clones gmeSource under gmeSub's parent with gmeSub's rotation and applies scale, colour and
    /// position; callers then set sizeDelta on the returned object.
    /// </summary>
    private GameObject CreateGridObject(GameObject gmeSource, GameObject gmeSub, string strName, Vector3 vScale, Color col, Vector2 vPosition)
    {
        GameObject gme;

        gme = Object.Instantiate(gmeSource, Vector3.zero, gmeSub.transform.rotation);
        gme.name = strName;
        gme.SetActive(true);
        gme.transform.SetParent(gmeSub.transform.parent);
        gme.transform.localScale = vScale;
        gme.GetComponent<Image>().color = col;
        gme.GetComponent<RectTransform>().anchoredPosition = vPosition;
        return gme;
    }

    /// <summary>
    /// Recolours and relabels the axes, places the scale handles and rebuilds grid lines, tick dots
    /// and axis numbers from the current origin, scales and stored body size.
    /// </summary>
    private void ReFreshGrid()
    {
        int i;
        int j;
        int k;
        GameObject gme;
        GameObject gmeText;
        bool isFirst;
        Color colSub;
        Color colMain;

        float panelBodyWidth;
        float panelBodyHeight;

        gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;
        textX.color = labObjCurve.colFront;
        textX.text = labObjCurve.strX;

        gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;
        textY.color = labObjCurve.colFront;
        textY.text = labObjCurve.strY;

        // The handles sit exactly one grid unit (fScalePixel pixels) from the origin.
        gmePixelScaleX.GetComponent<UnityEngine.RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        // Each cleanup pass removes one prefix family from one axis; every prefix created below
        // has to appear in one of these passes, or old copies pile up.
        for (j = gmePanelX.transform.childCount - 1; j >= 0; j--)
        {
            if (gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("gmePanelXSub_") ||
                gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("gmePanelXSubDot_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(j).gameObject);
            }
        }

        for (j = gmePanelY.transform.childCount - 1; j >= 0; j--)
        {
            if (gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("gmePanelY_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(j).gameObject);
            }
        }

        for (j = gmePanelY.transform.childCount - 1; j >= 0; j--)
        {
            if (gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("gmePanelYSub_") ||
                gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("gmePanelYSubDot_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(j).gameObject);
            }
        }

        for (j = gmePanelX.transform.childCount - 1; j >= 0; j--)
        {
            if (gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("gmePanelX_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(j).gameObject);
            }
        }

        // Uses the stored size, which Update refreshes before calling this on a resize.
        panelBodyWidth = oldWidth;
        panelBodyHeight = oldHeight;

        // Sub-grid lines use an eighth of the opacity and main lines a quarter.
        colSub = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
        colMain = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);

        // horizontal grid lines and Y axis numbers
        i = (int)((-centerY - panelBodyHeight / 2) / labObjCurve.fScalePixelY);
        isFirst = true;
        // Runs while the line stays at or below the top edge. The start is truncated toward zero:
        // with a height of 200, centerY 30 and 50 pixels per unit, (-30 - 100) / 50 = -2.6 becomes
        // -2, so lines run for k = -2 to 1.
        for (k = i; panelBodyHeight / 2 + centerY + labObjCurve.fScalePixelY * k <= panelBodyHeight; k++)
        {
            // Only for the lowest index: nine sub-lines below it cover the part cell that
            // truncation leaves near the bottom edge.
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = CreateGridObject(gmePanelXSub, gmePanelXSub, "gmePanelXSub_" + k, new Vector3(1, 0.3f, 1), colSub,
                            new Vector2(0, labObjCurve.fScalePixelY * k - labObjCurve.fScalePixelY / 10 * j));
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(panelBodyWidth, 1);
                    }
                }
            }

            // At k = 0 the axis itself is the main line, so only the sub-lines above it are added.
            if (k == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = CreateGridObject(gmePanelXSub, gmePanelXSub, "gmePanelXSub_" + k, new Vector3(1, 0.3f, 1), colSub,
                            new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10 * j));
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(panelBodyWidth, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // Main line at each index, followed by nine sub-lines spaced a tenth of a unit
                // above it.
                gme = CreateGridObject(gmePanelXSub, gmePanelXSub, "gmePanelXSub_" + k, new Vector3(1, 1, 1), colMain,
                    new Vector2(0, labObjCurve.fScalePixelY * k));
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(panelBodyWidth, 1);

                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = CreateGridObject(gmePanelXSub, gmePanelXSub, "gmePanelXSub_" + k, new Vector3(1, 0.3f, 1), colSub,
                            new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10 * j));
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(panelBodyWidth, 1);
                    }
                }
            }
            else if (k != 1)
            {
                // With the main grid off, a tick dot marks each index on the Y axis, except for k
                // = 1.
                CreateGridObject(gmePanelXSubDot, gmePanelXSub, "gmePanelXSubDot_" + k, new Vector3(1, 1, 1), labObjCurve.colFront,
                    new Vector2(centerX + 1, labObjCurve.fScalePixelY * k));
            }

            // Every index gets a number, 0 included, so the origin is labelled on the Y axis.
            gmeText = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeText.SetActive(true);
            gmeText.name = "gmePanelY_" + k;
            gmeText.transform.SetParent(textYNumber.transform.parent);
            gmeText.transform.localScale = new Vector3(1, 1, 1);
            // The number is placed at the line's height measured from the bottom edge, shifted
            // down by 9.
            gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -panelBodyHeight / 2 - 9 + centerY + labObjCurve.fScalePixelY * k);
            gmeText.GetComponent<Text>().color = labObjCurve.colFront;
            // The label shows k units of fScaleY, for example k = 3 with fScaleY 0.5 shows 1.5.
            gmeText.GetComponent<Text>().text = (k * labObjCurve.fScaleY).ToString();
        }

        // vertical grid lines and X axis numbers
        i = (int)((-centerX - panelBodyWidth / 2) / labObjCurve.fScalePixelX);
        isFirst = true;
        // Vertical lines use the same scheme as the horizontal ones, with x in place of y.
        for (k = i; panelBodyWidth / 2 + centerX + labObjCurve.fScalePixelX * k <= panelBodyWidth; k++)
        {
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = CreateGridObject(gmePanelYSub, gmePanelYSub, "gmePanelYSub_" + k, new Vector3(0.3f, 1, 1), colSub,
                            new Vector2(labObjCurve.fScalePixelX * k - labObjCurve.fScalePixelX / 10 * j, 0));
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, panelBodyHeight);
                    }
                }
            }

            if (k == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = CreateGridObject(gmePanelYSub, gmePanelYSub, "gmePanelYSub_" + k, new Vector3(0.3f, 1, 1), colSub,
                            new Vector2(labObjCurve.fScalePixelX * k + labObjCurve.fScalePixelX / 10 * j, 0));
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, panelBodyHeight);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gme = CreateGridObject(gmePanelYSub, gmePanelYSub, "gmePanelYSub_" + k, new Vector3(1, 1, 1), colMain,
                    new Vector2(labObjCurve.fScalePixelX * k, 0));
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, panelBodyHeight);

                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = CreateGridObject(gmePanelYSub, gmePanelYSub, "gmePanelYSub_" + k, new Vector3(0.3f, 1, 1), colSub,
                            new Vector2(labObjCurve.fScalePixelX * k + labObjCurve.fScalePixelX / 10 * j, 0));
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, panelBodyHeight);
                    }
                }
            }
            else if (k != 1)
            {
                CreateGridObject(gmePanelYSubDot, gmePanelYSub, "gmePanelYSubDot_" + k, new Vector3(1, 1, 1), labObjCurve.colFront,
                    new Vector2(labObjCurve.fScalePixelX * k, centerY + 1));
            }

            // Index 0 gets no X number, so the shared origin is labelled only once, by the Y axis.
            if (k != 0)
            {
                gmeText = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeText.SetActive(true);
                gmeText.name = "gmePanelX_" + k;
                gmeText.transform.SetParent(textXNumber.transform.parent);
                gmeText.transform.localScale = new Vector3(1, 1, 1);
                gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-panelBodyWidth / 2 + centerX + labObjCurve.fScalePixelX * k, -4);
                gmeText.GetComponent<Text>().color = labObjCurve.colFront;
                gmeText.GetComponent<Text>().text = (k * labObjCurve.fScaleX).ToString();
            }
        }
    }

    /// <summary>
    /// Starts or resumes recording and locks the setting and record buttons; a call while recording
    /// does nothing.
    /// </summary>
    public void OnButtonRecordClick()
    {
        float fDeltaTime;

        int i;

        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        gmeButtonSetting.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = true;

        switch (labObjCurve.iRecordState)
        {
            case 0:
                {
                    for (i = 0; i < labObjCurve.curves.Count; i++)
                    {
                        if (labObjCurve.curves[i].strDataSourceType == "direct")
                        {
                            // Only "direct" curves lose their samples, and the others keep their
                            // data.
                            labObjCurve.curves[i].curveDatas.Clear();
                        }
                    }

                    // Removes the underscore-named recorded drawing left from the last run.
                    ReFreshCurveBL();

                    labObjCurve.iRecordState = 1;

                    // Zero point of the new run, so fRecordTime starts at 0.
                    fStartRecordTime = UnityEngine.Time.time;
                    fRecordTime = UnityEngine.Time.time - fStartRecordTime;
                }
                break;
            // Resume from pause: the start moves forward by the pause length. Started at 10,
            // paused at 15 and resumed at 20, the start becomes 15, so at game time 20 the
            // recorded time is 5.
            case 2:
                {
                    labObjCurve.iRecordState = 1;
                    fDeltaTime = UnityEngine.Time.time - fPauseRecordTime;
                    fStartRecordTime = fStartRecordTime + fDeltaTime;
                }
                break;
        }
    }
    /// <summary>
    /// Switches between recording (1) and paused (2) and swaps the button caption; in state 0 only
    /// the button states change.
    /// </summary>
    public void OnButtonPauseClick()
    {
        float fDeltaTime;

        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = "Continue";
            labObjCurve.iRecordState = 2;
            // Kept so the later resume can shift fStartRecordTime.
            fPauseRecordTime = UnityEngine.Time.time;
        }
        else
        {
            if (labObjCurve.iRecordState == 2)
            {
                textButtonPause.text = "Pause";
                labObjCurve.iRecordState = 1;
                // Same shift as in OnButtonRecordClick's resume case.
                fDeltaTime = UnityEngine.Time.time - fPauseRecordTime;
                fStartRecordTime = fStartRecordTime + fDeltaTime;
            }
        }
    }
    /// <summary>
    /// Ends a recording or a pause; samples and their drawing remain until the next Record or
    /// Clear.
    /// </summary>
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = false;

        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// Deletes all plotted dots and segments and empties every curve's data.
    /// </summary>
    public void OnButtonClearClick()
    {
        int i;
        int j;

        // The prefixes without an underscore match both the table objects and the recorded ones,
        // so fitted lines disappear as well; the grid and the toggles stay.
        for (i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelBaseDot"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
        }

        for (i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelBaseLine"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
        }

        // Clears every curve, including curves whose source is not "direct", which Record leaves
        // alone.
        for (j = 0; j < labObjCurve.curves.Count; j++)
        {
            labObjCurve.curves[j].curveDatas.Clear();
        }
    }

    /// <summary>
    /// Opens the settings panel under Forms3DCanvas unless one is already there, and hands it this
    /// panel's model and object.
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject gme;
        GameObject gmeForms;

        gmeForms = GameObject.Find("Forms3DCanvas");
        // A child whose name starts with this prefix counts as an open settings panel, so at most
        // one is created.
        gme = Lab3D.GetChildGameObjectStartsWith(gmeForms, "PanelCurveObjectSetting_S");
        if (gme != null)
        {
            return;
        }

        gme = Object.Instantiate(Resources.Load("RES/gme/PanelCurveObjectSetting_S"), Vector3.zero, Quaternion.identity) as GameObject;
        gme.name = "PanelCurveObjectSetting_S";
        gme.transform.SetParent(gmeForms.transform);
        // Scales by PanelFormScaleBase / PanelFormScale on every axis, then centres the panel on
        // the screen.
        gme.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gme.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        gme.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
        gme.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
    }

    /// <summary>
    /// Full rebuild. ReFreshCurveTable clears both plotted families, so ReFreshCurveBL has to
    /// follow it to bring back the recorded drawing.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

}
