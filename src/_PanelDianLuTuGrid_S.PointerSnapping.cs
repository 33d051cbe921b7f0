/*
 * Handles per-frame pointer input on a circuit-diagram grid panel: wheel zoom, snapping a new
 * component preview, dragging a placed component, picking a wire's start terminal, choosing its
 * end at a terminal or a free grid point, and dragging a wire control point. Update runs at most
 * one of these modes through an else-if chain keyed on the isCreating, isImageObjDown,
 * isWireCreating and isMoveWireDot flags and on Lab3D.mouseState. Each mode converts the pointer
 * into gmePanelGrid local space, snaps it to whole grid cells of size fScalePixel, and checks the
 * snapped point with IsInGridPanelRect. Snapped indices go into shared fields, ImageWireRect_S, or
 * the element and wire lists of labObjDianLuTu, and then ReFreshGrid or ReFreshDianLuTu redraws.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    void Update()
    {
        float fWheel;
        float fX, fY;
        bool bXFound, bYFound;
        bool bFound;
        int iGridX, iGridY;
        int iCount, iCount2;
        Vector3 vctPos;
        Vector3 vctWorldPos;
        GameObject gmeObj1, gmeObj2, gmeObj3, gmeObj4;

        // Only ShowWireRectEnd sets this back to true, so it is true only on frames where a wire
        // end marker was placed.
        isPreDotEnabled = false;

        // Logs a message on every frame with exactly one touch.
        if (Input.touchCount == 1)
        {
            Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22870));
        }

        // 滚轮缩放网格。
        if (gameObject.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)))
        {
            // Each wheel step scales the cell size by 1.1 or 0.9. These are not inverses: 40
            // becomes 44 and then 39.6, so zooming in and back out drifts by one percent. Both
            // menus are closed on every zoom step.
            fWheel = Input.GetAxis(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22916));
            if (fWheel > 0f)
            {
                labObjDianLuTu.fScalePixel = labObjDianLuTu.fScalePixel * 1.1f;
                ReFreshGrid(1);
                ReFreshDianLuTu(1);
                gmePanelMenu.SetActive(false);
                gmePanelMenuWire.SetActive(false);
            }
            else if (fWheel < 0f)
            {
                labObjDianLuTu.fScalePixel = labObjDianLuTu.fScalePixel * 0.9f;
                ReFreshGrid(1);
                ReFreshDianLuTu(1);
                gmePanelMenu.SetActive(false);
                gmePanelMenuWire.SetActive(false);
            }
        }

        // Creation mode moves the preview gmeImageBtn to the snapped cell under the pointer and
        // sets isCanCreat only when that cell is free and inside the panel.
        if (isCreating)                                                                         // 创建元件：吸附到网格。
        {
            // Lab3D.mouseX/mouseY are taken as world coordinates and mapped into grid-local space,
            // where cell (i, j) sits at (i*fScalePixel, j*fScalePixel).
            vctLocalPosition_ForCreat = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f));
            fX = 0f;
            fY = 0f;
            isCanCreat = false;
            bXFound = false;
            bYFound = false;

            // Picks the first column i in -28..28 whose centre lies within half a cell, since |x -
            // i*s|*2 <= s. With s = 40 and x = 95, i = 2 gives 30 <= 40, so fX = 80. At exactly
            // half a cell (x = 60), i = 1 is checked first and wins. Past column ±28 nothing
            // matches, and bXFound stays false.
            for (iCount = -28; iCount <= 28; iCount++)
            {
                if (Mathf.Abs(vctLocalPosition_ForCreat.x - iCount * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                {
                    fX = iCount * labObjDianLuTu.fScalePixel;
                    iGridX_ForCreat = iCount;
                    bXFound = true;
                    break;
                }
            }
            // Rows use the same half-cell test over -14..14.
            for (iCount = -14; iCount <= 14; iCount++)
            {
                if (Mathf.Abs(vctLocalPosition_ForCreat.y - iCount * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                {
                    fY = iCount * labObjDianLuTu.fScalePixel;
                    iGridY_ForCreat = iCount;
                    bYFound = true;
                    break;
                }
            }

            // An axis with no match stays at 0, so the preview sits on that centre line.
            // isCanCreat still stays false because the found flags are checked below.
            vctLocalPosition_ForCreat = new Vector3(fX, fY, 0f);
            gmeImageBtn.transform.position = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForCreat);

            // The preview is positioned first, and its resulting world position is what gets
            // tested against the panel bounds.
            if (IsInGridPanelRect(gmeImageBtn.transform.position) && bXFound && bYFound)
            {
                isCanCreat = true;
                isOverlay = false;

                // 检查与已有元件重叠。
                for (iCount = 0; iCount < labObjDianLuTu.elecObjs.Count; iCount++)
                {
                    // With integer positions, the strict ±2 window flags any element whose centre
                    // is within one cell on both axes. Centres must differ by at least 2 cells on
                    // some axis.
                    if (iGridX_ForCreat > labObjDianLuTu.elecObjs[iCount].position.x - 2f
                        && iGridX_ForCreat < labObjDianLuTu.elecObjs[iCount].position.x + 2f
                        && iGridY_ForCreat > labObjDianLuTu.elecObjs[iCount].position.y - 2f
                        && iGridY_ForCreat < labObjDianLuTu.elecObjs[iCount].position.y + 2f)
                    {
                        isOverlay = true;
                        break;
                    }
                }

                if (isOverlay)
                {
                    isCanCreat = false;
                    // Red tint with the child image made fully transparent marks a blocked cell.
                    gmeImageBtn.GetComponent<Image>().color = new Color(1f, 0f, 0f, 0.3764706f);
                    gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
                }
                else
                {
                    // Cyan tint marks a valid cell. Up to four named children take colObj, and any
                    // child that is not found is skipped.
                    gmeImageBtn.GetComponent<Image>().color = new Color(0.5f, 1f, 1f, 0.627451f);

                    gmeObj1 = Lab3D.GetChildGameObjectByName(gmeImageBtn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22954));
                    gmeObj2 = Lab3D.GetChildGameObjectByName(gmeImageBtn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22974));
                    gmeObj3 = Lab3D.GetChildGameObjectByName(gmeImageBtn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23000));
                    gmeObj4 = Lab3D.GetChildGameObjectByName(gmeImageBtn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23022));

                    if (gmeObj1 != null)
                    {
                        gmeObj1.GetComponent<Image>().color = labObjDianLuTu.colObj;
                    }
                    if (gmeObj2 != null)
                    {
                        gmeObj2.GetComponent<Image>().color = labObjDianLuTu.colObj;
                    }
                    if (gmeObj3 != null)
                    {
                        gmeObj3.GetComponent<Image>().color = labObjDianLuTu.colObj;
                    }
                    if (gmeObj4 != null)
                    {
                        gmeObj4.GetComponent<Image>().color = labObjDianLuTu.colObj;
                    }
                }
            }
        }
        else if (!isWireCreating && gmeImageObjSelected != null && isImageObjDown)            // 移动选中的元件。
        {
            // Move mode snaps the selected element, and writes it into elecObjs only when the new
            // cell collides with no other element.
            vctLocalPosition_ForMove = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f));
            // Subtracting vctOffset keeps the point where the element was grabbed under the
            // pointer instead of jumping its centre there.
            vctLocalPosition_ForMove -= vctOffset;
            fX = 0f;
            fY = 0f;
            isCanMove = false;
            bXFound = false;
            bYFound = false;

            for (iCount = -28; iCount <= 28; iCount++)
            {
                if (Mathf.Abs(vctLocalPosition_ForMove.x - iCount * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                {
                    fX = iCount * labObjDianLuTu.fScalePixel;
                    // This mode reuses the creation fields iGridX_ForCreat/iGridY_ForCreat for the
                    // target cell.
                    iGridX_ForCreat = iCount;
                    bXFound = true;
                    break;
                }
            }
            for (iCount = -14; iCount <= 14; iCount++)
            {
                if (Mathf.Abs(vctLocalPosition_ForMove.y - iCount * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                {
                    fY = iCount * labObjDianLuTu.fScalePixel;
                    iGridY_ForCreat = iCount;
                    bYFound = true;
                    break;
                }
            }

            vctLocalPosition_ForMove = new Vector3(fX, fY, 0f);
            vctWorldPos = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForMove);

            if (IsInGridPanelRect(vctWorldPos) && bXFound && bYFound)
            {
                isCanMove = true;

                // Finds the selected object's child index under gmeElecObjs and uses that same
                // index into elecObjs. Child order must match list order.
                for (iCount = 0; iCount < gmeElecObjs.transform.childCount; iCount++)
                {
                    if (gmeImageObjSelected.transform != gmeElecObjs.transform.GetChild(iCount)) continue;

                    isOverlay = false;
                    for (iCount2 = 0; iCount2 < labObjDianLuTu.elecObjs.Count; iCount2++)          // 不可与其他元件重叠。
                    {
                        // Skips the element being moved so its current cell does not count as a
                        // collision.
                        if (iCount2 == iCount) continue;

                        if (iGridX_ForCreat > labObjDianLuTu.elecObjs[iCount2].position.x - 2f
                            && iGridX_ForCreat < labObjDianLuTu.elecObjs[iCount2].position.x + 2f
                            && iGridY_ForCreat > labObjDianLuTu.elecObjs[iCount2].position.y - 2f
                            && iGridY_ForCreat < labObjDianLuTu.elecObjs[iCount2].position.y + 2f)
                        {
                            isOverlay = true;
                            break;
                        }
                    }

                    if (!isOverlay)
                    {
                        // isMoved is raised only when the cell actually changes, but the position
                        // is rewritten and redrawn on every valid frame.
                        if ((int)labObjDianLuTu.elecObjs[iCount].position.x != iGridX_ForCreat
                            || (int)labObjDianLuTu.elecObjs[iCount].position.y != iGridY_ForCreat)
                        {
                            isMoved = true;
                        }
                        labObjDianLuTu.elecObjs[iCount].position = new Vector2(iGridX_ForCreat, iGridY_ForCreat);
                        ReFreshDianLuTu(1);
                    }
                    // Stops after the selected child. If no child matches, isOverlay keeps its
                    // earlier value, and that value decides the preview state below.
                    break;
                }

                if (isOverlay)
                {
                    // On collision the element stays at its last valid cell while a red preview
                    // shows the rejected cell.
                    gmeImageBtn.SetActive(true);
                    gmeImageBtn.GetComponent<Image>().color = new Color(1f, 0f, 0f, 0.3764706f);
                    gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
                    gmeImageBtn.transform.position = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForMove);
                }
                else
                {
                    // Without a collision the preview is hidden and parked far off-screen at
                    // -10000.
                    gmeImageBtn.SetActive(false);
                    gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                    gmeImageBtn.transform.position = new Vector3(-10000f, -10000f);
                }
            }
        }
        else if ((Lab3D.mouseState == 0 || Lab3D.mouseState == 3) && !isWireCreating)          // 拼线起点：吸附元件接线柱。
        {
            // Resetting the previous end point to -10000 guarantees that the first ShowWireRectEnd
            // call of a new wire sees a change and redraws.
            fGirdX_PreDot_old = -10000f;
            fGirdY_PreDot_old = -10000f;
            vctPos = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f));
            fX = 0f;
            fY = 0f;
            bFound = false;

            // The marker is hidden and parked first. It reappears only if a terminal is hit this
            // frame.
            gmeImageWireRect.SetActive(false);
            gmeImageWireRect.transform.localPosition = new Vector3(-10000f, -10000f, 0f);

            for (iCount = 0; iCount < labObjDianLuTu.elecObjs.Count; iCount++)
            {
                for (iCount2 = 0; iCount2 < labObjDianLuTu.elecObjs[iCount].iJXZCount; iCount2++)
                {
                    // Disabled terminals can never be a wire start.
                    if (!labObjDianLuTu.elecObjs[iCount].vctJXZ_Enable[iCount2]) continue;

                    // A terminal's cell is the element position plus the terminal offset, both in
                    // grid units, scaled by fScalePixel. For an element at (3,2) with offset
                    // (-1,0) and s = 40, the target is (80,80), and the pointer must be within 20
                    // on both axes.
                    if (Mathf.Abs(vctPos.x - (labObjDianLuTu.elecObjs[iCount].position.x + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].x) * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel
                        && Mathf.Abs(vctPos.y - (labObjDianLuTu.elecObjs[iCount].position.y + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].y) * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                    {
                        fX = (labObjDianLuTu.elecObjs[iCount].position.x + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].x) * labObjDianLuTu.fScalePixel;
                        fY = (labObjDianLuTu.elecObjs[iCount].position.y + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].y) * labObjDianLuTu.fScalePixel;

                        iGridX_ForWireCreat = (int)(labObjDianLuTu.elecObjs[iCount].position.x + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].x);
                        iGridY_ForWireCreat = (int)(labObjDianLuTu.elecObjs[iCount].position.y + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].y);

                        gmeImageWireRect.SetActive(true);
                        // Only the start cell is filled here. The end fields are set by
                        // ShowWireRectEnd while the wire is being drawn.
                        gmeImageWireRect.GetComponent<ImageWireRect_S>().isFirstDown = true;
                        gmeImageWireRect.GetComponent<ImageWireRect_S>().isDotting = false;
                        gmeImageWireRect.GetComponent<ImageWireRect_S>().iXGrid_Start = iGridX_ForWireCreat;
                        gmeImageWireRect.GetComponent<ImageWireRect_S>().iYGrid_Start = iGridY_ForWireCreat;

                        vctPos = new Vector3(fX, fY, 0f);
                        gmeImageWireRect.transform.position = gmePanelGrid.transform.TransformPoint(vctPos);
                        gmeImageWireRect.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel, labObjDianLuTu.fScalePixel);

                        // With exactly one touch, the marker's press handler is invoked right
                        // away.
                        if (Input.touchCount == 1)
                        {
                            gmeImageWireRect.GetComponent<ImageWireRect_S>().OnImageWireRectDown();
                        }

                        bFound = true;
                        break;
                    }

                    if (bFound) break;
                }
            }
        }
        else if (isWireCreating && Lab3D.mouseState == 0)                                        // 拼线中：终点吸附接线柱或网格。
        {
            vctPos = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f));
            fX = 0f;
            fY = 0f;
            bFound = false;

            gmeImageWireRect.SetActive(false);
            gmeImageWireRect.transform.localPosition = new Vector3(-10000f, -10000f, 0f);

            for (iCount = 0; iCount < labObjDianLuTu.elecObjs.Count; iCount++)
            {
                for (iCount2 = 0; iCount2 < labObjDianLuTu.elecObjs[iCount].iJXZCount; iCount2++)
                {
                    if (!labObjDianLuTu.elecObjs[iCount].vctJXZ_Enable[iCount2]) continue;

                    if (Mathf.Abs(vctPos.x - (labObjDianLuTu.elecObjs[iCount].position.x + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].x) * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel
                        && Mathf.Abs(vctPos.y - (labObjDianLuTu.elecObjs[iCount].position.y + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].y) * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                    {
                        fX = (labObjDianLuTu.elecObjs[iCount].position.x + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].x) * labObjDianLuTu.fScalePixel;
                        fY = (labObjDianLuTu.elecObjs[iCount].position.y + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].y) * labObjDianLuTu.fScalePixel;

                        iGridX_ForWireCreat = (int)(labObjDianLuTu.elecObjs[iCount].position.x + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].x);
                        iGridY_ForWireCreat = (int)(labObjDianLuTu.elecObjs[iCount].position.y + labObjDianLuTu.elecObjs[iCount].vctJXZ_Position[iCount2].y);

                        bFound = true;

                        vctPos = new Vector3(fX, fY, 0f);
                        // isDotting false marks the end as a terminal rather than a free grid
                        // point.
                        ShowWireRectEnd(false, iGridX_ForWireCreat, iGridY_ForWireCreat, vctPos);
                        break;
                    }

                    if (bFound) break;
                }
            }

            // vctPos still holds the raw pointer position here, because it is overwritten only on
            // a terminal match.
            if (!bFound)                                                                         // 无接线柱时吸附网格点。
            {
                isCanCreat = false;
                iGridX = 0;
                iGridY = 0;
                bXFound = false;
                bYFound = false;

                for (iCount = -28; iCount <= 28; iCount++)
                {
                    if (Mathf.Abs(vctPos.x - iCount * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                    {
                        fX = iCount * labObjDianLuTu.fScalePixel;
                        iGridX = iCount;
                        bXFound = true;
                        break;
                    }
                }
                for (iCount = -14; iCount <= 14; iCount++)
                {
                    if (Mathf.Abs(vctPos.y - iCount * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                    {
                        fY = iCount * labObjDianLuTu.fScalePixel;
                        iGridY = iCount;
                        bYFound = true;
                        break;
                    }
                }

                vctPos = new Vector3(fX, fY, 0f);
                gmeImageWireRect.transform.position = gmePanelGrid.transform.TransformPoint(vctPos);

                if (IsInGridPanelRect(gmeImageWireRect.transform.position) && bXFound && bYFound)
                {
                    isCanCreat = true;
                    isOverlay = false;

                    // 网格点不可落在元件上。
                    for (iCount = 0; iCount < labObjDianLuTu.elecObjs.Count; iCount++)
                    {
                        // A free grid point is rejected inside the inclusive ±1 block around any
                        // element centre, which for integer positions is a 3×3 block of cells.
                        if (iGridX >= labObjDianLuTu.elecObjs[iCount].position.x - 1f
                            && iGridX <= labObjDianLuTu.elecObjs[iCount].position.x + 1f
                            && iGridY >= labObjDianLuTu.elecObjs[iCount].position.y - 1f
                            && iGridY <= labObjDianLuTu.elecObjs[iCount].position.y + 1f)
                        {
                            isOverlay = true;
                            break;
                        }
                    }

                    if (isOverlay)
                    {
                        isCanCreat = false;
                    }
                    else
                    {
                        // isDotting true marks the end as a free grid point.
                        ShowWireRectEnd(true, iGridX, iGridY, vctPos);
                    }
                }
            }
        }
        else if (isMoveWireDot && Lab3D.mouseState == 1)                                         // 拼线控制点移动。
        {
            vctLocalPosition_ForMove = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f));
            vctLocalPosition_ForMove -= vctOffset;
            fX = 0f;
            fY = 0f;
            isCanMove = false;
            bXFound = false;
            bYFound = false;

            for (iCount = -28; iCount <= 28; iCount++)
            {
                if (Mathf.Abs(vctLocalPosition_ForMove.x - iCount * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                {
                    fX = iCount * labObjDianLuTu.fScalePixel;
                    iGridX_ForCreat = iCount;
                    bXFound = true;
                    break;
                }
            }
            for (iCount = -14; iCount <= 14; iCount++)
            {
                if (Mathf.Abs(vctLocalPosition_ForMove.y - iCount * labObjDianLuTu.fScalePixel) * 2f <= labObjDianLuTu.fScalePixel)
                {
                    fY = iCount * labObjDianLuTu.fScalePixel;
                    iGridY_ForCreat = iCount;
                    bYFound = true;
                    break;
                }
            }

            vctLocalPosition_ForMove = new Vector3(fX, fY, 0f);
            vctWorldPos = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForMove);

            if (IsInGridPanelRect(vctWorldPos) && bXFound && bYFound)
            {
                isCanMove = true;

                // isWireDotMoved is raised only when the snapped position differs from the dot's
                // current local position.
                if (gmeImageWireDotSelected.transform.localPosition.x != fX
                    || gmeImageWireDotSelected.transform.localPosition.y != fY)
                {
                    isWireDotMoved = true;
                }

                gmeImageWireDotSelected.transform.localPosition = new Vector3(fX, fY, 0f);
                // The dot's PanelWireDot_S supplies both the owning wire and the slot in
                // JieControlDots, which is set to the grid indices rather than pixels.
                gmeImageWireDotSelected.GetComponent<PanelWireDot_S>().wireObj.JieControlDots[gmeImageWireDotSelected.GetComponent<PanelWireDot_S>().iWireDotIndex] = new Vector2(iGridX_ForCreat, iGridY_ForCreat);
                // The redraw is deferred through isNeedReFreshDianLuTu1 instead of calling
                // ReFreshDianLuTu here.
                isNeedReFreshDianLuTu1 = true;
            }
        }

        // 松开时隐藏元件预览。
        if (Lab3D.mouseState == 0 && gmeImageBtn.activeSelf)
        {
            gmeImageBtn.SetActive(false);
            gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            gmeImageBtn.transform.position = new Vector3(-10000f, -10000f);
        }

        // 取消拼线。
        if (Lab3D.mouseState == 2 && isWireCreating)
        {
            // Cancelling removes the last entry of wireObjs, so the wire in progress must be the
            // last one added. An empty list would make RemoveAt(-1) throw.
            isWireCreating = false;
            labObjDianLuTu.wireObjs.RemoveAt(labObjDianLuTu.wireObjs.Count - 1);
            gmeButtonCancelWire.SetActive(false);
            gmeImageWireRect.SetActive(false);
            Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23040));
            ReFreshDianLuTu(0);
        }
    }

    // 世界坐标是否在网格面板区域内。
    private bool IsInGridPanelRect(Vector3 vctWorldPos)
    {
        return vctWorldPos.x < gmePanelRightBottom.transform.position.x
            && vctWorldPos.x > gmePanelLeftTop.transform.position.x
            && vctWorldPos.y < gmePanelLeftTop.transform.position.y
            && vctWorldPos.y > gmePanelRightBottom.transform.position.y;
    }

    // 显示拼线终点框并刷新。
    private void ShowWireRectEnd(bool isDotting, int iXGridEnd, int iYGridEnd, Vector3 vctLocPos)
    {
        gmeImageWireRect.SetActive(true);
        gmeImageWireRect.GetComponent<ImageWireRect_S>().isFirstDown = true;
        gmeImageWireRect.GetComponent<ImageWireRect_S>().isDotting = isDotting;
        gmeImageWireRect.GetComponent<ImageWireRect_S>().iXGrid_End = iXGridEnd;
        gmeImageWireRect.GetComponent<ImageWireRect_S>().iYGrid_End = iYGridEnd;

        gmeImageWireRect.transform.position = gmePanelGrid.transform.TransformPoint(vctLocPos);
        gmeImageWireRect.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel, labObjDianLuTu.fScalePixel);

        // Publishes the end point for this frame. Update clears isPreDotEnabled at its start, so
        // the flag stays set only while this method keeps being called.
        isPreDotEnabled = true;
        fGirdX_PreDot = vctLocPos.x;
        fGirdY_PreDot = vctLocPos.y;

        // The diagram is redrawn only when the end point moves to a different cell. While the
        // pointer stays in one cell, no redraw happens.
        if (fGirdX_PreDot_old != fGirdX_PreDot || fGirdY_PreDot_old != fGirdY_PreDot)
        {
            ReFreshDianLuTu(0);
            fGirdX_PreDot_old = fGirdX_PreDot;
            fGirdY_PreDot_old = fGirdY_PreDot;
        }

        // As at the wire start, a single touch triggers the marker's press handler immediately.
        if (Input.touchCount == 1)
        {
            gmeImageWireRect.GetComponent<ImageWireRect_S>().OnImageWireRectDown();
        }
    }
}
