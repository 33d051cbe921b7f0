/*
 * Drives one entry in a list of labs. At start it finds its own GameObject name in the
 * Phy_Zenvano_Labs tables to decide whether the entry is enabled, and it greys out disabled
 * entries so they stop receiving raycasts. Enabled entries react to pointer enter and exit with a
 * highlight chosen by _CanvasHomeTongBu_S._style. A click records the name as
 * Phy_Zenvano_Labs.currentScene and hands off to otherScript. Dragging any entry scrolls
 * otherScript.gmeContentItems vertically, and isDrag stays true between begin and end drag so that
 * OnClick ignores calls made during a drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class TextTongBuShiYanName_S : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public GameObject GmeCanvasHomeTongBu;
    /// <summary>
    /// Must be assigned, because the click and drag handlers use its panel, arrows, viewport and
    /// content objects without null checks.
    /// </summary>
    public _CanvasHomeTongBu_S otherScript;
    bool isLabEnable;
    bool isDrag;
    Vector2 downPos;//按下去的位置
    Vector2 movePos;//移动位置
    float startValue;//起始位置
    // Start is called before the first frame update
    void Start()
    {
        // Stays false when this object's name matches no entry in Phy_Zenvano_Labs.strUnityNO, so
        // hover and click then do nothing.
        isLabEnable = false;
        // With a _style other than 1 or 0, no lookup runs and the entry stays disabled.
        if (_CanvasHomeTongBu_S._style == 1)
        {
            for (int i = 0; i < Phy_Zenvano_Labs.labCount; i++)
            {
                if (this.name == Phy_Zenvano_Labs.strUnityNO[i])
                {
                    // The matching isDemo flag decides the state. In style 1, enabled labels get a
                    // mid grey (148) and disabled labels a darker grey (80).
                    isLabEnable = Phy_Zenvano_Labs.isDemo[i];
                    if (isLabEnable)
                    {
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, Lab3DString.strTextName).GetComponent<Text>().color = new Color(148f / 255f, 148f / 255f, 148f / 255f);
                    }
                    else
                    {
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, Lab3DString.strTextName).GetComponent<Text>().color = new Color(80f / 255f, 80f / 255f, 80f / 255f);
                        // Turning off the Image raycast target stops pointer events, including
                        // drags, from reaching this entry.
                        this.GetComponent<Image>().raycastTarget = false;
                    }
                    break;
                }
            }
        }
        else if (_CanvasHomeTongBu_S._style == 0)
        {
            for (int i = 0; i < Phy_Zenvano_Labs.labCount; i++)
            {
                if (this.name == Phy_Zenvano_Labs.strUnityNO[i])
                {
                    isLabEnable = Phy_Zenvano_Labs.isDemo[i];
                    if (!isLabEnable)
                    {
                        // In style 0, a disabled entry swaps its icon to the "icon_sound" sprite
                        // from Resources and greys its label. The icon child may have no RawImage,
                        // hence the null check.
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, Lab3DString.strIcon).GetComponent<Image>().overrideSprite = Resources.Load("icon_sound", typeof(Sprite)) as Sprite;
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, Lab3DString.strIcon).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        RawImage rawIcon = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Lab3DString.strIcon).GetComponent<RawImage>();
                        if (rawIcon != null) rawIcon.color = new Color(153f / 255f, 153f / 255f, 153f / 255f);
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, Lab3DString.strTextName).GetComponent<Text>().color = new Color(153f / 255f, 153f / 255f, 153f / 255f);
                        this.gameObject.GetComponent<Image>().raycastTarget = false;
                    }
                    break;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnEnter()
    {
        if (!isLabEnable) return;
        if (_CanvasHomeTongBu_S._style == 1)
        {
            Lab3D.GetChildGameObjectStartsWith(this.gameObject, Lab3DString.strTextName).GetComponent<Text>().color = Lab3D.colorOrange;
        }
        else if (_CanvasHomeTongBu_S._style == 0)
        {
            // Requires an Outline component on this object, which OnExit turns off again after
            // restoring scale to one.
            this.gameObject.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
            transform.GetComponent<Outline>().enabled = true;
        }
    }
    public void OnExit()
    {
        if (!isLabEnable) return;
        if (_CanvasHomeTongBu_S._style == 1)
        {
            // Uses the same grey as Start, so leaving an entry restores its enabled look.
            Lab3D.GetChildGameObjectStartsWith(this.gameObject, Lab3DString.strTextName).GetComponent<Text>().color = new Color(148f / 255f, 148f / 255f, 148f / 255f);
        }
        else if (_CanvasHomeTongBu_S._style == 0)
        {
            this.gameObject.transform.localScale = Vector3.one;
            transform.GetComponent<Outline>().enabled = false;
        }
    }
    public void OnClick()
    {
        if (!isLabEnable) return;
        if (isDrag) return;

        // Set in both styles, before otherScript reacts.
        Phy_Zenvano_Labs.currentScene = gameObject.name;
        if (_CanvasHomeTongBu_S._style == 1)
        {
            otherScript.gmePanelItems.SetActive(false);
            otherScript.RefreshNotes();
            otherScript.gmeArrowRight.GetComponent<Button>().interactable = true;
            otherScript.gmeArrowLeft.GetComponent<Button>().interactable = true;
        }
        else
        {
            // Any style other than 1 runs the panel's run action instead of the notes view.
            otherScript.OnButtonRunDown();
        }
    }



    public void OnBeginDrag(PointerEventData eventData)
    {
        // While the camera change flag is set, the drag start is ignored, so isDrag and downPos
        // are left unchanged.
        if (CameraMain_S.IsChange) return;
        isDrag = true;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out downPos);
        startValue = otherScript.gmeContentItems.transform.localPosition.y;
    }


    public void OnDrag(PointerEventData eventData)
    {
        if (CameraMain_S.IsChange) return;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos);
        // Only y moves, with no clamping. For example, startValue 200, downPos.y -50 and movePos.y
        // 30 give y = 200 + 80 = 280.
        otherScript.gmeContentItems.transform.localPosition = new Vector3(otherScript.gmeContentItems.transform.localPosition.x, startValue + (movePos.y - downPos.y), otherScript.gmeContentItems.transform.localPosition.z);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        // Always cleared, even when the drag start was skipped.
        isDrag = false;
    }

}
