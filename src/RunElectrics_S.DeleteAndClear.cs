/*
 * Deletes lab objects on the device layer together with the wires attached to them, resets the
 * whole lab, and builds a start file path. The deletion method scans Lab3D.labObjs, removes each
 * device-layer object that the CanDeleteWire and CanDeleteDevice flags allow, queues wires
 * touching it and deletes those afterwards. ClearAll destroys every lab object and then empties
 * Lab3D's shared lists and counters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public partial class RunElectrics_S : MonoBehaviour {

    public void DeleteSelecteElecDevOrElecWire ()
    {
        // When neither flag allows deletion, a message is printed and nothing is touched.
        if (CanDeleteWire == false && CanDeleteDevice == false)
        {
            print(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62906));
            return;
        }
        List<GameObject> lstForDelete = new List<GameObject>();

        _Wire_S[] wires = FindObjectsOfType<_Wire_S>();
        // Walking from the end keeps the indices still to be visited valid if deleting an object
        // shrinks labObjs.
        for (int i = Lab3D.labObjs.Count - 1; i >= 0; i-- )
        {
            var obj = Lab3D.labObjs[i];

            if (obj.gmeObj)
            {
                if (obj.gmeObj.layer == LayerMask.NameToLayer(GameDefine.layerName_Device))
                {
                    // If wires may not be deleted, objects carrying a _Wire_S are skipped, and
                    // devices are skipped the same way.
                    if (CanDeleteWire == false)
                    {
                        var wire = obj.gmeObj.GetComponent<_Wire_S>();
                        if (wire != null)
                        {
                            continue;
                        }
                    }

                    if( CanDeleteDevice == false)
                    {
                        var elec = obj.gmeObj.GetComponent<ElectricsDevice>();
                        if (elec != null)
                        {
                            continue;
                        }
                    }

                    // Every wire whose From or To end has this object as DeviceObjcet is queued,
                    // so no wire is left pointing at a deleted device.
                    foreach (var w in wires)
                    {
                        if (lstForDelete.Contains(obj.gmeObj))
                        {
                            continue;
                        }
                        if (w.JieXianZhuFrom != null && w.JieXianZhuFrom.DeviceObjcet == obj.gmeObj)
                        {
                            lstForDelete.Add(w.gameObject);
                            continue;
                        }
                        if (w.JieXianZhuTo != null && w.JieXianZhuTo.DeviceObjcet== obj.gmeObj)
                        {
                            lstForDelete.Add(w.gameObject);
                            continue;
                        }
                    }

                    GameObject parent = GameObject.Find(GameDefine.gmeObjNameForAllObjs);
                    parent.transform.SetParent(null);
                    Lab3D.DeleteLabObject(obj.gmeObj.name);
                }
            }
        }
        // Queued wires are deleted only after the scan, so labObjs is not changed under the
        // indices that are still being walked.
        foreach (var elecDev in lstForDelete)
        {
            Lab3D.DeleteLabObject(elecDev.name);
        }

        // Clears the selection and hides the wire-creation layer object.
        SelectedDevice = null;
        SelectedWire = null;
        gmeObjLayerForCreateElecWire.SetActive(false);
        print(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62918));
    }

   

    public void ClearAll(int type = 0) {

        Lab3D.strCurrentFileName = string.Empty;

        GameObject parent = GameObject.Find(GameDefine.gmeObjNameForAllObjs);
        parent.transform.SetParent(null);

        ElectricsCommon.discoveryNotes.Init();

        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i].gmeObj != null)
            {
                Object.DestroyImmediate(Lab3D.labObjs[i].gmeObj);
                // Stepping back revisits the same index. If destruction removed the entry, the
                // next object has shifted into it. Otherwise the destroyed object now compares to
                // null and is skipped.
                i--;
            }
        }

        GameObject dis = GameObject.Find("实物面板");
        if (dis!=null)
        {
            dis.GetComponent<_PlaneBlackboard_Discovery_S>().Refresh();
        }

        Lab3D.labObjs.Clear();
        Lab3D.tranCtrls.Clear();
        Lab3D.psWorlds.Clear();
        Lab3D.Players.Clear();
        Lab3D.PlayerControllers.Clear();
        // Object numbering restarts at 1 for the next scene.
        Lab3D.ObjNameNO = 1;
        LabProgram.Init();

    }
    public void LoadLabScene(string t)
    {
        // strRoot is dataPath cut at the last occurrence of the decoded separator. An empty t
        // leaves strFileNameForStart unchanged.
        string strRoot = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2324)));
        if (t != string.Empty)
        {
            strFileNameForStart = strRoot + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62930) +t+ JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10518);
        }

    }
}
