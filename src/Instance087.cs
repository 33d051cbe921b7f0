/*
 * Keeps a scene-wide singleton that finds its partner objects by name in Start and switches the
 * "Anzhuang" canvas between screen and world-space input every frame, based on
 * CameraMain_S.IsChange. CheckIsStart marks the step as started and stops the movement component.
 * If the move objects still carry the "BuZhou2" tag, it returns every one of them to its recorded
 * pose.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Instance087 : MonoBehaviour {
    public static Instance087 instance;
    public phy_zenvano_087 phygao087;
    public phy_zenvano_087_PanelCurveObject_S panelSetting;
    public bool BuZhou_two;

    Canvas CanvasTB;
    GraphicRaycaster CanvasTB_GraphicRaycaster;
    WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;

    public phy_zenvano_DianXueVRMove _DianXueVRMove;
    public bool IsStart;

    void Awake()
    {
        // The static field points at whichever instance woke last, so other scripts can reach it.
        instance = this;

    }
    void Start()
    {
        phygao087 = GameObject.Find("030308").transform.GetComponent<phy_zenvano_087>();
        panelSetting = transform.GetComponent<phy_zenvano_087_Data>().panelSetting;

        _DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove>();

        CanvasTB = GameObject.Find("Anzhuang").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
    }

    void Update()
    {
        // While the flag holds, the canvas is re-placed in world space on every frame. When it
        // clears, only the raycasters swap back, and the render mode and transform stay as last
        // set.
        if (CameraMain_S.IsChange)
        {
            CanvasTB.renderMode = RenderMode.WorldSpace;
            CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            CanvasTB.transform.position = new Vector3(0,0.781f,0.584f);
            CanvasTB_GraphicRaycaster.enabled = false;
            CanvasTB_WorldCanvasRaycast.enabled = true;
        }
        else
        {
            CanvasTB_GraphicRaycaster.enabled = true;
            CanvasTB_WorldCanvasRaycast.enabled = false;
        }
    }

    public void CheckIsStart()
    {
        IsStart = true;
        _DianXueVRMove.enabled = false;

        // Only the first object's tag is checked, and that decides the reset for all of them.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "BuZhou2")
        {
            for (int j = 0; j < _DianXueVRMove.moveObjs.Length; j++)
            {
                _DianXueVRMove.moveObjs[j].moveTra.tag = "DianXue";
                // resetPosList and resetRotList are read by the same index j, so each must be at
                // least as long as moveObjs.
                _DianXueVRMove.moveObjs[j].moveTra.position = _DianXueVRMove.resetPosList[j];
                _DianXueVRMove.moveObjs[j].moveTra.rotation = _DianXueVRMove.resetRotList[j];
                for (int m = 0; m < _DianXueVRMove.moveObjs[j].moveCp.Length; m++)
                {
                    // Each moveCp entry is paired by index with the moveFollow entry of the same
                    // object.
                    _DianXueVRMove.moveObjs[j].moveCp[m].position = _DianXueVRMove.moveObjs[j].moveFollow[m].position;
                }
            }

            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
}
