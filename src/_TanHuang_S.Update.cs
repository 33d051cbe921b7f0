/*
 * Each frame, this code drives one lab object, drawn by gmeCube's mesh and gmeSpring's line. It
 * branches on the shared Lab3D.iPlayStation value to run either the state-0 handling or the
 * handling for states 1 and 2. It then calls Refresh and publishes the object's readings into the
 * matching entries of LabProgram.BLs. The isFisrtiPlayStation_0 flag makes the first state-0 frame
 * after state 1 or 2 set isNeedRefresh. The two renderers are switched every frame to follow
 * labObj.isVisible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class _TanHuang_S : MonoBehaviour
{
    void Update()
    {
        if (Lab3D.iPlayStation == 0)
        {
            // This block runs once per return to state 0, because states 1 and 2 set the flag
            // again and this block clears it.
            if (isFisrtiPlayStation_0)
            {
                isNeedRefresh = true;
                isFisrtiPlayStation_0 = false;
            }
            DealObjDatasInUpdate_Stop();
            PreparObjDatasForRun();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            // Re-arm the flag so a later switch back to state 0 requests one refresh. Values other
            // than 0, 1 and 2 take neither branch.
            isFisrtiPlayStation_0 = true;
            DealObjDatasInUpdate_RuningAndPause();
        }

        // Refresh runs in every state, after the state-specific handling above.
        Refresh();

        if (Lab3D.iPlayStation == 0)
        {
            // In state 0 this runs a second time, after Refresh, so its preparation sees whatever
            // state Refresh left this frame.
            PreparObjDatasForRun();
        }

        // Values are published after Refresh, so they come from this frame's state.
        RefreshBL();

        // Renderers are set every frame, so a change to labObj.isVisible shows on the next Update.
        if (labObj.isVisible)
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = true;
            gmeSpring.GetComponent<LineRenderer>().enabled = true;
        }
        else
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = false;
            gmeSpring.GetComponent<LineRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Copies readings into each LabProgram.BLs entry whose name is labObj.showName, then "小球",
    /// then a key. Each such entry gets the current NewtonCommon.dNewtonTimeNow, but its strValue
    /// changes only when the key is in the table for iType 1 or 2.
    /// </summary>
    void RefreshBL()
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("小球"))
                continue;

            // The text before the first "小球" must equal labObj.showName exactly. For example,
            // "A小球/x" matches showName "A", but "AB小球/x" does not.
            if (LabProgram.BLs[i].name.Substring(0, (LabProgram.BLs[i].name.IndexOf("小球"))) != labObj.showName)
                continue;

            int iStart = LabProgram.BLs[i].name.IndexOf("小球");
            // strGroup is the rest of the name after the first character of the first "小球".
            // For "A小球/x" it is "球/x" (start 2, length 5 - 2 = 3).
            string strGroup = LabProgram.BLs[i].name.Substring(iStart + 1, LabProgram.BLs[i].name.Length - iStart - 1);

            // The time is written before the key lookup. Matching entries with an unknown key, or
            // any entry when iType is neither 1 nor 2, still get the current time but keep their
            // old strValue.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

            if (iType == 1)
            {
                if (strGroup == null)
                    continue;

                // The table is built on first use and cached in fe. A new key needs both an entry
                // here and a case in the switch below.
                if (fe == null)
                {
                    Dictionary<string, int> dicNames = new Dictionary<string, int>(11);
                    dicNames.Add("球/MassPoint/vel/x", 0);
                    dicNames.Add("球/MassPoint/vel/y", 1);
                    dicNames.Add("球/MassPoint/位置/x", 2);
                    dicNames.Add("球/MassPoint/位置/y", 3);
                    dicNames.Add("球/MassPoint/位置/z", 4);
                    dicNames.Add("力/x", 5);
                    dicNames.Add("力/y", 6);
                    dicNames.Add("力/z", 7);
                    dicNames.Add("球/MassPoint/vel/z", 8);
                    dicNames.Add("外力/x", 9);
                    dicNames.Add("球/MassPointX/外力/x", 10);
                    fe = dicNames;
                }

                int iIndex;
                if (!fe.TryGetValue(strGroup, out iIndex))
                    continue;

                // Example: "A小球/MassPoint/vel/x" on showName "A" gives strGroup
                // "球/MassPoint/vel/x" and index 0, so strValue becomes labObj.dNewtonDatas[0] as
                // text. Indices 2 to 4 publish labObj.x, y and z.
                switch (iIndex)
                {
                    case 0:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonDatas[0]).ToString();
                        break;
                    case 1:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonDatas[1]).ToString();
                        break;
                    case 2:
                        LabProgram.BLs[i].strValue = (labObj.x).ToString();
                        break;
                    case 3:
                        LabProgram.BLs[i].strValue = (labObj.y).ToString();
                        break;
                    case 4:
                        LabProgram.BLs[i].strValue = (labObj.z).ToString();
                        break;
                    case 5:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonVector[0].x).ToString();
                        break;
                    case 6:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonVector[0].y).ToString();
                        break;
                    case 7:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonVector[0].z).ToString();
                        break;
                    case 8:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonDatas[2]).ToString();
                        break;
                    case 9:
                        // Index 9 reports labObj.isEnable and index 10 reports labObj.isVisible,
                        // each as one of two fixed strings.
                        if (!labObj.isEnable)
                            LabProgram.BLs[i].strValue = ("不启用");
                        else
                            LabProgram.BLs[i].strValue = ("Enable");
                        break;
                    case 10:
                        if (!labObj.isVisible)
                            LabProgram.BLs[i].strValue = ("不启用");
                        else
                            LabProgram.BLs[i].strValue = ("Enable");
                        break;
                    default:
                        break;
                }
            }
            else if (iType == 2)
            {
                if (strGroup == null)
                    continue;

                // ff is a separate cache for iType 2. Its table uses the same keys as fe for
                // indices 0, 1, 8, 9 and 10, but different keys for indices 2 to 7.
                if (ff == null)
                {
                    Dictionary<string, int> dicNames = new Dictionary<string, int>(11);
                    dicNames.Add("球/MassPoint/vel/x", 0);
                    dicNames.Add("球/MassPoint/vel/y", 1);
                    dicNames.Add("球/MassPointX/力/x", 2);
                    dicNames.Add("球/MassPointX/力/y", 3);
                    dicNames.Add("球/MassPointX/力/z", 4);
                    dicNames.Add("球/MassPointX/vel/x", 5);
                    dicNames.Add("球/MassPointX/vel/y", 6);
                    dicNames.Add("球/MassPointX/vel/z", 7);
                    dicNames.Add("球/MassPoint/vel/z", 8);
                    dicNames.Add("外力/x", 9);
                    dicNames.Add("球/MassPointX/外力/x", 10);
                    ff = dicNames;
                }

                int iIndex;
                if (!ff.TryGetValue(strGroup, out iIndex))
                    continue;

                // Unlike iType 1, indices 2 to 4 publish dNewtonVector[0] and indices 5 to 7
                // publish dNewtonVector[1], so this type needs at least two entries in
                // labObj.dNewtonVector.
                switch (iIndex)
                {
                    case 0:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonDatas[0]).ToString();
                        break;
                    case 1:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonDatas[1]).ToString();
                        break;
                    case 2:
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                        break;
                    case 3:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonVector[0].y).ToString();
                        break;
                    case 4:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonVector[0].z).ToString();
                        break;
                    case 5:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonVector[1].x).ToString();
                        break;
                    case 6:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonVector[1].y).ToString();
                        break;
                    case 7:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonVector[1].z).ToString();
                        break;
                    case 8:
                        LabProgram.BLs[i].strValue = (labObj.dNewtonDatas[2]).ToString();
                        break;
                    case 9:
                        if (!labObj.isEnable)
                            LabProgram.BLs[i].strValue = ("不启用");
                        else
                            LabProgram.BLs[i].strValue = ("Enable");
                        break;
                    case 10:
                        if (!labObj.isVisible)
                            LabProgram.BLs[i].strValue = ("不启用");
                        else
                            LabProgram.BLs[i].strValue = ("Enable");
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
