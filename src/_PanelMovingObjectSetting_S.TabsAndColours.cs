/*
 * Runs the tab, colour and left-view window buttons of the moving-object settings panel. Each of
 * the four tab handlers turns its own button orange, sets the other three to white with an orange
 * hover, and shows only its matching panel. The five colour handlers find the CameraMain object by
 * name and pass ShowColorBox one image's GameObject and its current colour. OnButtonBLClick opens
 * the left-view coordinate window for labObj under gme_CanvasMain, unless a window for that same
 * labObj is already open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


public partial class _PanelMovingObjectSetting_S : MonoBehaviour
{
    /////////////////////////////////////////
    public void OnButtonXSSZDown()//判读是否点击显示设置按钮
    {
        ColorBlock CB;

        // The ColorBlock is read from the pressed button and then reused for the other three
        // buttons, so their pressed, disabled and fade settings all become copies of this button's
        // settings.
        CB = gmeButtonXSSZ.GetComponent<Button>().colors;
        CB.normalColor = Lab3D.colorOrangeButton;
        CB.highlightedColor = Lab3D.colorOrangeButton;
        gmeButtonXSSZ.GetComponent<Button>().colors = CB;

        // The same block is changed again after it was assigned above. This works because
        // ColorBlock is a struct, so the pressed button keeps its orange copy.
        CB.normalColor = Color.white;
        CB.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeButtonWLCS.GetComponent<Button>().colors = CB;
        gmeButtonSZSZ.GetComponent<Button>().colors = CB;
        gmeButtonBLLB.GetComponent<Button>().colors = CB;

        // Exactly one of the four panels is left active after each tab handler runs.
        gmePanelWLCS.SetActive(false);//把物理参数面板隐藏
        gmePanelXSSZ.SetActive(true);//把显示设置面板显示
        gmePanelSZSZ.SetActive(false);//把执行面板隐藏
        gmePanelBLLB.SetActive(false);//把坐标面板隐藏
    }
    /////////////////////////////////////////
    public void OnButtonSZSZDown()//判读是否点击执行程序设置按钮  
    {
        ColorBlock CB;

        CB = gmeButtonSZSZ.GetComponent<Button>().colors;
        CB.normalColor = Lab3D.colorOrangeButton;
        CB.highlightedColor = Lab3D.colorOrangeButton;
        gmeButtonSZSZ.GetComponent<Button>().colors = CB;

        CB.normalColor = Color.white;
        CB.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeButtonWLCS.GetComponent<Button>().colors = CB;
        gmeButtonXSSZ.GetComponent<Button>().colors = CB;
        gmeButtonBLLB.GetComponent<Button>().colors = CB;


        gmePanelWLCS.SetActive(false);//把物理参数面板隐藏
        gmePanelXSSZ.SetActive(false);//把显示设置面板隐藏
        gmePanelSZSZ.SetActive(true);//把执行面板显示
        gmePanelBLLB.SetActive(false);//把坐标面板隐藏
    }
    /////////////////////////////////////////
    public void OnButtonBLLBDown()//判读是否点击坐标设置按钮
    {
        ColorBlock CB;

        CB = gmeButtonBLLB.GetComponent<Button>().colors;
        CB.normalColor = Lab3D.colorOrangeButton;
        CB.highlightedColor = Lab3D.colorOrangeButton;
        gmeButtonBLLB.GetComponent<Button>().colors = CB;

        CB.normalColor = Color.white;
        CB.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeButtonWLCS.GetComponent<Button>().colors = CB;
        gmeButtonXSSZ.GetComponent<Button>().colors = CB;
        gmeButtonSZSZ.GetComponent<Button>().colors = CB;

        gmePanelWLCS.SetActive(false);//把物理参数面板隐藏
        gmePanelXSSZ.SetActive(false);//把显示设置面板隐藏
        gmePanelSZSZ.SetActive(false);//把执行面板隐藏
        gmePanelBLLB.SetActive(true);//把坐标面板显示
    }
    /////////////////////////////////////////
    public void OnImageColorClick()
    {
        CameraMain_S CamMain;

        // CameraMain is looked up by name on every click rather than cached.
        CamMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();

        // ShowColorBox receives the image GameObject together with its present colour.
        CamMain.ShowColorBox(imageColor.gameObject, imageColor.color);
    }
    public void OnImageEmissionColorClick()
    {
        CameraMain_S CamMain;

        CamMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();

        CamMain.ShowColorBox(imageEmissionColor.gameObject, imageEmissionColor.color);
    }
    public void OnImageGJColor()
    {
        CameraMain_S CamMain;

        CamMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();

        CamMain.ShowColorBox(imageGJColor.gameObject, imageGJColor.color);
    }
    public void OnImageTextNoteShowColor()
    {
        CameraMain_S CamMain;

        CamMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();

        CamMain.ShowColorBox(imageTextNoteShow_Color.gameObject, imageTextNoteShow_Color.color);
    }
    public void OnImageTextNoteFlashColor()
    {
        CameraMain_S CamMain;

        CamMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();

        CamMain.ShowColorBox(imageTextNoteFlash_Color.gameObject, imageTextNoteFlash_Color.color);
    }
    /////////////////////////////////////////
    public void OnButtonBLClick()
    {
      
        GameObject gmeFormBL = null;

        // The window is found by its fixed name, which is set after the Instantiate below so this
        // lookup can see it.
        gmeFormBL = GameObject.Find("左视图坐标窗口m");

        if (gmeFormBL != null)
        {
            // Only the first window found with that name is checked. If it belongs to a different
            // labObj, execution continues and a second window is created.
            if (gmeFormBL.GetComponent<_ProgramObjBLSetting_S>().labObj == labObj)//如果已经打开，就不再打开
            {
                return;
            }
        }

        {

            // The name is stored before Instantiate, so it is already set when the new window's
            // Awake runs during instantiation.
            Lab3D.lastSelectedGmeObjName = labObj.name;
        }

        gmeFormBL = Instantiate(Resources.Load("zenlara/左视图坐标窗口m"), Vector3.zero, Quaternion.identity) as GameObject;

        gmeFormBL.name = "左视图坐标窗口m";



        gmeFormBL.transform.SetParent(gme_CanvasMain.transform);
        {
            // The scale is PanelFormScaleBase divided by PanelFormScale on all three axes. For
            // example, a base of 1 and a scale of 2 give 0.5.
            gmeFormBL.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            RectTransform RectRightView;
            Rect Rectgme_CanvasMain;
            RectRightView = gmeFormBL.GetComponent<RectTransform>();
            Rectgme_CanvasMain = gme_CanvasMain.GetComponent<RectTransform>().rect;
            // With a canvas 1600 wide, the anchored position becomes (-800, 0).
            RectRightView.anchoredPosition = new Vector2(-Rectgme_CanvasMain.width / 2, 0);
        }

        if (CameraMain_S.Is3D || CameraMain_S.IsVR)//3D空间或VR模式下，窗口放回画布平面
        {
            // SetParent keeps the world position by default, so local z can come out non-zero on a
            // canvas placed in space. Zeroing it puts the window flat on the canvas.
            gmeFormBL.transform.localPosition = new Vector3(gmeFormBL.transform.localPosition.x, gmeFormBL.transform.localPosition.y, 0);
        }
    }//public void OnButtonBLClick()









}//public class _PanelMovingObjectSetting_S : MonoBehaviour
