/*
 * Holds scene-wide experiment state as a static singleton and coordinates image selection with
 * ImageCtrl. On each new mouse press it waits 0.2 seconds, then clears every image tint unless an
 * ImageCtrl.ImageDown reset isClearImage in that time. Awake caches the components and scene
 * objects that Update and CheckIsStart use, so those objects must exist when the scene loads. In
 * VR mode, Update also switches the Canvas_TB canvas to world space.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Instance088 : MonoBehaviour
{
    public static Instance088 instance;
    public bool BuZhou2 = false;
    public bool BuZhou3 = false;
    public bool BuZhou4 = false;


    public float Angle;


    /// <summary>
    /// Index into _DataCtrl088.ListImage of the tinted image, or -1 when none has been recorded.
    /// </summary>
    public int RecordDeletIndex = -1;

    public float record1;
    public float record2;

    public bool isClearImage = false;
    public phy_zenvano_088 phygao088;
    public GuangXianCtrl088 GuangxXian;
    public DataCtrl088 _DataCtrl088;

    private Canvas CanvasTB;
    private GraphicRaycaster CanvasTB_GraphicRaycaster;
    private WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
    /// <summary>
    /// Edge flag set true while mouseState is 0, so check starts only once per press: on the first
    /// frame mouseState is 1 after a frame at 0.
    /// </summary>
    private bool IsFirstFrameDown = false;
    private void Awake()
    {
        instance = this;
        phygao088 = this.transform.GetComponent<phy_zenvano_088>();
        GuangxXian = GameObject.Find("小车类实验/model/jiangxian/jiangxian/jiangxian_jian").transform.GetChild(2).GetComponent<GuangXianCtrl088>();
        _DataCtrl088 = this.transform.GetComponent<DataCtrl088>();

        _DianXueVRMove = this.GetComponent<phy_zenvano_DianXueVRMove>();

        CanvasTB = GameObject.Find("Canvas_TB").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
    }
    public bool IsStart = false;

    private void Update()
    {
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                CanvasTB.renderMode = RenderMode.WorldSpace;
                CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
                CanvasTB.transform.position = new Vector3(0, 0.781f, 0.584f);
                // Uses WorldCanvasRaycast for the world-space canvas; GraphicRaycaster is used
                // otherwise.
                CanvasTB_GraphicRaycaster.enabled = false;
                CanvasTB_WorldCanvasRaycast.enabled = true;
            }
            else
            {
                CanvasTB_GraphicRaycaster.enabled = true;
                CanvasTB_WorldCanvasRaycast.enabled = false;
            }
        }
        if (Lab3D.mouseState == 1)
        {
            if (IsFirstFrameDown == true)
            {
                IsFirstFrameDown = false;
                StartCoroutine(check());
            }
        }
        if (Lab3D.mouseState == 0)
        {
            if (IsFirstFrameDown == false)
            {
                IsFirstFrameDown = true;
            }
            _DataCtrl088.IsHaveChangeColor = false;
        }
    }
    public phy_zenvano_DianXueVRMove _DianXueVRMove;
    public void CheckIsStart()
    {
        IsStart = true;
        _DianXueVRMove.enabled = false;
        // Only when the first moved object is tagged lingdang are all objects retagged peng and
        // returned to their stored reset position and rotation, with each moveCp snapped to its
        // matching moveFollow.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "lingdang")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "peng";
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    IEnumerator check()
    {
        yield return new WaitForSeconds(0.2f);
        if (isClearImage)
        {
            for (int i = 0; i < _DataCtrl088.ListImage.Count; i++)
            {
                _DataCtrl088.ListImage[i].ImageClose();
            }
        }
        // Re-armed for the next press, so a press that hits no image clears all tints.
        isClearImage = true;
    }
}
