/*
 * Holds a drawing board panel's shared state: scene object references, lists of drawn objects and
 * operation records, and the current tool, colour, width and line type. Awake publishes the
 * component as the static Instance. Start then records the parent canvas size and scale, sets up
 * the buttons, hides the sub-panels and deactivates the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    private static PanelForDrawingBoard_S bsp;
    public static PanelForDrawingBoard_S Instance
    {
        get
        {
            return bsp;
        }
        private set
        {
            bsp = value;
        }
    }
    //画布大小；

    public GameObject gmePanelForDrawingBoard_Paint;
    public GameObject gmeImageBaseFull;
    public GameObject gmeImageBaseHalf;
    public GameObject gmeImageBaseDot;
    public GameObject gmeImageBaseArrow;
    public GameObject gmeImagePen;
    public GameObject gmeImageRubber;
    public GameObject gmeImageText;
    public GameObject gmeForTrans;
    public GameObject gmeInputField;
    public GameObject gmePanellSubButtons;
    public GameObject gmeImageArrow;
    public GameObject gmeBottom;

    int iNumber = 0;

    float fCanvasWidthOld;
    float fCanvasHeightOld;
    float fLossyScaleOld;
    float fBiLiXYOld;

    List<DrawObject> drawObjs = new List<DrawObject>();
    List<OperateRecorder> operateRecorders = new List<OperateRecorder>();

    //空 Pen Rubber Text
    string strCreatType = "";
    bool isCreated = false;

    Color colNow;
    int iColButtonIndex = 0;
    string strMainButton = "Pen";

    float fWidthNow = 1;
    float fWidthXiShu = 0.003f;

    string strLineType = "Base";

    float fBroken = 10;
    float fBrokenWithWidth;

    bool isPanelForDrawingBoardMouseDown;

    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        fCanvasWidthOld = transform.parent.gameObject.GetComponent<RectTransform>().rect.width;
        fCanvasHeightOld = transform.parent.gameObject.GetComponent<RectTransform>().rect.height;
        fLossyScaleOld = gameObject.transform.parent.lossyScale.x;
        // Width-to-height ratio: a 1920 by 1080 parent gives about 1.78, and a zero height gives
        // infinity or NaN.
        fBiLiXYOld = fCanvasWidthOld / fCanvasHeightOld;

        // Stops the paint image from receiving pointer raycasts.
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = false;

        SetColorButtonColor();
        SetSizeButtonColor();
        SetLineTypeButtonColor();

        gmePanellSubButtons.SetActive(false);

        gmeImageArrow.SetActive(false);

        // The panel stays hidden until reactivated, but Instance, set in Awake, still points to
        // it.
        gameObject.SetActive(false);
    }
}
