/*
 * Rebuilds the 3D lab scene from the circuit diagram held in labObjDianLuTu, and switches from the
 * diagram panel to the client panel. ToRealCircuit first removes lab objects whose GameObject
 * names do not start with "r" and resets the shared Lab3D lists and counters. It then instantiates
 * one prefab per diagram element and one Wire prefab per diagram wire, each time taking the last
 * entry of Lab3D.labObjs as the object just created. Wires are filled with endpoint names,
 * terminal indices, positions, control dots and colour before links are rebuilt.
 * OnButtonBtnsHideClick collapses the left button column and stretches the body panel.
 */
using UnityEngine;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour  {

    public void ToRealCircuit()
    {
        // These panel switches, and the menu hiding at the end, run even when "AppCanvas" is not
        // found and no rebuild happens.
        gmePanelDLT.SetActive(false);
        gmePanelClient.SetActive(true);
        GameObject gmeCanvas = GameObject.Find("AppCanvas");
        if (gmeCanvas != null)
        {
            // The view object is moved to the scene root before lab objects are destroyed.
            GameObject gmeAcview = GameObject.Find("AcViewDXZnew1(Clone)");
            gmeAcview.transform.SetParent(null);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i].gmeObj != null)
                {
                    // Objects whose names start with "r" are kept. After RemoveAt(i), decrementing
                    // i re-checks the slot: with [a, b], removing a moves b to index 0, and i goes
                    // from -1 back to 0.
                    if (!Lab3D.labObjs[i].gmeObj.name.StartsWith("r"))
                    {
                        DestroyImmediate(Lab3D.labObjs[i].gmeObj);
                        Lab3D.labObjs.RemoveAt(i);
                        i--;
                    }
                }
            }

            //每次做实验都要初始化
            Lab3D.tranCtrls.Clear();
            Lab3D.psWorlds.Clear();
            Lab3D.Players.Clear();
            Lab3D.PlayerControllers.Clear();
            // Restarts the counter that names wires, so the first wire built below is "test1".
            Lab3D.ObjNameNO = 1;
            LabProgram.Init();

            for (int i = 0; i < labObjDianLuTu.elecObjs.Count; i++)
            {
                // Diagram grid coordinates are scaled by 0.05 into world x and z at height 0. For
                // example, grid (20, 40) becomes (1, 0, 2).
                GameObject gmeObj = Instantiate(Resources.Load(labObjDianLuTu.elecObjs[i].labObj.prefabName), new Vector3(labObjDianLuTu.elecObjs[i].position.x * 0.05f, 0, labObjDianLuTu.elecObjs[i].position.y * 0.05f),  Quaternion.identity) as GameObject;
                labObjDianLuTu.elecObjs[i].labObjToReal = Lab3D.labObjs[Lab3D.labObjs.Count - 1];
                if (labObjDianLuTu.elecObjs[i].islabObjDataFromReal)
                {
                    // Copy overwrites the new object with the diagram's data, so the instance's
                    // own name is saved and restored afterwards.
                    string strName = labObjDianLuTu.elecObjs[i].labObjToReal.name;
                    labObjDianLuTu.elecObjs[i].labObjToReal.Copy(labObjDianLuTu.elecObjs[i].labObj);
                    labObjDianLuTu.elecObjs[i].labObjToReal.name = strName;
                }
                // iRotate counts 45-degree steps, turned negative about Y, so iRotate 2 gives -90.
                // Flipped (isReplaceH) elements get an extra 180, except "电源" types, whose flip is
                // handled by swapping terminals 0 and 3 in the wire loop.
                labObjDianLuTu.elecObjs[i].labObjToReal.eulerAngles0 = new Vector3(0f, -labObjDianLuTu.elecObjs[i].iRotate * 45f, 0f);
                if (labObjDianLuTu.elecObjs[i].isReplaceH && !labObjDianLuTu.elecObjs[i].strType.StartsWith("电源"))
                {
                    labObjDianLuTu.elecObjs[i].labObjToReal.eulerAngles0 += new Vector3(0f, 180f, 0f);
                }
            }

            for (int j = 0; j < labObjDianLuTu.wireObjs.Count; j++)
            {
                Lab3D.isLoading = true;
                GameObject gmeObj = Instantiate(Resources.Load("ElectricsObjects/Wire"), Vector3.zero, Quaternion.identity) as GameObject;
                Lab3D.isLoading = false;
                // The new wire's LabObject is the last list entry, and every field it needs is set
                // by hand here.
                LabObject labObjWire = Lab3D.labObjs[Lab3D.labObjs.Count - 1];
                // Post-increment: the first wire becomes "test1" and leaves ObjNameNO at 2.
                gmeObj.name = "test" + Lab3D.ObjNameNO++;
                labObjWire.gmeObj = gmeObj;
                labObjWire.name = gmeObj.name;
                labObjWire.parentName = string.Empty;
                labObjWire.prefabName = Lab3D.ResPath_ElectricsObjects + "Wire";
                labObjWire.type = "eleComponent";
                labObjWire.position0 = gmeObj.transform.position;
                labObjWire.eulerAngles0 = gmeObj.transform.eulerAngles;
                labObjWire.scale0 = gmeObj.transform.localScale;
                labObjWire.isCastShadows = false;
                labObjWire.isRigidbody = false;
                labObjWire.isUseGravity = false;
                labObjWire.isKinematic = true;

                // Later steps read strDates, intDates and vector3Dates by position. Their order is
                // from-end first, then to-end, then the control-dot count and the dots.
                for (int n = 0; n < labObjDianLuTu.elecObjs.Count; n++)
                {
                    if (labObjDianLuTu.wireObjs[j].JXZ_From_ElecObj == labObjDianLuTu.elecObjs[n])
                    {
                        //来源是电源
                        bool isSwap = labObjDianLuTu.elecObjs[n].strType.StartsWith("电源") && labObjDianLuTu.elecObjs[n].isReplaceH;
                        // For a flipped "电源" element, terminal 0 is read as 3 and 3 as 0, while 1
                        // and 2 are unchanged. The swapped index is what goes into intDates.
                        if (isSwap)
                        {
                            if (labObjDianLuTu.wireObjs[j].JXZ_From_Index == 0)
                            {
                                labObjDianLuTu.wireObjs[j].JXZ_From_Index = 3;
                            }
                            else if (labObjDianLuTu.wireObjs[j].JXZ_From_Index == 3)
                            {
                                labObjDianLuTu.wireObjs[j].JXZ_From_Index = 0;
                            }
                        }

                        labObjWire.strDates.Add(labObjDianLuTu.elecObjs[n].labObjToReal.name);
                        labObjWire.intDates.Add(labObjDianLuTu.wireObjs[j].JXZ_From_Index);
                        // The terminal's world position comes from the child named "jxz_" plus the
                        // index; index 3 looks up "jxz_3".
                        labObjWire.vector3Dates.Add(Lab3D.GetChildGameObjectByName(labObjDianLuTu.elecObjs[n].labObjToReal.gmeObj, "jxz_" + labObjDianLuTu.wireObjs[j].JXZ_From_Index).transform.position);

                        // Swaps the index back, so the diagram wire keeps its original value for
                        // the next conversion.
                        if (isSwap)
                        {
                            if (labObjDianLuTu.wireObjs[j].JXZ_From_Index == 0)
                            {
                                labObjDianLuTu.wireObjs[j].JXZ_From_Index = 3;
                            }
                            else if (labObjDianLuTu.wireObjs[j].JXZ_From_Index == 3)
                            {
                                labObjDianLuTu.wireObjs[j].JXZ_From_Index = 0;
                            }
                        }
                    }
                }

                // Handles the to-end the same way, including the temporary 0/3 swap.
                for (int n = 0; n < labObjDianLuTu.elecObjs.Count; n++)
                {
                    if (labObjDianLuTu.wireObjs[j].JXZ_To_ElecObj == labObjDianLuTu.elecObjs[n])
                    {
                        bool isSwap = labObjDianLuTu.elecObjs[n].strType.StartsWith("电源") && labObjDianLuTu.elecObjs[n].isReplaceH;
                        if (isSwap)
                        {
                            if (labObjDianLuTu.wireObjs[j].JXZ_To_Index == 0)
                            {
                                labObjDianLuTu.wireObjs[j].JXZ_To_Index = 3;
                            }
                            else if (labObjDianLuTu.wireObjs[j].JXZ_To_Index == 3)
                            {
                                labObjDianLuTu.wireObjs[j].JXZ_To_Index = 0;
                            }
                        }

                        labObjWire.strDates.Add(labObjDianLuTu.elecObjs[n].labObjToReal.name);
                        labObjWire.intDates.Add(labObjDianLuTu.wireObjs[j].JXZ_To_Index);
                        labObjWire.vector3Dates.Add(Lab3D.GetChildGameObjectByName(labObjDianLuTu.elecObjs[n].labObjToReal.gmeObj, "jxz_" + labObjDianLuTu.wireObjs[j].JXZ_To_Index).transform.position);

                        if (isSwap)
                        {
                            if (labObjDianLuTu.wireObjs[j].JXZ_To_Index == 0)
                            {
                                labObjDianLuTu.wireObjs[j].JXZ_To_Index = 3;
                            }
                            else if (labObjDianLuTu.wireObjs[j].JXZ_To_Index == 3)
                            {
                                labObjDianLuTu.wireObjs[j].JXZ_To_Index = 0;
                            }
                        }
                    }
                }

                // intDates[2] holds the dot count, and the dots follow the two endpoint positions
                // in vector3Dates.
                labObjWire.intDates.Add(labObjDianLuTu.wireObjs[j].JieControlDots.Count);//控制点信息
                for (int n = 0; n < labObjDianLuTu.wireObjs[j].JieControlDots.Count; n++)
                {
                    // Control dots use the same 0.05 grid scale, placed at a fixed height of
                    // 0.0168.
                    labObjWire.vector3Dates.Add(new Vector3(labObjDianLuTu.wireObjs[j].JieControlDots[n].x*0.05f, 0.0168f, labObjDianLuTu.wireObjs[j].JieControlDots[n].y * 0.05f));
                }
                labObjWire.colorDates.Add(labObjDianLuTu.wireObjs[j].colReal);

                // For an "indata!#" endpoint on terminal 1 or 2, the choice between 1 and 2
                // depends on whether jxz_0 or jxz_3 is nearer. The nearness is measured to the
                // wire's next point: the other end when there are no dots, otherwise the first
                // dot. Ties choose 1; with dis0 0.3 and dis3 0.5 the result is 1.
                if (labObjWire.strDates[0].StartsWith("indata!#") && (labObjWire.intDates[0] == 1 || labObjWire.intDates[0] == 2))
                {
                    Vector3 vec0 = Lab3D.GetChildGameObjectByName(Lab3D.FindLabObjectByName(labObjWire.strDates[0]).gmeObj, "jxz_0").transform.position;
                    Vector3 vec3 = Lab3D.GetChildGameObjectByName(Lab3D.FindLabObjectByName(labObjWire.strDates[0]).gmeObj, "jxz_3").transform.position;
                    if (labObjWire.intDates[2] == 0)
                    {
                        float dis0 = Vector3.Distance(vec0, labObjWire.vector3Dates[1]);
                        float dis3 = Vector3.Distance(vec3, labObjWire.vector3Dates[1]);
                        labObjWire.intDates[0] = dis0 <= dis3 ? 1 : 2;
                    }
                    else
                    {
                        float dis0 = Vector3.Distance(vec0, labObjWire.vector3Dates[2]);
                        float dis3 = Vector3.Distance(vec3, labObjWire.vector3Dates[2]);
                        labObjWire.intDates[0] = dis0 <= dis3 ? 1 : 2;
                    }
                }

                // Mirrors the from-end rule. With dots present it also measures to
                // vector3Dates[2], the first dot, not the last.
                if (labObjWire.strDates[1].StartsWith("indata!#") && (labObjWire.intDates[1] == 1 || labObjWire.intDates[1] == 2))
                {
                    Vector3 vec0 = Lab3D.GetChildGameObjectByName(Lab3D.FindLabObjectByName(labObjWire.strDates[1]).gmeObj, "jxz_0").transform.position;
                    Vector3 vec3 = Lab3D.GetChildGameObjectByName(Lab3D.FindLabObjectByName(labObjWire.strDates[1]).gmeObj, "jxz_3").transform.position;
                    if (labObjWire.intDates[2] == 0)
                    {
                        float dis0 = Vector3.Distance(vec0, labObjWire.vector3Dates[0]);
                        float dis3 = Vector3.Distance(vec3, labObjWire.vector3Dates[0]);
                        labObjWire.intDates[1] = dis0 <= dis3 ? 1 : 2;
                    }
                    else
                    {
                        float dis0 = Vector3.Distance(vec0, labObjWire.vector3Dates[2]);
                        float dis3 = Vector3.Distance(vec3, labObjWire.vector3Dates[2]);
                        labObjWire.intDates[1] = dis0 <= dis3 ? 1 : 2;
                    }
                }
            }

            // Runs only after every element and wire exists: refreshes players and terminals,
            // clears all old links, then relinks.
            Lab3D.UpdatePlayerAndPlayerControl();
            ElectricsCommon.UpdateJieXianZhus();
            Lab3D.RemoveAllLinkeds();
            //执行电路连接的具体操作
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // Links are added for each object before its linked positions are corrected.
                Lab3D.AddLinkTos(Lab3D.labObjs[i]);
                Lab3D.FixLinkTosPosition(Lab3D.labObjs[i]);
            }
        }

        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);
    }

    public void OnButtonBtnsHideClick()
    {
        // Records the hidden state on the diagram model as well as in the UI.
        labObjDianLuTu.isShowBtns = false;
        gmeScrollView_Left.SetActive(false);

        float fWidth = 0f;
        // The scroll view was just deactivated, so activeSelf is false and fWidth stays 0. The
        // body therefore spans the full client width starting at x 0.
        if (gmeScrollView_Left.activeSelf == true)
        {
            fWidth = 96f;

        }
        // Reapplies the model's fScale uniformly on all three axes.
        base.gameObject.transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);
        gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gmePanelClient.GetComponent<RectTransform>().rect.width - fWidth, gmePanelClient.GetComponent<RectTransform>().rect.height);
        gmePanelBody.GetComponent<RectTransform>().anchoredPosition = new Vector2(fWidth, 0f);
        // Swaps which toggle button is visible, so the user can show the column again.
        gmeButtonBtnsHide.SetActive(false);
        gmeButtonBtnsShow.SetActive(true);
    }



}
