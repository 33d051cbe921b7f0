/*
 * Stores each moved object's start position and rotation. While CameraMain_S.IsChange is false, it
 * restores them once and returns. While true, it latches isSelectLookMove when Lab3D.mouseState is
 * 1 and any object is on layer 8. It then eases the objects back once mouseState changes and snaps
 * them when all are within 0.001. The tag on moveObjs[0] flags which mode last ran, so each
 * switch's work happens once. Every active frame, each moveCp copies its matching moveFollow
 * position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public partial class phy_zenvano_DianXueVRMove : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    public List<Vector3> resetPosList;
    [Header("需要移动的所有器件")] public MoveObjects[] moveObjs;
    public List<Quaternion> resetRotList;


    private float moveSpeed;
    public bool isSelectLookMove;

    void Start()
    {
        // Both lists are filled in moveObjs order, so index j in them belongs to moveObjs[j].
        resetPosList  = new List<Vector3>();
        resetRotList = new List<Quaternion>();

        for (int i = 0; i < moveObjs.Length; i++)
        {
            resetPosList.Add(moveObjs[i].moveTra.position);
            resetRotList.Add(moveObjs[i].moveTra.rotation);
        }
    }

    void Update()
    {
        if (!CameraMain_S.IsChange)
        {
            //复原位置和旋转
            if (moveObjs[0].moveTra.tag == "ChangedTag")
            {
                for (int j = 0; j < moveObjs.Length; j++)
                {
                    moveObjs[j].moveTra.tag = "NormalTag";
                    moveObjs[j].moveTra.position = resetPosList[j];
                    moveObjs[j].moveTra.rotation = resetRotList[j];
                    for (int k = 0; k < moveObjs[j].moveCp.Length; k++)
                    {
                        // moveFollow is indexed with moveCp's indices, so it needs at least as
                        // many entries.
                        moveObjs[j].moveCp[k].position = moveObjs[j].moveFollow[k].position;
                    }
                    isSelectLookMove = false;
                }
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            return;
        }

        if (moveObjs[0].moveTra.tag == "NormalTag")
        {
            for (int i = 0; i < moveObjs.Length; i++)
            {
                moveObjs[i].moveTra.tag = "ChangedTag";
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        #region 当未点击状态时复原ObjSuisMove
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            //模型恢复到原本位置，且延时
            for (int j = 0; j < moveObjs.Length; j++)
            {
                // Lerp clamps t to 0..1; with t = 0.1 each frame covers 10% of the remaining gap,
                // an exponential approach that never lands exactly.
                moveObjs[j].moveTra.position = Vector3.Lerp(moveObjs[j].moveTra.position, resetPosList[j], moveSpeed * Time.deltaTime);
                moveObjs[j].moveTra.rotation = Quaternion.Lerp(moveObjs[j].moveTra.rotation, resetRotList[j], moveSpeed * Time.deltaTime);
            }

            for (int j = 0; j < moveObjs.Length; j++)
            {
                // The loop breaks at the first object still over 0.001 away. Only if j reaches the
                // last index are all close, e.g. offsets 0.0005, 0.0002 and 0.0008 for three
                // objects, and then every object snaps exactly. Rotation is not part of the check.
                Vector3 offset = moveObjs[j].moveTra.position - resetPosList[j];
                if (offset.magnitude > 0.001f)
                {
                    break;
                }
                if (j == moveObjs.Length - 1)
                {
                    for (int m = 0; m < moveObjs.Length; m++)
                    {
                        moveObjs[m].moveTra.position = resetPosList[m];
                        moveObjs[m].moveTra.rotation = resetRotList[m];
                        for (int k = 0; k < moveObjs[m].moveCp.Length; k++)
                        {
                            moveObjs[m].moveCp[k].position = moveObjs[m].moveFollow[k].position;
                        }
                        isSelectLookMove = false;
                    }
                }
            }
        }
        #endregion

        #region 以鼠标右键或鼠标中键接下来的状态为标志
        if (Lab3D.mouseState == 1)
        {
            for (int i = 0; i < moveObjs.Length; i++)
            {
                // One object on layer 8 is enough to latch isSelectLookMove.
                if (moveObjs[i].moveTra.gameObject.layer == 8)
                {
                    isSelectLookMove = true;
                    break;
                }
            }
        }
        #endregion

        //线缆线缆上所连接被移动的cp的位置
        for (int i = 0; i < moveObjs.Length; i++)
        {
            for (int k = 0; k < moveObjs[i].moveCp.Length; k++)
            {
                // Runs after any easing or snapping above, so the connected points match this
                // frame's final positions.
                moveObjs[i].moveCp[k].position = moveObjs[i].moveFollow[k].position;
            }
        }
    }


    /// <summary>
    /// Serializable lets the Inspector edit the moveObjs entries.
    /// </summary>
    [Serializable]
    public class MoveObjects
    {
        [Header("需要移动物体的Tra")] public Transform moveTra;
        private Quaternion resetRot;
        [Header("需要移动物体上连着的需要移动的Cp")] public Transform[] moveCp;
        [Header("需要移动物体上Cp需要跟着动的Tra")] public Transform[] moveFollow;
    }
}
