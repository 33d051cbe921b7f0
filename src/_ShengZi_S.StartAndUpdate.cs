/*
 * Sets up and then updates, frame by frame, one lab object whose layout depends on iType (1 or 2).
 * Start finds the linked LabObjectNewton objects named in labObj.strDates and calls Refresh. It
 * then adds this object's entries to the shared LabProgram.BLs list and applies visibility. Update
 * branches on Lab3D.iPlayStation, where 0 takes the stop path and 1 or 2 the running/paused path.
 * It then refreshes, prepares data again while stopped, rewrites the entries through RefreshBL and
 * applies visibility again. Entries are tied to this object only by a name built as
 * labObj.showName plus a suffix, so Start and RefreshBL must use the same suffix for each value.
 */
using UnityEngine;


public partial class _ShengZi_S : MonoBehaviour
{
    void Start()
    {
        labObj.iSelectOrder = 1;//设置为初始过程的第1步，向导设置参数时必须是第1步
        // Runs once here; Update also calls it on every stopped frame.
        PreparObjDatasForRun();

        // The order in labObj.strDates depends on iType. For 1, [0] is the first linked object and
        // [1], [2] are the HuaLun pair. For 2, [0] and [1] are the two linked objects and [2], [3]
        // are the HuaLun pair. With any other iType only [0] is read. The as cast leaves a field
        // null when the found object is not a LabObjectNewton.
        labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;
        if (iType == 2)
        {
            labObjOther2 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;
        }

        if (iType == 1)
        {
            labObjHuaLun1 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;
            // Each HuaLun reference is stored both on this component and on labObj. Both are set
            // before the Refresh call below, so Refresh runs with them in place.
            labObj.labObjHuaLun1 = labObjHuaLun1;
            labObjHuaLun2 = Lab3D.FindLabObjectByName(labObj.strDates[2]) as LabObjectNewton;
            labObj.labObjHuaLun2 = labObjHuaLun2;
        }
        else if (iType == 2)
        {
            labObjHuaLun1 = Lab3D.FindLabObjectByName(labObj.strDates[2]) as LabObjectNewton;
            labObj.labObjHuaLun1 = labObjHuaLun1;
            labObjHuaLun2 = Lab3D.FindLabObjectByName(labObj.strDates[3]) as LabObjectNewton;
            labObj.labObjHuaLun2 = labObjHuaLun2;
        }

        Refresh();

        // bl is reused for each new entry, and every entry starts with strValue equal to
        // strInitValue. iType 1 adds five entries (x, y, z, then the isEnable and isVisible
        // flags). iType 2 adds only the two flags, and any other iType adds none.
        LabProgram.BL bl;

        if (iType == 1)
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27398);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31770);
            // Coordinates are stored as text through ToString, the same form RefreshBL writes back
            // each frame.
            bl.strInitValue = labObj.x.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27420);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31786);
            bl.strInitValue = labObj.y.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27442);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31802);
            bl.strInitValue = labObj.z.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27688);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27706);
            // A bool becomes one of two fixed strings, AiVF0Wc6T(3638) when true and
            // AiVF0Wc6T(4198) when false. RefreshBL uses the same pair, so the two places must
            // change together.
            if (labObj.isEnable)
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
            }
            else
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27716);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27736);
            if (labObj.isVisible)
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
            }
            else
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }
        else if (iType == 2)
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27688);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27706);
            if (labObj.isEnable)
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
            }
            else
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27716);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27736);
            if (labObj.isVisible)
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
            }
            else
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }

        // gmeCube is toggled only for iType 1, while gmeLine is toggled for every type. Update
        // repeats this block each frame, so later changes to labObj.isVisible take effect.
        if (labObj.isVisible)
        {
            if (iType == 1)
            {
                gmeCube.GetComponent<MeshRenderer>().enabled = true;
            }
            gmeLine.GetComponent<LineRenderer>().enabled = true;
        }
        else
        {
            if (iType == 1)
            {
                gmeCube.GetComponent<MeshRenderer>().enabled = false;
            }
            gmeLine.GetComponent<LineRenderer>().enabled = false;
        }
    }

    void Update()
    {
        if (Lab3D.iPlayStation == 0)
        {
            // isFisrtiPlayStation_0 sets isNeedRefresh only on the first stopped frame after a
            // running or paused frame. The flag then stays off until state 1 or 2 sets it again.
            // For example, states 1, 1, 0, 0 set isNeedRefresh only on the third frame.
            if (isFisrtiPlayStation_0)
            {
                isNeedRefresh = true;
                isFisrtiPlayStation_0 = false;
            }

            DealObjDatasInUpdate_Stop();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            isFisrtiPlayStation_0 = true;

            DealObjDatasInUpdate_RuningAndPause();
        }

        Refresh();

        // While stopped, this runs on every frame after Refresh, so the prepared data is rebuilt
        // from the current state rather than only once in Start.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        // RefreshBL runs in every play state, so the entries follow labObj while running and
        // paused as well.
        RefreshBL();

        if (labObj.isVisible)
        {
            if (iType == 1)
            {
                gmeCube.GetComponent<MeshRenderer>().enabled = true;
            }
            gmeLine.GetComponent<LineRenderer>().enabled = true;
        }
        else
        {
            if (iType == 1)
            {
                gmeCube.GetComponent<MeshRenderer>().enabled = false;
            }
            gmeLine.GetComponent<LineRenderer>().enabled = false;
        }
    }

    //刷新BL
    void RefreshBL()
    {
        // Scans every entry in LabProgram.BLs and keeps those whose name, up to the first
        // AiVF0Wc6T(9514) separator, equals labObj.showName. It stamps each kept entry with
        // NewtonCommon.dNewtonTimeNow. It then rewrites strValue from labObj by matching the rest
        // of the name against the suffixes Start appended.
        int i, iLast_;
        string strLabName;

        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Entries without the separator are skipped, and the prefix test then skips entries
            // that belong to other objects.
            if (LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9514)))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9514))) == labObj.showName)
                {
                    // strLabName is the tail from the first separator to the end. With a
                    // 12-character name and the separator at index 5, Substring(5, 12 - 5) takes
                    // characters 5 to 11. It matches a Start suffix only when that suffix is
                    // exactly this tail.
                    iLast_ = LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9514));
                    strLabName = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9514)), LabProgram.BLs[i].name.Length - iLast_);

                    // Every matched entry gets the current time, even when none of the suffixes
                    // below matches its tail.
                    LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

                    // Per type, only the entries Start created are rewritten. A tail that matches
                    // no suffix keeps its old strValue.
                    if (iType == 1)
                    {
                        if (strLabName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27398))
                        {
                            LabProgram.BLs[i].strValue = labObj.x.ToString();
                        }
                        else if (strLabName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27420))
                        {
                            LabProgram.BLs[i].strValue = labObj.y.ToString();
                        }
                        else if (strLabName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27442))
                        {
                            LabProgram.BLs[i].strValue = labObj.z.ToString();
                        }
                        else if (strLabName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27688))
                        {
                            if (labObj.isEnable)
                            {
                                LabProgram.BLs[i].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
                            }
                            else
                            {
                                LabProgram.BLs[i].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
                            }
                        }
                        else if (strLabName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27716))
                        {
                            if (labObj.isVisible)
                            {
                                LabProgram.BLs[i].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
                            }
                            else
                            {
                                LabProgram.BLs[i].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
                            }
                        }
                    }
                    else if (iType == 2)
                    {
                        // iType 2 has only the two flag entries, so x, y and z are not checked
                        // here.
                        if (strLabName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27688))
                        {
                            if (labObj.isEnable)
                            {
                                LabProgram.BLs[i].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
                            }
                            else
                            {
                                LabProgram.BLs[i].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
                            }
                        }
                        else if (strLabName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27716))
                        {
                            if (labObj.isVisible)
                            {
                                LabProgram.BLs[i].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
                            }
                            else
                            {
                                LabProgram.BLs[i].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
                            }
                        }
                    }
                }
            }
        }
    }
}
