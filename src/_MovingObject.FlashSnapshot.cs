/*
 * Takes a one-off visual snapshot of this moving object and registers every piece it creates in
 * NewtonCommon.flashGos. There are up to four kinds of piece: a translucent copy of the body, a
 * marker dot, copies of the force, velocity and acceleration arrows, and a text panel with
 * variable values filled in. Each piece is gated by a setting on labObj (fFlashAlpha,
 * isShowFlashDot, the vectorNewtonsFlash list, textNoteFlash.strText). Each record gets a type
 * string, a color, a start time of Time.time and an end time of Time.time plus
 * labObj.fFlashStayTime. The arrows read the force fields vctF_*, the contact counts iCount_* and
 * labObj's velocity and acceleration components, so these must be current when this is called.
 */
using UnityEngine;
using System;

public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// NoInlining keeps the JIT from folding this method into its callers, so it always runs as its
    /// own call frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CreatFlashKernel()
    {
        // Locals are declared once at the top and reused across sections; col and
        // flashGoTemp/flashGoAdd are overwritten by each section before use.
        float fScale;
        GameObject gmeText;
        GameObject gmeGeometry;
        MeshRenderer meshRenderer;
        Material material;
        Color col;
        Color colSet;
        NewtonCommon.FlashGo flashGoTemp;
        GameObject gmeTemp;
        TextMesh textMesh;
        string strTextTemp;
        int j;
        string strSet;
        float fValue;
        NewtonCommon.FlashGo flashGoAdd;
        string strKey;
        // A ghost is only made for a positive alpha; zero or negative fFlashAlpha skips the body
        // copy entirely.
        if (labObj.fFlashAlpha > 0)
        {
            // 生成虚影
            gmeGeometry = GameObject.Instantiate(gmeBody, gmeBody.transform.position, Quaternion.identity);
            gmeGeometry.transform.eulerAngles = gmeBody.transform.eulerAngles;
            // The collider is removed so the ghost does not take part in physics. The collider
            // type removed matches the body shape code: 100 sphere, 110 and 120 box, 130 mesh.
            // Other codes keep whatever collider the clone has. Unity's Destroy runs after the
            // current update, so the collider is still present for the rest of this call.
            if (labObj.iNewtonType == 100)
            {
                // 小球
                Destroy(gmeGeometry.GetComponent<SphereCollider>());
            }
            else if (labObj.iNewtonType == 110)
            {
                // 圆柱
                Destroy(gmeGeometry.GetComponent<BoxCollider>());
            }
            else if (labObj.iNewtonType == 120)
            {
                // 圆台
                Destroy(gmeGeometry.GetComponent<BoxCollider>());
            }
            else if (labObj.iNewtonType == 130)
            {
                // 盒子
                Destroy(gmeGeometry.GetComponent<MeshCollider>());
            }

            gmeGeometry.name = "Flash" + gameObject.name;

            // The ghost neither casts nor receives shadows, so a translucent copy does not darken
            // the scene.
            meshRenderer = gmeGeometry.GetComponent<MeshRenderer>();
            meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            meshRenderer.receiveShadows = false;
            // Reading meshRenderer.material gives this clone its own material instance, so the
            // blend changes below do not alter the original body.
            material = meshRenderer.material;
            // These settings switch the Standard-style material to premultiplied-alpha
            // transparency. SrcBlend 1 is BlendMode.One and DstBlend 10 is OneMinusSrcAlpha.
            // ZWrite off stops the ghost from hiding what is behind it. The keywords select
            // premultiply rather than alpha test or blend, and queue 3000 is Unity's Transparent
            // queue.
            material.SetInt("_SrcBlend", 1);
            material.SetInt("_DstBlend", 10);
            material.SetInt("_ZWrite", 0);
            material.DisableKeyword("_ALPHATEST_ON");
            material.DisableKeyword("_ALPHABLEND_ON");
            material.EnableKeyword("_ALPHAPREMULTIPLY_ON");
            material.renderQueue = 3000;
            col = material.color;
            // Keeps the body's RGB and replaces only alpha; e.g. a body color (1, 0.5, 0, 1) with
            // fFlashAlpha 0.3 becomes (1, 0.5, 0, 0.3).
            colSet = new Color(col.r, col.g, col.b, labObj.fFlashAlpha);
            material.color = colSet;

            // The record keeps the ghost's glossiness, metallic value and color alongside its
            // lifetime; e.g. at Time.time 12.5 with fFlashStayTime 2, dStartTime is 12.5 and
            // dEndTime is 14.5.
            flashGoTemp = new NewtonCommon.FlashGo();
            flashGoTemp.gmeFlash = gmeGeometry;
            flashGoTemp.strType = "Flash_BHGJSJ_TiXing";
            flashGoTemp.fSmoothness = material.GetFloat("_Glossiness");
            flashGoTemp.fMetallic = material.GetFloat("_Metallic");
            flashGoTemp.color = colSet;
            flashGoTemp.dEndTime = Time.time + labObj.fFlashStayTime;
            flashGoTemp.dStartTime = Time.time;

            NewtonCommon.flashGos.Add(flashGoTemp);

        }
        // The dot prefab is loaded from Resources on each call and placed at the object's current
        // position with identity rotation.
        if (labObj.isShowFlashDot)
        {
            // 生成点光
            gmeTemp = GameObject.Instantiate(Resources.Load("LabPhysics3D/Prefab/ChemBeaker/Flash_DZJ"), gameObject.transform.position, Quaternion.identity) as GameObject;
            gmeTemp.name = "FlashDot" + gameObject.name;
            // The dot is tinted with labObj.colObject through its own material instance, and the
            // same color is stored in its record.
            gmeTemp.GetComponent<MeshRenderer>().material.SetColor("_Color", labObj.colObject);
            flashGoTemp = new NewtonCommon.FlashGo();
            flashGoTemp.gmeFlash = gmeTemp;
            flashGoTemp.strType = "Flash_DZJ";
            flashGoTemp.color = labObj.colObject;
            flashGoTemp.dEndTime = Time.time + labObj.fFlashStayTime;
            flashGoTemp.dStartTime = Time.time;

            NewtonCommon.flashGos.Add(flashGoTemp);
        }


        // 生成力的光点
        foreach (var item in labObj.vectorNewtonsFlash)
        {
            // An empty list gets a first slot appended. Otherwise slot 0 is overwritten with a
            // fresh instance. The object that was in slot 0 is no longer referenced by the list
            // and stays tied only to the record made on an earlier call.
            if (item.gmeVectors.Count == 0)
            {
                item.gmeVectors.Add(GameObject.Instantiate(Resources.Load("LabPhysics3D/Prefab/Vector/Vector"), gameObject.transform.position, Quaternion.identity) as GameObject);
                item.scripts.Add(item.gmeVectors[0].GetComponent<_NewtonVector_S>());
            }
            else
            {
                item.gmeVectors[0] = GameObject.Instantiate(Resources.Load("LabPhysics3D/Prefab/Vector/Vector"), gameObject.transform.position, Quaternion.identity) as GameObject;
                item.scripts[0] = item.gmeVectors[0].GetComponent<_NewtonVector_S>();
            }
            item.gmeVectors[0].name = "Vector" + gameObject.name;
            // Detaching to the scene root keeps the copied arrow fixed in world space instead of
            // following any parent.
            item.gmeVectors[0].transform.SetParent(null);
            // Blue is the fallback record color. It is used when no case below assigns col, for
            // example when the arrow is hidden or strType is unknown.
            col = Color.blue;

            // Each force case follows one pattern. The arrow is shown only when the force
            // magnitude reaches NewtonCommon.dVectorDataFMin. Its length is magnitude times
            // dVectorFScale, and it is aimed along the force. e.g. a magnitude of 5 with
            // dVectorFScale 0.1 gives SetLength(0.5).
            switch (item.strType)
            {
                case "Vector_HeLi":
                    if (vctF_HL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(vctF_HL.magnitude * NewtonCommon.dVectorFScale));
                        // LookAt turns the arrow's forward axis toward the point one force vector
                        // away from the object, so the arrow points in the force's direction
                        // whatever its length.
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_HL);
                        item.scripts[0].SetColor(NewtonCommon.colVectorF_HeLi);
                        col = NewtonCommon.colVectorF_HeLi;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                case "Vector_ZhongLi":
                    if (vctF_ZL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(vctF_ZL.magnitude * NewtonCommon.dVectorFScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_ZL);
                        item.scripts[0].SetColor(NewtonCommon.colVectorF_G);
                        col = NewtonCommon.colVectorF_G;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                case "Vector_DianChangLi":
                    if (vctF_DCL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(vctF_DCL.magnitude * NewtonCommon.dVectorFScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_DCL);
                        item.scripts[0].SetColor(NewtonCommon.colVectorF_DianChang);
                        col = NewtonCommon.colVectorF_DianChang;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                case "Vector_LLZLi":
                    if (vctF_LLZ.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(vctF_LLZ.magnitude * NewtonCommon.dVectorFScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_LLZ);
                        item.scripts[0].SetColor(NewtonCommon.colVectorF_LuoLunZi);
                        col = NewtonCommon.colVectorF_LuoLunZi;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                case "Vector_WYYLi":
                    if (vctF_WYYL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(vctF_WYYL.magnitude * NewtonCommon.dVectorFScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_WYYL);
                        item.scripts[0].SetColor(NewtonCommon.colVectorF_WYYL);
                        col = NewtonCommon.colVectorF_WYYL;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                case "Vector_MaCaLi":
                    if (vctF_MCL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(vctF_MCL.magnitude * NewtonCommon.dVectorFScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_MCL);
                        item.scripts[0].SetColor(NewtonCommon.colVectorF_MoCa);
                        col = NewtonCommon.colVectorF_MoCa;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                // Supporting forces can have several contacts. Every existing slot is hidden
                // first, then only the first iCount_ZCL_old entries of vctF_ZCL are shown. This
                // way slots left over from a larger earlier count stay hidden.
                case "Vector_ZhiChiLi":
                    foreach (var item2 in item.gmeVectors)
                    {
                        if (item2 != null)
                        {
                            item2.SetActive(false);
                        }
                    }
                    // With no contacts the freshly made slot 0 is hidden, and nothing else is
                    // shown.
                    if (iCount_ZCL_old == 0)
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    else
                    {
                        if (vctF_ZCL[0].magnitude >= NewtonCommon.dVectorDataFMin)
                        {
                            if (item.gmeVectors[0].activeSelf == false) item.gmeVectors[0].SetActive(true);
                            item.gmeVectors[0].transform.position = gameObject.transform.position;//set flash zhichi
                            item.scripts[0].SetLength((float)(vctF_ZCL[0].magnitude * NewtonCommon.dVectorFScale));
                            item.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_ZCL[0]);
                            item.scripts[0].SetColor(NewtonCommon.colVectorF_ZhiChi);
                            col = NewtonCommon.colVectorF_ZhiChi;
                        }
                        else
                        {
                            item.gmeVectors[0].SetActive(false);
                        }

                        // Slots 1 and up use the Vector_ZhiChiLi_TouYing prefab rather than the
                        // plain Vector prefab used for slot 0. vctF_ZCL must hold at least
                        // iCount_ZCL_old entries.
                        if (iCount_ZCL_old > 1)
                        {
                            for (int i = 1; i < iCount_ZCL_old; i++)
                            {
                                // A list that is too short is grown by one slot. A slot holding a
                                // destroyed object compares equal to null under Unity's overloaded
                                // ==, so it is re-created in place. The scripts list is kept in
                                // step in both branches.
                                if (item.gmeVectors.Count <= i)
                                {
                                    item.gmeVectors.Add(GameObject.Instantiate(Resources.Load("LabPhysics3D/Prefab/Vector/Vector_ZhiChiLi_TouYing"), gameObject.transform.position, Quaternion.identity) as GameObject);
                                    item.gmeVectors[i].transform.SetParent(null);
                                    item.scripts.Add(item.gmeVectors[i].GetComponent<_NewtonVector_S>());
                                }
                                else if (item.gmeVectors[i] == null)
                                {
                                    item.gmeVectors[i] = GameObject.Instantiate(Resources.Load("LabPhysics3D/Prefab/Vector/Vector_ZhiChiLi_TouYing"), gameObject.transform.position, Quaternion.identity) as GameObject;
                                    item.gmeVectors[i].transform.SetParent(null);
                                    item.scripts[i] = item.gmeVectors[i].GetComponent<_NewtonVector_S>();
                                }
                                // e.g. with iCount_ZCL_old 3, slots 1 and 2 are checked here. Slot
                                // 0 was handled above.
                                if (vctF_ZCL[i].magnitude >= NewtonCommon.dVectorDataFMin)
                                {
                                    item.gmeVectors[i].SetActive(true);
                                    item.gmeVectors[i].transform.position = gameObject.transform.position;//set flash zhichi
                                    item.scripts[i].SetLength((float)(vctF_ZCL[i].magnitude * NewtonCommon.dVectorFScale));
                                    item.gmeVectors[i].transform.LookAt(gameObject.transform.position + vctF_ZCL[i]);
                                    item.scripts[i].SetColor(NewtonCommon.colVectorF_ZhiChi);
                                    col = NewtonCommon.colVectorF_ZhiChi;
                                }
                                else
                                {
                                    item.gmeVectors[i].SetActive(false);
                                }
                            }
                        }
                    }
                    break;
                // Spring forces follow the supporting-force pattern with count iCount_THTL. Each
                // arrow is anchored at its own attachment point in worldPosition_THTL rather than
                // at the object's centre. That array must have at least iCount_THTL entries, as
                // must vctF_THTL.
                case "Vector_TanHuangLi":
                    foreach (var item2 in item.gmeVectors)
                    {
                        if (item2 != null)
                        {
                            item2.SetActive(false);
                        }
                    }
                    if (iCount_THTL == 0)
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    else
                    {
                        if (vctF_THTL[0].magnitude >= NewtonCommon.dVectorDataFMin)
                        {
                            if (item.gmeVectors[0].activeSelf == false) item.gmeVectors[0].SetActive(true);
                            // The aim point is the attachment point plus the force, so the arrow
                            // starts at where the spring acts.
                            item.gmeVectors[0].transform.position = worldPosition_THTL[0];
                            item.scripts[0].SetLength((float)(vctF_THTL[0].magnitude * NewtonCommon.dVectorFScale));
                            item.gmeVectors[0].transform.LookAt(worldPosition_THTL[0] + vctF_THTL[0]);
                            item.scripts[0].SetColor(NewtonCommon.colVectorF_TanHuang);
                            col = NewtonCommon.colVectorF_TanHuang;
                        }
                        else
                        {
                            item.gmeVectors[0].SetActive(false);
                        }

                        if (iCount_THTL > 1)
                        {
                            // Extra spring arrows reuse the same projected-arrow prefab as the
                            // supporting forces and are grown or re-created the same way.
                            for (int i = 1; i < iCount_THTL; i++)
                            {
                                if (item.gmeVectors.Count <= i)
                                {
                                    item.gmeVectors.Add(GameObject.Instantiate(Resources.Load("LabPhysics3D/Prefab/Vector/Vector_ZhiChiLi_TouYing"), gameObject.transform.position, Quaternion.identity) as GameObject);
                                    item.gmeVectors[i].transform.SetParent(null);
                                    item.scripts.Add(item.gmeVectors[i].GetComponent<_NewtonVector_S>());
                                }
                                else if (item.gmeVectors[i] == null)
                                {
                                    item.gmeVectors[i] = GameObject.Instantiate(Resources.Load("LabPhysics3D/Prefab/Vector/Vector_ZhiChiLi_TouYing"), gameObject.transform.position, Quaternion.identity) as GameObject;
                                    item.gmeVectors[i].transform.SetParent(null);
                                    item.scripts[i] = item.gmeVectors[i].GetComponent<_NewtonVector_S>();
                                }
                                if (vctF_THTL[i].magnitude >= NewtonCommon.dVectorDataFMin)
                                {
                                    item.gmeVectors[i].SetActive(true);
                                    item.gmeVectors[i].transform.position = worldPosition_THTL[i];
                                    item.scripts[i].SetLength((float)(vctF_THTL[i].magnitude * NewtonCommon.dVectorFScale));
                                    item.gmeVectors[i].transform.LookAt(worldPosition_THTL[i] + vctF_THTL[i]);
                                    item.scripts[i].SetColor(NewtonCommon.colVectorF_TanHuang);
                                    col = NewtonCommon.colVectorF_TanHuang;
                                }
                                else
                                {
                                    item.gmeVectors[i].SetActive(false);
                                }
                            }
                        }
                    }
                    break;
                // The vctF_SZGGL forces follow the same multi-slot pattern with count
                // iCount_SZGGL. Every arrow is anchored at the object's position.
                case "Vector_ShuZhiGonggYouL":
                    foreach (var item2 in item.gmeVectors)
                    {
                        if (item2 != null)
                        {
                            item2.SetActive(false);
                        }
                    }
                    if (iCount_SZGGL == 0)
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    else
                    {
                        if (vctF_SZGGL[0].magnitude >= NewtonCommon.dVectorDataFMin)
                        {
                            if (item.gmeVectors[0].activeSelf == false) item.gmeVectors[0].SetActive(true);
                            item.gmeVectors[0].transform.position = gameObject.transform.position;//set flash SZGGL
                            item.scripts[0].SetLength((float)(vctF_SZGGL[0].magnitude * NewtonCommon.dVectorFScale));
                            item.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_SZGGL[0]);
                            item.scripts[0].SetColor(NewtonCommon.colVectorF_SZGG);
                            col = NewtonCommon.colVectorF_SZGG;
                        }
                        else
                        {
                            item.gmeVectors[0].SetActive(false);
                        }

                        // Slots beyond the first are filled the same way, and vctF_SZGGL must hold
                        // at least iCount_SZGGL entries.
                        if (iCount_SZGGL > 1)
                        {
                            for (int i = 1; i < iCount_SZGGL; i++)
                            {
                                if (item.gmeVectors.Count <= i)
                                {
                                    item.gmeVectors.Add(GameObject.Instantiate(Resources.Load("LabPhysics3D/Prefab/Vector/Vector_ZhiChiLi_TouYing"), gameObject.transform.position, Quaternion.identity) as GameObject);
                                    item.gmeVectors[i].transform.SetParent(null);
                                    item.scripts.Add(item.gmeVectors[i].GetComponent<_NewtonVector_S>());
                                }
                                else if (item.gmeVectors[i] == null)
                                {
                                    item.gmeVectors[i] = GameObject.Instantiate(Resources.Load("LabPhysics3D/Prefab/Vector/Vector_ZhiChiLi_TouYing"), gameObject.transform.position, Quaternion.identity) as GameObject;
                                    item.gmeVectors[i].transform.SetParent(null);
                                    item.scripts[i] = item.gmeVectors[i].GetComponent<_NewtonVector_S>();
                                }
                                if (vctF_SZGGL[i].magnitude >= NewtonCommon.dVectorDataFMin)
                                {
                                    item.gmeVectors[i].SetActive(true);
                                    item.gmeVectors[i].transform.position = gameObject.transform.position;//set flash SZGGL
                                    item.scripts[i].SetLength((float)(vctF_SZGGL[i].magnitude * NewtonCommon.dVectorFScale));
                                    item.gmeVectors[i].transform.LookAt(gameObject.transform.position + vctF_SZGGL[i]);
                                    item.scripts[i].SetColor(NewtonCommon.colVectorF_SZGG);
                                    col = NewtonCommon.colVectorF_SZGG;
                                }
                                else
                                {
                                    item.gmeVectors[i].SetActive(false);
                                }
                            }
                        }
                    }
                    break;
                // Velocity uses its own threshold dVectorDataVMin on the total speed vR. The
                // length is vR times dVectorVScale divided by dScale. e.g. vR 2, dVectorVScale 0.5
                // and dScale 0.1 give SetLength(10). The direction comes from (vx, vy, vz).
                case "Vector_SuDu":
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(labObj.vR * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3((float)labObj.vx, (float)labObj.vy, (float)labObj.vz));
                        item.scripts[0].SetColor(NewtonCommon.colVectorV);
                        col = NewtonCommon.colVectorV;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                // The component cases are gated on the total speed vR, not on the component
                // itself. The length is the signed component scaled like the full speed, and the
                // arrow is aimed along a fixed world axis, here +X.
                case "Vector_SuDuX":
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(labObj.vx * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(1, 0, 0));
                        item.scripts[0].SetColor(NewtonCommon.colVectorV);
                        col = NewtonCommon.colVectorV;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                // Same as the X case, using vy and world +Y.
                case "Vector_SuDuY":
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(labObj.vy * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(0, 1, 0));
                        item.scripts[0].SetColor(NewtonCommon.colVectorV);
                        col = NewtonCommon.colVectorV;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                // Same as the X case, using vz and world +Z.
                case "Vector_SuDuZ":
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(labObj.vz * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(0, 0, 1));
                        item.scripts[0].SetColor(NewtonCommon.colVectorV);
                        col = NewtonCommon.colVectorV;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                // Acceleration mirrors the velocity cases, using the threshold dVectorDataAMin on
                // aR, the scale dVectorAScale divided by dScale, and the direction (ax, ay, az).
                case "Vector_JiaSuDu":
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(labObj.aR * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3((float)labObj.ax, (float)labObj.ay, (float)labObj.az));
                        item.scripts[0].SetColor(NewtonCommon.colVectorA);
                        col = NewtonCommon.colVectorA;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                // The acceleration components mirror the velocity components: they are gated on
                // the total aR, the length uses the signed component, and the direction is a fixed
                // world axis.
                case "Vector_JiaSuDuX":
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(labObj.ax * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(1, 0, 0));
                        item.scripts[0].SetColor(NewtonCommon.colVectorA);
                        col = NewtonCommon.colVectorA;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                case "Vector_JiaSuDuY":
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(labObj.ay * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(0, 1, 0));
                        item.scripts[0].SetColor(NewtonCommon.colVectorA);
                        col = NewtonCommon.colVectorA;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                case "Vector_JiaSuDuZ":
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        item.gmeVectors[0].SetActive(true);
                        item.gmeVectors[0].transform.position = gameObject.transform.position;
                        item.scripts[0].SetLength((float)(labObj.az * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        item.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(0, 0, 1));
                        item.scripts[0].SetColor(NewtonCommon.colVectorA);
                        col = NewtonCommon.colVectorA;
                    }
                    else
                    {
                        item.gmeVectors[0].SetActive(false);
                    }
                    break;
                // An unknown strType leaves the fresh slot 0 at the object's position with the
                // prefab's own active state and the blue fallback color.
                default:
                    break;
            }
            // Every object in the list gets a Flash_Lizi record, including hidden slots and slots
            // beyond the current count. All records for one entry share the last col assigned in
            // the switch.
            foreach (var gme in item.gmeVectors)
            {
                flashGoAdd = new NewtonCommon.FlashGo();
                flashGoAdd.gmeFlash = gme;
                flashGoAdd.strType = "Flash_Lizi";
                flashGoAdd.dEndTime = Time.time + labObj.fFlashStayTime;
                flashGoAdd.color = col;
                flashGoAdd.dStartTime = Time.time;

                NewtonCommon.flashGos.Add(flashGoAdd);
            }
        }

        // The text panel is skipped when the note text is empty.
        if (labObj.textNoteFlash.strText != string.Empty) // 判断是否需要显示公式
        {
            // 生成值屏
            fScale = (float)NewtonCommon.dScale;
            // The panel is a detached clone of the gme3DText template. It is created at the
            // template's position, then moved to the object plus the scaled offset.
            gmeText = GameObject.Instantiate(gme3DText, gme3DText.transform.position, Quaternion.identity);
            gmeText.name = "Text" + gameObject.name;
            gmeText.transform.SetParent(null);
            gmeText.transform.position = transform.position + new Vector3(labObj.textNoteFlash.relatePosition.x * fScale,
                                                                        labObj.textNoteFlash.relatePosition.y * fScale,
                                                                        labObj.textNoteFlash.relatePosition.z * fScale);
            gmeText.transform.eulerAngles = labObj.textNoteFlash.deg3;
            // The note's single fScale is applied uniformly to all three axes.
            gmeText.transform.localScale = new Vector3(labObj.textNoteFlash.fScale, labObj.textNoteFlash.fScale, labObj.textNoteFlash.fScale);
            textMesh = gmeText.GetComponent<TextMesh>();
            textMesh.color = labObj.textNoteFlash.color;

            strTextTemp = labObj.textNoteFlash.strText;
            // Placeholders of the form [name] in the note are filled from LabProgram.BLs in list
            // order. Each matching value string is parsed as a float and reformatted with
            // Lab3D.strNumberRule. float.Parse uses the current culture and throws on a value
            // string that is not a number.
            for (j = 0; j < LabProgram.BLs.Count; j++)
            {
                // 判断描述文本中是否包同名的同类信息
                strKey = "[" + LabProgram.BLs[j].name + "]";
                if (strTextTemp.Contains(strKey))
                {
                    fValue = float.Parse(LabProgram.BLs[j].strValue);
                    strSet = fValue.ToString(Lab3D.strNumberRule);
                    // Replace substitutes every occurrence of the placeholder, so a name used
                    // twice in the note is filled in both places.
                    strTextTemp = strTextTemp.Replace(strKey, strSet);
                }
            }
            textMesh.text = strTextTemp;

            // The text record takes its color from the TextMesh, which was just set to the note's
            // color.
            flashGoAdd = new NewtonCommon.FlashGo();
            flashGoAdd.gmeFlash = gmeText;
            flashGoAdd.strType = "Flash_Data";
            flashGoAdd.dEndTime = Time.time + labObj.fFlashStayTime;
            flashGoAdd.color = textMesh.color;
            flashGoAdd.dStartTime = Time.time;

            NewtonCommon.flashGos.Add(flashGoAdd);
        }
    }
}
