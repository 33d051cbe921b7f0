/*
 * Rebuilds or refreshes the on-screen circuit diagram held in labObjDianLuTu, a model of
 * electrical objects (elecObjs) joined by wires (wireObjs). ReFreshDianLuTu first links each wire
 * to its end objects by guid, then lays out one UI button per object, then recomputes each
 * object's terminal offsets for its rotation and mirroring, and finally draws every wire as a
 * chain of stretched, rotated segments with dot markers at its control points. With iType 0 all UI
 * children are destroyed and made again; any other value reuses existing children by index, so it
 * expects the child layout left by an earlier iType 0 call with the same objects, wires and
 * control dots. Grid coordinates are turned into panel pixels throughout by multiplying by
 * labObjDianLuTu.fScalePixel.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    //生成电路图界面
    public void ReFreshDianLuTu(int iType = 0)
    {
        // iNum, iNumWire and iNumElecObj are loop counters shared by several passes; iWireObjIndex
        // and iWireDotIndex only advance in reuse mode, where they walk the existing segment and
        // dot children.
        int iNumWire, iNumElecObj, iNum, iPos, iRotate;
        int iWireObjIndex, iWireDotIndex;
        GameObject gmeElecObj, gmeImg1, gmeImg2, gmeImg3, gmeImg4;
        GameObject gmeWireNew, gmeWireDotNew;
        float fSign;
        // fStartPos and fEndPos hold the current segment's two ends in pixels; fLastPos holds the
        // point where the wire being drawn visibly ends, which the preview segment starts from.
        float fStartPosX, fStartPosY, fEndPosX, fEndPosY, fLastPosX, fLastPosY, fLength, fRotateAngle;
        Vector2 vctTemp;
        string strType;

        // Each wire is linked to the objects whose guid equals its str_From_guid and str_To_guid.
        // Every wire is compared with every object, so if two objects share a guid the later one
        // in elecObjs wins. When no object matches, the existing JXZ_From_ElecObj or
        // JXZ_To_ElecObj reference is left unchanged. The wire pass below dereferences
        // JXZ_From_ElecObj without a check but tests JXZ_To_ElecObj for null, so a wire needs a
        // start object but may lack an end object.
        for (iNumWire = 0; iNumWire < labObjDianLuTu.wireObjs.Count; iNumWire++)
        {
            for (iNumElecObj = 0; iNumElecObj < labObjDianLuTu.elecObjs.Count; iNumElecObj++)
            {
                if (labObjDianLuTu.wireObjs[iNumWire].str_From_guid == labObjDianLuTu.elecObjs[iNumElecObj].guid)
                {
                    labObjDianLuTu.wireObjs[iNumWire].JXZ_From_ElecObj = labObjDianLuTu.elecObjs[iNumElecObj];
                }
                if (labObjDianLuTu.wireObjs[iNumWire].str_To_guid == labObjDianLuTu.elecObjs[iNumElecObj].guid)
                {
                    labObjDianLuTu.wireObjs[iNumWire].JXZ_To_ElecObj = labObjDianLuTu.elecObjs[iNumElecObj];
                }
            }
        }

        #region 画电器接口的图片
        // In rebuild mode the buttons are discarded and made again from gmeImageBtn, one per entry
        // of elecObjs in list order, so child i of gmeElecObjs matches elecObjs[i]. The reuse
        // branch depends on that mapping.
        if (iType == 0)
        {
            // Children are removed from the last index down because each DestroyImmediate removes
            // the child at once and shifts the indices after it. Using DestroyImmediate rather
            // than Destroy empties the parent now, so the new buttons start at child index 0 in
            // this same frame.
            for (iNum = gmeElecObjs.transform.childCount - 1; iNum >= 0; iNum--)
            {
                DestroyImmediate(gmeElecObjs.transform.GetChild(iNum).gameObject);
            }

            for (iNumElecObj = 0; iNumElecObj < labObjDianLuTu.elecObjs.Count; iNumElecObj++)
            {
                var elecObj = labObjDianLuTu.elecObjs[iNumElecObj];

                gmeElecObj = Instantiate(gmeImageBtn, gmeElecObjs.transform);
                // The name is a fixed prefix string followed by the list index, so the button for
                // elecObjs[3] ends in "3".
                gmeElecObj.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23056) + iNumElecObj;
                // The button's own Image is made fully transparent (alpha 0), so only its children
                // show. The reuse branch also tints this Image when the object is selected.
                gmeElecObj.GetComponent<Image>().color = new Color(1, 1, 1, 0);

                // Four named child images take the diagram's object colour colObj. Each lookup
                // result is null-checked, so a button that lacks one of these children simply
                // skips that tint.
                gmeImg1 = Lab3D.GetChildGameObjectByName(gmeElecObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22954));
                gmeImg2 = Lab3D.GetChildGameObjectByName(gmeElecObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22974));
                gmeImg3 = Lab3D.GetChildGameObjectByName(gmeElecObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23000));
                gmeImg4 = Lab3D.GetChildGameObjectByName(gmeElecObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23022));
                if (gmeImg1 != null) gmeImg1.GetComponent<Image>().color = labObjDianLuTu.colObj;
                if (gmeImg2 != null) gmeImg2.GetComponent<Image>().color = labObjDianLuTu.colObj;
                if (gmeImg3 != null) gmeImg3.GetComponent<Image>().color = labObjDianLuTu.colObj;
                if (gmeImg4 != null) gmeImg4.GetComponent<Image>().color = labObjDianLuTu.colObj;

                // Child 0 holds the object's picture. Child 1 and child 3 are set further down, so
                // this code depends on the prefab's child order: 0 is the picture, 1 is the
                // diagonal line image and 3 is the child shown only when the object is selected.
                gmeElecObj.transform.GetChild(0).GetComponent<Image>().sprite = elecObj.sprImage;
                SetImageObjSprite(gmeElecObj, elecObj.labObj.type);

                // Selection is a reference comparison with gmeImageObjSelected. Because the old
                // buttons were destroyed above, a reference to one of them compares unequal to
                // every new instance. Here child 3 is therefore shown only when
                // gmeImageObjSelected already refers to one of the buttons just created.
                if (gmeImageObjSelected == gmeElecObj)
                    gmeElecObj.transform.GetChild(3).gameObject.SetActive(true);
                else
                    gmeElecObj.transform.GetChild(3).gameObject.SetActive(false);

                // The grid position times fScalePixel gives the local pixel position. For example,
                // position (3, -2) with fScalePixel 20 places the button at (60, -40).
                gmeElecObj.transform.localPosition = new Vector3(elecObj.position.x * labObjDianLuTu.fScalePixel,
                    elecObj.position.y * labObjDianLuTu.fScalePixel, 0);
                gmeElecObj.SetActive(true);
                gmeElecObj.GetComponent<ImageObj_S>().script = this.GetComponent<_PanelDianLuTuGrid_S>();

                // Mirroring flips the picture and child 3 horizontally with an x scale of -1.
                // Child 1 gets no flipped scale; its angle is negated instead.
                if (elecObj.isReplaceH)
                {
                    gmeElecObj.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
                    gmeElecObj.transform.GetChild(3).localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    gmeElecObj.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
                    gmeElecObj.transform.GetChild(3).localScale = new Vector3(1, 1, 1);
                }
                // iRotate counts 45-degree steps, so iRotate 2 turns the picture 90 degrees and -3
                // turns it -135 degrees. eulerAngles sets the world rotation, so any rotation on
                // parent objects is replaced rather than added to.
                gmeElecObj.transform.GetChild(0).eulerAngles = new Vector3(0, 0, 45 * elecObj.iRotate);
                gmeElecObj.transform.GetChild(3).eulerAngles = new Vector3(0, 0, 45 * elecObj.iRotate);

                iRotate = elecObj.iRotate;
                // Odd values of iRotate are the diagonal orientations. Modulo 8, this group is 1
                // and 5 (-7 is the same as 1 and -3 the same as 5); the next branch covers 3 and
                // 7. Child 1, a line image, is shown only for diagonals. Its sprite depends on the
                // type string, and in these comments each type is named by the number passed to
                // AiVF0Wc6T. Types 23078 and 23142 get their own 45-degree line sprites, type
                // 23206 gets sprNull, and every other type gets sprLine45_2.
                if (iRotate == 1 || iRotate == 5 || iRotate == -3 || iRotate == -7)
                {
                    gmeElecObj.transform.GetChild(1).gameObject.SetActive(true);
                    if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23078))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R8;
                    else if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23142))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R7;
                    else if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23206))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprNull;
                    else
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_2;

                    // fSign carries the mirroring into child 1's angle, because child 1 is not
                    // given the -1 x scale.
                    if (elecObj.isReplaceH) fSign = -1;
                    else fSign = 1;

                    // Child 1's angle is the body's angle minus 45 degrees. iRotate 1 (45 degrees)
                    // gives 0 and iRotate 5 (225 degrees) gives 180. When mirrored, iRotate 5
                    // gives -180, which is the same orientation.
                    if (iRotate == 5 || iRotate == -3)
                        gmeElecObj.transform.GetChild(1).eulerAngles = new Vector3(0, 0, 180 * fSign);
                    else
                        gmeElecObj.transform.GetChild(1).eulerAngles = new Vector3(0, 0, 0);
                }
                else if (iRotate == -1 || iRotate == -5 || iRotate == 3 || iRotate == 7)
                {
                    gmeElecObj.transform.GetChild(1).gameObject.SetActive(true);
                    if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23078))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R8;
                    else if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23142))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R7;
                    else if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23206))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprNull;
                    else
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_2;

                    if (elecObj.isReplaceH) fSign = -1;
                    else fSign = 1;

                    // The same rule applies to the other diagonal: 7 or -1 (315 degrees) gives
                    // 270, and 3 or -5 (135 degrees) gives 90. When mirrored, fSign turns these
                    // into -270 and -90.
                    if (iRotate == -1 || iRotate == 7)
                        gmeElecObj.transform.GetChild(1).eulerAngles = new Vector3(0, 0, 270 * fSign);
                    else
                        gmeElecObj.transform.GetChild(1).eulerAngles = new Vector3(0, 0, 90 * fSign);
                }
                else
                {
                    // Axis-aligned rotations (even iRotate) hide child 1.
                    gmeElecObj.transform.GetChild(1).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Reuse mode keeps the existing buttons and takes child i as the button for
            // elecObjs[i]. It needs at least as many children as objects, created in the same
            // order by an earlier rebuild; GetChild fails for an index past the last child.
            for (iNumElecObj = 0; iNumElecObj < labObjDianLuTu.elecObjs.Count; iNumElecObj++)
            {
                var elecObj = labObjDianLuTu.elecObjs[iNumElecObj];

                gmeElecObj = gmeElecObjs.transform.GetChild(iNumElecObj).gameObject;

                gmeImg1 = Lab3D.GetChildGameObjectByName(gmeElecObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22954));
                gmeImg2 = Lab3D.GetChildGameObjectByName(gmeElecObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22974));
                gmeImg3 = Lab3D.GetChildGameObjectByName(gmeElecObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23000));
                gmeImg4 = Lab3D.GetChildGameObjectByName(gmeElecObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23022));
                if (gmeImg1 != null) gmeImg1.GetComponent<Image>().color = labObjDianLuTu.colObj;
                if (gmeImg2 != null) gmeImg2.GetComponent<Image>().color = labObjDianLuTu.colObj;
                if (gmeImg3 != null) gmeImg3.GetComponent<Image>().color = labObjDianLuTu.colObj;
                if (gmeImg4 != null) gmeImg4.GetComponent<Image>().color = labObjDianLuTu.colObj;

                // A selected button also has its own Image tinted with a translucent colour of
                // alpha 0.627451 (160 of 255). Unselected buttons return to alpha 0.
                if (gmeImageObjSelected == gmeElecObj)
                    gmeElecObj.GetComponent<Image>().color = new Color(0.5f, 1f, 1f, 0.627451f);
                else
                    gmeElecObj.GetComponent<Image>().color = new Color(1, 1, 1, 0);

                // The picture, position, selection child, mirroring and rotation are then applied
                // again as in rebuild mode.
                gmeElecObj.transform.GetChild(0).GetComponent<Image>().sprite = elecObj.sprImage;
                gmeElecObj.transform.localPosition = new Vector3(elecObj.position.x * labObjDianLuTu.fScalePixel,
                    elecObj.position.y * labObjDianLuTu.fScalePixel, 0);
                // Unlike rebuild mode, this branch sets the button size to 4 by 4 grid cells, for
                // example 80 by 80 pixels at fScalePixel 20, so the button follows changes of
                // scale.
                gmeElecObj.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 4, labObjDianLuTu.fScalePixel * 4);

                if (gmeImageObjSelected == gmeElecObj)
                    gmeElecObj.transform.GetChild(3).gameObject.SetActive(true);
                else
                    gmeElecObj.transform.GetChild(3).gameObject.SetActive(false);

                if (elecObj.isReplaceH)
                {
                    gmeElecObj.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
                    gmeElecObj.transform.GetChild(3).localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    gmeElecObj.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
                    gmeElecObj.transform.GetChild(3).localScale = new Vector3(1, 1, 1);
                }
                gmeElecObj.transform.GetChild(0).eulerAngles = new Vector3(0, 0, 45 * elecObj.iRotate);
                gmeElecObj.transform.GetChild(3).eulerAngles = new Vector3(0, 0, 45 * elecObj.iRotate);

                iRotate = elecObj.iRotate;
                if (iRotate == 1 || iRotate == 5 || iRotate == -3 || iRotate == -7)
                {
                    gmeElecObj.transform.GetChild(1).gameObject.SetActive(true);
                    if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23078))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R8;
                    else if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23142))
                    {
                        // In this branch a mirrored object of type 23142 gets sprLine45_R7_1
                        // instead of sprLine45_R7. Unlike the rebuild branch, the angles below are
                        // not negated for mirroring.
                        if (elecObj.isReplaceH)
                            gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R7_1;
                        else
                            gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R7;
                    }
                    else if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23206))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprNull;
                    else
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_2;

                    // The angles follow the body-minus-45-degrees rule without fSign: 1 or -7
                    // gives 0, and 5 or -3 gives 180.
                    if (iRotate == 5 || iRotate == -3)
                        gmeElecObj.transform.GetChild(1).eulerAngles = new Vector3(0, 0, 180);
                    else
                        gmeElecObj.transform.GetChild(1).eulerAngles = new Vector3(0, 0, 0);
                }
                else if (iRotate == -1 || iRotate == -5 || iRotate == 3 || iRotate == 7)
                {
                    // Diagonals in this group also write iRotate to the Unity console on every
                    // refresh.
                    Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23266) + iRotate);
                    gmeElecObj.transform.GetChild(1).gameObject.SetActive(true);
                    if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23078))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R8;
                    else if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23142))
                    {
                        if (elecObj.isReplaceH)
                            gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R7_1;
                        else
                            gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_R7;
                    }
                    else if (elecObj.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23206))
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprNull;
                    else
                        gmeElecObj.transform.GetChild(1).GetComponent<Image>().sprite = sprLine45_2;

                    // 7 or -1 gives 270, and 3 or -5 gives 90, again without fSign.
                    if (iRotate == -1 || iRotate == 7)
                        gmeElecObj.transform.GetChild(1).eulerAngles = new Vector3(0, 0, 270);
                    else
                        gmeElecObj.transform.GetChild(1).eulerAngles = new Vector3(0, 0, 90);
                }
                else
                {
                    gmeElecObj.transform.GetChild(1).gameObject.SetActive(false);
                }
            }
        }

        // This pass recomputes each object's terminal offsets (vctJXZ_Position, in grid cells
        // relative to the object's position) for its rotation and mirroring. It runs before any
        // wire is drawn because wire ends are read from these offsets. Rotation 0 or 8 copies the
        // base offsets vctJXZ. Every other listed rotation uses a fixed table that never reads
        // vctJXZ. A value of iRotate that no case lists, such as -8 or anything outside -7..8,
        // leaves the offsets as they were.
        for (iNumElecObj = 0; iNumElecObj < labObjDianLuTu.elecObjs.Count; iNumElecObj++)
        {
            var elecObj = labObjDianLuTu.elecObjs[iNumElecObj];
            // vctPos refers to the object's vctJXZ_Position and vctJXZ to its base offsets for
            // rotation 0; strType selects which terminal table applies.
            var vctPos = elecObj.vctJXZ_Position;
            var vctJXZ = elecObj.vctJXZ;
            strType = elecObj.strType;

            // Type 23206 has two terminals and supports only axis-aligned rotations; a diagonal
            // rotation logs an error and keeps the previous offsets. For example, iRotate 2 places
            // the terminals at (2, -1) and (2, 1).
            if (strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23206))
            {
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[0] = vctJXZ[0];
                        vctPos[1] = vctJXZ[1];
                        break;
                    case 2:
                    case -6:
                        vctPos[0] = new Vector2(2, -1);
                        vctPos[1] = new Vector2(2, 1);
                        break;
                    case 4:
                    case -4:
                        vctPos[0] = new Vector2(1, 2);
                        vctPos[1] = new Vector2(-1, 2);
                        break;
                    case 6:
                    case -2:
                        vctPos[0] = new Vector2(-2, 1);
                        vctPos[1] = new Vector2(-2, -1);
                        break;
                    case 1:
                    case -7:
                    case 3:
                    case -5:
                    case 5:
                    case -3:
                    case 7:
                    case -1:
                        Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23608));
                        break;
                }
                // Mirroring exchanges terminals 0 and 1, so a wire attached at index 0 is drawn to
                // the other terminal position.
                if (elecObj.isReplaceH)
                {
                    vctTemp = vctPos[1];
                    vctPos[1] = vctPos[0];
                    vctPos[0] = vctTemp;
                }
            }
            else if (strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23352))
            {
                // Type 23352 has four terminals, supports only multiples of 90 degrees and has no
                // mirroring step. For example, iRotate 4 gives (0, 2), (0, -2), (2, 1) and (-2,
                // 1).
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[0] = vctJXZ[0];
                        vctPos[1] = vctJXZ[1];
                        vctPos[2] = vctJXZ[2];
                        vctPos[3] = vctJXZ[3];
                        break;
                    case 2:
                    case -6:
                        vctPos[0] = new Vector2(2, 0);
                        vctPos[1] = new Vector2(-2, 0);
                        vctPos[2] = new Vector2(1, -2);
                        vctPos[3] = new Vector2(1, 2);
                        break;
                    case 4:
                    case -4:
                        vctPos[0] = new Vector2(0, 2);
                        vctPos[1] = new Vector2(0, -2);
                        vctPos[2] = new Vector2(2, 1);
                        vctPos[3] = new Vector2(-2, 1);
                        break;
                    case 6:
                    case -2:
                        vctPos[0] = new Vector2(-2, 0);
                        vctPos[1] = new Vector2(2, 0);
                        vctPos[2] = new Vector2(-1, 2);
                        vctPos[3] = new Vector2(-1, -2);
                        break;
                    case 1:
                    case -7:
                    case 3:
                    case -5:
                    case 5:
                    case -3:
                    case 7:
                    case -1:
                        Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23608));
                        break;
                }
            }
            else if (strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23400))
            {
                // Type 23400 has three terminals, supports axis-aligned rotations only and has no
                // mirroring step. For example, iRotate 6 gives (2, 0), (-1, 2) and (-1, -2).
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[0] = vctJXZ[0];
                        vctPos[1] = vctJXZ[1];
                        vctPos[2] = vctJXZ[2];
                        break;
                    case 2:
                    case -6:
                        vctPos[0] = new Vector2(-2, 0);
                        vctPos[1] = new Vector2(1, -2);
                        vctPos[2] = new Vector2(1, 2);
                        break;
                    case 4:
                    case -4:
                        vctPos[0] = new Vector2(0, -2);
                        vctPos[1] = new Vector2(2, 1);
                        vctPos[2] = new Vector2(-2, 1);
                        break;
                    case 6:
                    case -2:
                        vctPos[0] = new Vector2(2, 0);
                        vctPos[1] = new Vector2(-1, 2);
                        vctPos[2] = new Vector2(-1, -2);
                        break;
                    case 1:
                    case -7:
                    case 3:
                    case -5:
                    case 5:
                    case -3:
                    case 7:
                    case -1:
                        Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23608));
                        break;
                }
            }
            else if (strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23454))
            {
                // Type 23454 has two terminals and supports all eight orientations, with a mirror
                // swap. In each fixed table terminal 1 is directly opposite terminal 0 through the
                // centre. Its tables are the default two-terminal tables with 0 and 1 reversed;
                // for example, iRotate 1 gives terminal 0 at (2, 2) and terminal 1 at (-2, -2).
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[1] = vctJXZ[1];
                        vctPos[0] = vctJXZ[0];
                        break;
                    case 1:
                    case -7:
                        vctPos[1] = new Vector2(-2, -2);
                        vctPos[0] = new Vector2(2, 2);
                        break;
                    case 2:
                    case -6:
                        vctPos[1] = new Vector2(0, -2);
                        vctPos[0] = new Vector2(0, 2);
                        break;
                    case 3:
                    case -5:
                        vctPos[1] = new Vector2(2, -2);
                        vctPos[0] = new Vector2(-2, 2);
                        break;
                    case 4:
                    case -4:
                        vctPos[1] = new Vector2(2, 0);
                        vctPos[0] = new Vector2(-2, 0);
                        break;
                    case 5:
                    case -3:
                        vctPos[1] = new Vector2(2, 2);
                        vctPos[0] = new Vector2(-2, -2);
                        break;
                    case 6:
                    case -2:
                        vctPos[1] = new Vector2(0, 2);
                        vctPos[0] = new Vector2(0, -2);
                        break;
                    case 7:
                    case -1:
                        vctPos[1] = new Vector2(-2, 2);
                        vctPos[0] = new Vector2(2, -2);
                        break;
                }
                if (elecObj.isReplaceH)
                {
                    vctTemp = vctPos[1];
                    vctPos[1] = vctPos[0];
                    vctPos[0] = vctTemp;
                }
            }
            else if (strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23484))
            {
                // Type 23484 has three terminals and supports axis-aligned rotations only. For
                // example, iRotate 2 gives (0, 2), (2, 0) and (0, -2).
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[0] = vctJXZ[0];
                        vctPos[1] = vctJXZ[1];
                        vctPos[2] = vctJXZ[2];
                        break;
                    case 2:
                    case -6:
                        vctPos[0] = new Vector2(0, 2);
                        vctPos[1] = new Vector2(2, 0);
                        vctPos[2] = new Vector2(0, -2);
                        break;
                    case 4:
                    case -4:
                        vctPos[0] = new Vector2(-2, 0);
                        vctPos[1] = new Vector2(0, 2);
                        vctPos[2] = new Vector2(2, 0);
                        break;
                    case 6:
                    case -2:
                        vctPos[0] = new Vector2(0, -2);
                        vctPos[1] = new Vector2(-2, 0);
                        vctPos[2] = new Vector2(0, 2);
                        break;
                    case 1:
                    case -7:
                    case 3:
                    case -5:
                    case 5:
                    case -3:
                    case 7:
                    case -1:
                        Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23608));
                        break;
                }
            }
            else if (strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23514))
            {
                // Type 23514 has four terminals, supports axis-aligned rotations only and has no
                // mirroring step. For example, iRotate 4 gives (-2, 1), (2, 1), (-2, -1) and (2,
                // -1).
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[0] = vctJXZ[0];
                        vctPos[1] = vctJXZ[1];
                        vctPos[2] = vctJXZ[2];
                        vctPos[3] = vctJXZ[3];
                        break;
                    case 2:
                    case -6:
                        vctPos[0] = new Vector2(1, 2);
                        vctPos[1] = new Vector2(1, -2);
                        vctPos[2] = new Vector2(-1, 2);
                        vctPos[3] = new Vector2(-1, -2);
                        break;
                    case 4:
                    case -4:
                        vctPos[0] = new Vector2(-2, 1);
                        vctPos[1] = new Vector2(2, 1);
                        vctPos[2] = new Vector2(-2, -1);
                        vctPos[3] = new Vector2(2, -1);
                        break;
                    case 6:
                    case -2:
                        vctPos[0] = new Vector2(-1, -2);
                        vctPos[1] = new Vector2(-1, 2);
                        vctPos[2] = new Vector2(1, -2);
                        vctPos[3] = new Vector2(1, 2);
                        break;
                    case 1:
                    case -7:
                    case 3:
                    case -5:
                    case 5:
                    case -3:
                    case 7:
                    case -1:
                        Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23608));
                        break;
                }
            }
            else if (strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23544))
            {
                // Type 23544 has six terminals (indices 0 to 5), so vctJXZ and vctJXZ_Position
                // must both hold at least six entries for this type.
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[0] = vctJXZ[0];
                        vctPos[1] = vctJXZ[1];
                        vctPos[2] = vctJXZ[2];
                        vctPos[3] = vctJXZ[3];
                        vctPos[4] = vctJXZ[4];
                        vctPos[5] = vctJXZ[5];
                        break;
                    case 2:
                    case -6:
                        vctPos[0] = new Vector2(1, 2);
                        vctPos[1] = new Vector2(2, 0);
                        vctPos[2] = new Vector2(1, -2);
                        vctPos[3] = new Vector2(-1, 2);
                        vctPos[4] = new Vector2(-2, 0);
                        vctPos[5] = new Vector2(-1, -2);
                        break;
                    case 4:
                    case -4:
                        vctPos[0] = new Vector2(-2, 1);
                        vctPos[1] = new Vector2(0, 2);
                        vctPos[2] = new Vector2(2, 1);
                        vctPos[3] = new Vector2(-2, -1);
                        vctPos[4] = new Vector2(0, -2);
                        vctPos[5] = new Vector2(2, -1);
                        break;
                    case 6:
                    case -2:
                        vctPos[0] = new Vector2(-1, -2);
                        vctPos[1] = new Vector2(-2, 0);
                        vctPos[2] = new Vector2(-1, 2);
                        vctPos[3] = new Vector2(1, -2);
                        vctPos[4] = new Vector2(2, 0);
                        vctPos[5] = new Vector2(1, 2);
                        break;
                    case 1:
                    case -7:
                    case 3:
                    case -5:
                    case 5:
                    case -3:
                    case 7:
                    case -1:
                        Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23608));
                        break;
                }
            }
            else if (strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23574))
            {
                // Type 23574 has seven terminals (indices 0 to 6) and supports axis-aligned
                // rotations only. Both lists must hold seven entries.
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[0] = vctJXZ[0];
                        vctPos[1] = vctJXZ[1];
                        vctPos[2] = vctJXZ[2];
                        vctPos[3] = vctJXZ[3];
                        vctPos[4] = vctJXZ[4];
                        vctPos[5] = vctJXZ[5];
                        vctPos[6] = vctJXZ[6];
                        break;
                    case 2:
                    case -6:
                        vctPos[0] = new Vector2(2, 0);
                        vctPos[1] = new Vector2(1, -2);
                        vctPos[2] = new Vector2(0, -2);
                        vctPos[3] = new Vector2(-1, -2);
                        vctPos[4] = new Vector2(-1, 2);
                        vctPos[5] = new Vector2(0, 2);
                        vctPos[6] = new Vector2(1, 2);
                        break;
                    case 4:
                    case -4:
                        vctPos[0] = new Vector2(0, 2);
                        vctPos[1] = new Vector2(2, 1);
                        vctPos[2] = new Vector2(2, 0);
                        vctPos[3] = new Vector2(2, -1);
                        vctPos[4] = new Vector2(-2, -1);
                        vctPos[5] = new Vector2(-2, 0);
                        vctPos[6] = new Vector2(-2, 1);
                        break;
                    case 6:
                    case -2:
                        vctPos[0] = new Vector2(-2, 0);
                        vctPos[1] = new Vector2(-1, 2);
                        vctPos[2] = new Vector2(0, 2);
                        vctPos[3] = new Vector2(1, 2);
                        vctPos[4] = new Vector2(1, -2);
                        vctPos[5] = new Vector2(0, -2);
                        vctPos[6] = new Vector2(-1, -2);
                        break;
                    case 1:
                    case -7:
                    case 3:
                    case -5:
                    case 5:
                    case -3:
                    case 7:
                    case -1:
                        Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23608));
                        break;
                }
            }
            else if (strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23078) ||
                strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23142))
            {
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[0] = vctJXZ[0];
                        vctPos[1] = vctJXZ[1];
                        vctPos[2] = vctJXZ[2];
                        vctPos[3] = vctJXZ[3];
                        break;
                    case 1:
                    case -7:
                        vctPos[0] = new Vector2(-2, -2);
                        vctPos[1] = new Vector2(-2, 2);
                        vctPos[2] = new Vector2(-2, 2);
                        vctPos[3] = new Vector2(2, 2);
                        break;
                    case 2:
                    case -6:
                        vctPos[0] = new Vector2(0, -2);
                        vctPos[1] = new Vector2(-2, 0);
                        vctPos[2] = new Vector2(-2, 0);
                        vctPos[3] = new Vector2(0, 2);
                        break;
                    case 3:
                    case -5:
                        vctPos[0] = new Vector2(2, -2);
                        vctPos[1] = new Vector2(-2, -2);
                        vctPos[2] = new Vector2(-2, -2);
                        vctPos[3] = new Vector2(-2, 2);
                        break;
                    case 4:
                    case -4:
                        vctPos[0] = new Vector2(2, 0);
                        vctPos[1] = new Vector2(0, -2);
                        vctPos[2] = new Vector2(0, -2);
                        vctPos[3] = new Vector2(-2, 0);
                        break;
                    case 5:
                    case -3:
                        vctPos[0] = new Vector2(2, 2);
                        vctPos[1] = new Vector2(2, -2);
                        vctPos[2] = new Vector2(2, -2);
                        vctPos[3] = new Vector2(-2, -2);
                        break;
                    case 6:
                    case -2:
                        vctPos[0] = new Vector2(0, 2);
                        vctPos[1] = new Vector2(2, 0);
                        vctPos[2] = new Vector2(2, 0);
                        vctPos[3] = new Vector2(0, -2);
                        break;
                    case 7:
                    case -1:
                        vctPos[0] = new Vector2(-2, 2);
                        vctPos[1] = new Vector2(2, 2);
                        vctPos[2] = new Vector2(2, 2);
                        vctPos[3] = new Vector2(2, -2);
                        break;
                }
                // Mirroring swaps the outer entries 0 and 3 and leaves the shared middle pair in
                // place.
                if (elecObj.isReplaceH)
                {
                    vctTemp = vctPos[0];
                    vctPos[0] = vctPos[3];
                    vctPos[3] = vctTemp;
                }
            }
            else
            {
                // Any other type is treated as a two-terminal object with terminals on opposite
                // sides, supporting all eight orientations. For example, iRotate 1 gives (-2, -2)
                // and (2, 2), and iRotate 4 gives (2, 0) and (-2, 0).
                switch (elecObj.iRotate)
                {
                    case 0:
                    case 8:
                        vctPos[0] = vctJXZ[0];
                        vctPos[1] = vctJXZ[1];
                        break;
                    case 1:
                    case -7:
                        vctPos[0] = new Vector2(-2, -2);
                        vctPos[1] = new Vector2(2, 2);
                        break;
                    case 2:
                    case -6:
                        vctPos[0] = new Vector2(0, -2);
                        vctPos[1] = new Vector2(0, 2);
                        break;
                    case 3:
                    case -5:
                        vctPos[0] = new Vector2(2, -2);
                        vctPos[1] = new Vector2(-2, 2);
                        break;
                    case 4:
                    case -4:
                        vctPos[0] = new Vector2(2, 0);
                        vctPos[1] = new Vector2(-2, 0);
                        break;
                    case 5:
                    case -3:
                        vctPos[0] = new Vector2(2, 2);
                        vctPos[1] = new Vector2(-2, -2);
                        break;
                    case 6:
                    case -2:
                        vctPos[0] = new Vector2(0, 2);
                        vctPos[1] = new Vector2(0, -2);
                        break;
                    case 7:
                    case -1:
                        vctPos[0] = new Vector2(-2, 2);
                        vctPos[1] = new Vector2(2, -2);
                        break;
                }
                // Mirroring exchanges the two terminals, as for type 23206.
                if (elecObj.isReplaceH)
                {
                    vctTemp = vctPos[1];
                    vctPos[1] = vctPos[0];
                    vctPos[0] = vctTemp;
                }
            }
        }
        #endregion
        #region 画线
        // In rebuild mode every wire segment and control dot is destroyed, back to front and
        // immediately for the same index reasons as the buttons, and then created again below.
        if (iType == 0)
        {
            for (iNum = gmeWireObjs.transform.childCount - 1; iNum >= 0; iNum--)
            {
                DestroyImmediate(gmeWireObjs.transform.GetChild(iNum).gameObject);
            }
            for (iNum = gmeWireDots.transform.childCount - 1; iNum >= 0; iNum--)
            {
                DestroyImmediate(gmeWireDots.transform.GetChild(iNum).gameObject);
            }
        }

        // Reuse mode walks the existing segment and dot children with these counters in the exact
        // order they were created. The number of wires, their control dots and which wires have an
        // end object must therefore be unchanged since the last rebuild.
        iWireObjIndex = 0;
        iWireDotIndex = 0;
        for (iNumWire = 0; iNumWire < labObjDianLuTu.wireObjs.Count; iNumWire++)
        {
            var wireObj = labObjDianLuTu.wireObjs[iNumWire];

            // The wire starts at its start object's position plus the offset of terminal
            // JXZ_From_Index, both in grid cells, scaled to pixels. For example, an object at (3,
            // 1) with offset (2, 0) and fScalePixel 20 starts at (100, 20).
            fStartPosX = wireObj.JXZ_From_ElecObj.position.x +
                wireObj.JXZ_From_ElecObj.vctJXZ_Position[wireObj.JXZ_From_Index].x;
            fStartPosY = wireObj.JXZ_From_ElecObj.position.y +
                wireObj.JXZ_From_ElecObj.vctJXZ_Position[wireObj.JXZ_From_Index].y;
            fStartPosX *= labObjDianLuTu.fScalePixel;
            fStartPosY *= labObjDianLuTu.fScalePixel;
            fLastPosX = fStartPosX;
            fLastPosY = fStartPosY;

            // Each entry of JieControlDots is an absolute grid point, not an offset from an
            // object. For each one, a segment runs from the previous point to it and a dot marker
            // is placed on it.
            for (iPos = 0; iPos < wireObj.JieControlDots.Count; iPos++)
            {
                fEndPosX = wireObj.JieControlDots[iPos].x;
                fEndPosY = wireObj.JieControlDots[iPos].y;
                fEndPosX *= labObjDianLuTu.fScalePixel;
                fEndPosY *= labObjDianLuTu.fScalePixel;

                // The length and angle come from the vector start minus end. For example, start
                // (0, 0) and end (100, 0) give a length of 100.
                fLength = Mathf.Sqrt((fStartPosX - fEndPosX) * (fStartPosX - fEndPosX) + (fStartPosY - fEndPosY) * (fStartPosY - fEndPosY));
                fRotateAngle = Math3D.XYToRad(fStartPosX - fEndPosX, fStartPosY - fEndPosY) * Mathf.Rad2Deg;

                if (iType == 0)
                    gmeWireNew = Instantiate(gmePanelWire);
                else
                    gmeWireNew = gmeWireObjs.transform.GetChild(iWireObjIndex++).gameObject;
                // All transform values are set after SetParent. The reparenting, which keeps a
                // fresh instance's world position and scale, therefore has no effect on the final
                // layout.
                gmeWireNew.transform.SetParent(gmeWireObjs.transform);
                gmeWireNew.SetActive(true);
                // A segment is one image centred at the midpoint and stretched: its x scale is
                // length / 2.5 and its y scale is fScalePixel / 20. For start (0, 0) and end (100,
                // 0) at fScalePixel 20, that is position (50, 0) and scale (40, 1).
                gmeWireNew.transform.localPosition = new Vector3((fStartPosX + fEndPosX) / 2, (fStartPosY + fEndPosY) / 2, 0);
                gmeWireNew.transform.localScale = new Vector3(fLength / 2.5f, labObjDianLuTu.fScalePixel / 20, 0);
                gmeWireNew.transform.eulerAngles = new Vector3(0, 0, fRotateAngle);
                // PanelWire_S links the segment to its wire model and to this panel. A selected
                // wire is drawn red; others use colWire.
                gmeWireNew.GetComponent<PanelWire_S>().wireObj = wireObj;
                gmeWireNew.GetComponent<PanelWire_S>().script = this.GetComponent<_PanelDianLuTuGrid_S>();
                if (wireObj.isSelected)
                    gmeWireNew.GetComponent<Image>().color = new Color(1, 0, 0);
                else
                    gmeWireNew.GetComponent<Image>().color = labObjDianLuTu.colWire;

                if (iType == 0)
                    gmeWireDotNew = Instantiate(gmePanelWireDot);
                else
                    gmeWireDotNew = gmeWireDots.transform.GetChild(iWireDotIndex++).gameObject;
                gmeWireDotNew.transform.SetParent(gmeWireDots.transform);
                gmeWireDotNew.SetActive(true);
                // The dot's iWireDotIndex is iPos, the index of its point in JieControlDots, so
                // each dot corresponds to exactly one entry of that list.
                gmeWireDotNew.transform.localPosition = new Vector3(fEndPosX, fEndPosY, 0);
                gmeWireDotNew.GetComponent<PanelWireDot_S>().wireObj = wireObj;
                gmeWireDotNew.GetComponent<PanelWireDot_S>().script = this.GetComponent<_PanelDianLuTuGrid_S>();
                gmeWireDotNew.GetComponent<PanelWireDot_S>().iWireDotIndex = iPos;
                // Dots on a selected wire are blue and twice the normal size: fScalePixel / 10
                // instead of / 20, which is 2 instead of 1 at fScalePixel 20.
                if (wireObj.isSelected)
                {
                    gmeWireDotNew.transform.localScale = new Vector3(labObjDianLuTu.fScalePixel / 10, labObjDianLuTu.fScalePixel / 10, 0);
                    gmeWireDotNew.GetComponent<Image>().color = new Color(0, 0, 1);
                }
                else
                {
                    gmeWireDotNew.transform.localScale = new Vector3(labObjDianLuTu.fScalePixel / 20, labObjDianLuTu.fScalePixel / 20, 0);
                    gmeWireDotNew.GetComponent<Image>().color = labObjDianLuTu.colWire;
                }

                // The end of this segment becomes the start of the next, so the segments form one
                // unbroken chain.
                fStartPosX = fEndPosX;
                fStartPosY = fEndPosY;
                fLastPosX = fStartPosX;
                fLastPosY = fStartPosY;
            }

            // The last segment runs to terminal JXZ_To_Index of the end object, and no dot marker
            // is placed there. Without an end object the wire stops at its last control dot, or at
            // the start terminal if it has no control dots, and fLastPos keeps that point.
            if (wireObj.JXZ_To_ElecObj != null)
            {
                fEndPosX = wireObj.JXZ_To_ElecObj.position.x +
                    wireObj.JXZ_To_ElecObj.vctJXZ_Position[wireObj.JXZ_To_Index].x;
                fEndPosY = wireObj.JXZ_To_ElecObj.position.y +
                    wireObj.JXZ_To_ElecObj.vctJXZ_Position[wireObj.JXZ_To_Index].y;
                fEndPosX *= labObjDianLuTu.fScalePixel;
                fEndPosY *= labObjDianLuTu.fScalePixel;

                // The length and angle are computed from start minus end, the same way as for the
                // control-dot segments.
                fLength = Mathf.Sqrt((fStartPosX - fEndPosX) * (fStartPosX - fEndPosX) + (fStartPosY - fEndPosY) * (fStartPosY - fEndPosY));
                fRotateAngle = Math3D.XYToRad(fStartPosX - fEndPosX, fStartPosY - fEndPosY) * Mathf.Rad2Deg;

                if (iType == 0)
                    gmeWireNew = Instantiate(gmePanelWire);
                else
                    gmeWireNew = gmeWireObjs.transform.GetChild(iWireObjIndex++).gameObject;
                gmeWireNew.transform.SetParent(gmeWireObjs.transform);
                gmeWireNew.SetActive(true);
                gmeWireNew.transform.localPosition = new Vector3((fStartPosX + fEndPosX) / 2, (fStartPosY + fEndPosY) / 2, 0);
                gmeWireNew.transform.localScale = new Vector3(fLength / 2.5f, labObjDianLuTu.fScalePixel / 20, 0);
                gmeWireNew.transform.eulerAngles = new Vector3(0, 0, fRotateAngle);
                gmeWireNew.GetComponent<PanelWire_S>().wireObj = wireObj;
                gmeWireNew.GetComponent<PanelWire_S>().script = this.GetComponent<_PanelDianLuTuGrid_S>();
                if (wireObj.isSelected)
                    gmeWireNew.GetComponent<Image>().color = new Color(1, 0, 0);
                else
                    gmeWireNew.GetComponent<Image>().color = labObjDianLuTu.colWire;

                // fLastPos records the wire's visible end, where the preview segment below starts.
                fLastPosX = fEndPosX;
                fLastPosY = fEndPosY;
            }

            // The preview segment is added only after the last wire. It runs from that wire's
            // visible end to the pending point. In reuse mode the child after the real segments is
            // reused when there is one; otherwise a new instance is made.
            // It has no PanelWire_S link, so it cannot be clicked like a real wire.
            if (isPreDotEnabled && iNumWire == labObjDianLuTu.wireObjs.Count - 1)
            {
                // The start is the last wire's visible end. fGirdX_PreDot and fGirdY_PreDot are
                // used as they are, without multiplying by fScalePixel, so they must already be in
                // panel pixels. With no wires the outer loop never runs and no preview is drawn.
                fStartPosX = fLastPosX;
                fStartPosY = fLastPosY;
                fEndPosX = fGirdX_PreDot;
                fEndPosY = fGirdY_PreDot;

                fLength = Mathf.Sqrt((fStartPosX - fEndPosX) * (fStartPosX - fEndPosX) + (fStartPosY - fEndPosY) * (fStartPosY - fEndPosY));
                fRotateAngle = Math3D.XYToRad(fStartPosX - fEndPosX, fStartPosY - fEndPosY) * Mathf.Rad2Deg;

                // Rebuild mode always creates the preview segment as a new instance. In reuse mode
                // it takes the next spare child when one exists. Because it is added last, it does
                // not shift the indices of the real segments.
                if (iType != 0 && iWireObjIndex < gmeWireObjs.transform.childCount)
                    gmeWireNew = gmeWireObjs.transform.GetChild(iWireObjIndex++).gameObject;
                else
                    gmeWireNew = Instantiate(gmePanelWire);
                gmeWireNew.transform.SetParent(gmeWireObjs.transform);
                gmeWireNew.SetActive(true);
                gmeWireNew.transform.localPosition = new Vector3((fStartPosX + fEndPosX) / 2, (fStartPosY + fEndPosY) / 2, 0);
                gmeWireNew.transform.localScale = new Vector3(fLength / 2.5f, labObjDianLuTu.fScalePixel / 20, 0);
                gmeWireNew.transform.eulerAngles = new Vector3(0, 0, fRotateAngle);
                // The preview segment always uses colWire, whether or not the last wire is
                // selected.
                gmeWireNew.GetComponent<Image>().color = labObjDianLuTu.colWire;
            }
        }
        #endregion
    }
}
