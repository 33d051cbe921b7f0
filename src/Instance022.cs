/*
 * Keeps a static instance that other scripts use to reach this lab's controller. Awake collects
 * sibling components and finds objects by fixed scene paths. Each frame, Update picks which
 * raycaster drives the world canvas, for desktop or VR. CheckIsStart stops the VR mover and
 * returns every movable object to its saved pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class Instance022 : MonoBehaviour {

    public static Instance022 instance;
    public phy_zenvano_022 _phy_zenvano_022;
    public TriggerCtrl _TriggerCtrl;
    public HandCtrl _HangCtrl;
    public DateCtrl022 _DataCtrl022;
    public GameObject ImageFather_TextNote;

    public bool BuZhouTwo, BuZhouThree, BuZhouFour, BuZhouFive;
    GameObject Lab_lajitong_ban001;
    /// <summary>
    /// 保存删除对象的位置
    /// </summary>
    public int RecordDeletIndex;
    /// <summary>
    /// 保存上一次按下操作的时间
    /// </summary>
    public float RecordLastIndex;
    public Canvas CanvasTB;
    GraphicRaycaster CanvasTB_GraphicRaycaster;
    WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
    Text TextNote;
    public phy_zenvano_DianXueVRMove _DianXueVRMove;
    public bool IsStart;
    // Use this for initialization
    void Awake()
    {
        // This is set in Awake so other scripts can use it from their own Start. If several
        // instances exist, the last one to wake is kept.
        instance = this;
        _phy_zenvano_022 = GetComponent<phy_zenvano_022>();
        _TriggerCtrl = GameObject.Find("HUD/Dianxue/Table01/TriggerIn").GetComponent<TriggerCtrl>();
        // The hand is found by a fixed hierarchy path. If any name in that path changes, Find
        // returns null and the GetComponent call throws.
        _HangCtrl = GameObject.Find("HUD/Dianxue/vrhand/vrhand_anm").transform.Find("XiaYiYiBan/Pet_shouye_T5_xiaoping_shou0211_xiaoping_shou_control/xiaoping_shou/Base_xiaoping_shou").GetComponent<HandCtrl>();
        _DataCtrl022 = GetComponent<DateCtrl022>();
        _DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove>();

    }
    void Start()
    {
        CanvasTB = GameObject.Find("HUD/Dianxue/tuxiugao/WorldCanvas").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
    }
    void Update() //新判断方式
    {
        if (!CameraMain_S.IsVR)
        {
            // On desktop, only the standard GraphicRaycaster handles canvas clicks.
            CanvasTB_GraphicRaycaster.enabled = true;
            CanvasTB_WorldCanvasRaycast.enabled = false;
        }
        else
        {
            if (CameraMain_S.IsChange)
            {
                // While IsChange holds, this runs every frame and keeps forcing world-space mode,
                // the world raycaster and a fixed placement.
                CanvasTB.renderMode = RenderMode.WorldSpace;
                CanvasTB_WorldCanvasRaycast.enabled = true;
                CanvasTB_GraphicRaycaster.enabled = false;
                // The scale shrinks canvas units into world units. For example, a canvas 1000
                // units wide becomes 3.5 units wide in the scene.
                CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
                CanvasTB.transform.position = new Vector3(0, 0.781f, 0.584f);
            }
            else
            {
                //将射线设置为不可用
                CanvasTB_WorldCanvasRaycast.enabled = false;
            }
            // In VR without IsChange, this gives the same setup as desktop: world raycast off,
            // graphic raycast on.
            if (!CameraMain_S.IsChange)
            {
                CanvasTB_GraphicRaycaster.enabled = true;
            }
        }
    }
    /// <summary>
    /// 检测是否还原
    /// </summary>
    public void CheckIsStart()
    {
        IsStart = true;
        _DianXueVRMove.enabled = false;
        // Only the first object's tag is checked. The loop sets every tag to "Grab", so a second
        // call skips the reset unless something sets the tag back to "000100".
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "000100")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                //按钮设置为可选
                _DianXueVRMove.moveObjs[i].moveTra.tag = "Grab";
                // resetPosList and resetRotList are read by the same index, so each must be at
                // least as long as moveObjs.
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    // Each control point snaps to its matching follow transform. moveFollow must
                    // have at least as many entries as moveCp.
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            // This is called once, after all objects have been restored.
            Lab3D.UpdatePlayerAndPlayerControl();
        }


    }
}
