/*
 * Drives one item in a horizontal UI list. Start wires the button click to OnClick and fits the
 * item's icon into a 64-unit box. A click reads an integer from the object's name, stores it in
 * the shared static _CanvasHomeTongBu_S.prefabIndex, and updates the _CanvasHomeTongBu_S panel.
 * Dragging on the item scrolls otherScript.qiCaiContent sideways. The isDrag flag is set for the
 * length of a drag and makes OnClick do nothing.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class TextTongBuShiYanName_S1 : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    //窗口脚本
    public GameObject GmeCanvasHomeTongBu;
    public _CanvasHomeTongBu_S otherScript;

    private Transform SmallPictureTran;

    private bool isDrag;
    private Vector2 downPos;
    private Vector2 movePos;
    private float startValue = 0;


    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(dr);

        // The icon is child 1 if that child has an Image; otherwise child 0 is used.
        if (base.transform.GetChild(1).GetComponent<Image>())
        {
            SmallPictureTran = base.transform.GetChild(1);
        }
        else
        {
            SmallPictureTran = base.transform.GetChild(0);
        }

        SmallPictureTran.GetComponent<Image>().SetNativeSize();

       
        Vector2 tempsize;

        tempsize = SmallPictureTran.GetComponent<RectTransform>().sizeDelta;

        float tempwidth;
        float tempheight;
        float tempscalewidth;
        float tempscaleheight;
        float tempscale;

        tempwidth = tempsize.x;
        tempheight = tempsize.y;
        tempscalewidth = 64.0f / tempwidth;
        tempscaleheight = 64.0f / tempheight;

        // The smaller factor wins, so the whole icon fits inside 64×64. For a 128×32 native size
        // the factors are 0.5 and 2, so the scale is 0.5.
        if (tempscalewidth > tempscaleheight)
        { 
            tempscale = tempscaleheight;
        }
        else
        {
            tempscale = tempscalewidth;
        }
        // This moves the icon down by half the unused height. In the 128×32 case the scaled height
        // is 16, so y is -0.5·(64-16) = -24.
        SmallPictureTran.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -0.5f * (64 - tempheight * tempscale));
        SmallPictureTran.GetComponent<RectTransform>().localScale = new Vector3(tempscale, tempscale, 1);

        return;
    }
    #region 点击

    public void OnClick()
    {
        string tempname;
        int index1;
        int temptag = 0;

        if (isDrag)
        {
            return;
        }
        tempname = base.transform.name;

        // The name must start with an integer, optionally followed by '*'. For example, "12*x"
        // gives 12 and "7" gives 7. int.Parse throws on anything else.
        index1 = tempname.IndexOf("*");

        if (index1 == -1)
        {
            temptag = int.Parse(tempname);
        }
        else
        {
            temptag = int.Parse(tempname.Substring(0, index1));
        }

        _CanvasHomeTongBu_S.prefabIndex = temptag;

        otherScript.gmePanelItems.SetActive(false);
        otherScript.RefreshNotes();
        otherScript.gmeArrowRight.GetComponent<Button>().interactable = true;
        otherScript.gmeArrowLeft.GetComponent<Button>().interactable = true;

    }
    #endregion


    #region 鼠标进入离开
    public void OnEnter()
    {
    }

    public void OnEixt()
    {
    }

    private void fun1(float value)
    {

        base.GetComponent<RectTransform>().localScale = new Vector3(value, value, 1);

    }



    #endregion

    #region 拖动
    
    public void OnBeginDrag(PointerEventData eventData)
    {
        // While CameraMain_S.IsChange is true, the drag handlers leave isDrag and the content
        // position unchanged.
        if (CameraMain_S.IsChange)
        {
            return;
        }

        // The press point is taken in the viewport's local space, so the offsets during the drag
        // are measured in the same units as the content's localPosition.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.qiCaiViewPort.GetComponent<RectTransform>(),
            eventData.position,
            eventData.pressEventCamera,
            out downPos
            );

        isDrag = true;

        startValue = otherScript.qiCaiContent.transform.localPosition.x;
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (CameraMain_S.IsChange)
        {
            return;
        }
        RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.qiCaiViewPort.GetComponent<RectTransform>(),
            eventData.position,
            eventData.pressEventCamera,
            out movePos);

        // Only x changes. For example, start 100, press x 50 and current x 20 give a content x of
        // 70.
        otherScript.qiCaiContent.transform.localPosition = new Vector3(startValue + (movePos.x - downPos.x), otherScript.qiCaiContent.transform.localPosition.y, otherScript.qiCaiContent.transform.localPosition.z);

    }
    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
    }

    #endregion
    private void dr()
    {
        OnClick();
    }
}
