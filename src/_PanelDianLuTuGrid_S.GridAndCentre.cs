using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    /// <summary>
    /// Clamps zoom and pan, applies the panel colours, then manages the grid lines under gmeXYSub.
    /// With iType 0, every existing SubXLine/SubYLine child is destroyed and the grid is rebuilt if
    /// it is shown. With iType 1, existing lines are moved and recoloured in place, built if
    /// absent, or removed if the grid is hidden.
    /// </summary>
    void ReFreshGrid(int iType = 0)
    {
        if (CameraMain_S.IsVR)
        {
            textTitle.text = labObjDianLuTu.showName + ":(编辑中...)";
        }
        else
        {
            textTitle.text = labObjDianLuTu.showName;
        }
        // fScalePixel is the number of pixels per grid unit. It is held within 10 to 60 before any
        // size or pan limit below is derived from it.
        if (labObjDianLuTu.fScalePixel > 60)
        {
            labObjDianLuTu.fScalePixel = 60;
        }
        if (labObjDianLuTu.fScalePixel < 10)
        {
            labObjDianLuTu.fScalePixel = 10;
        }
        // Pan is limited to the grid's half-extent of 28 units horizontally and 14 vertically at
        // the current scale. For example, at fScalePixel 20, centerX is held within -560 to 560
        // and centerY within -280 to 280.
        if (centerX < -28 * labObjDianLuTu.fScalePixel)
        {
            centerX = -28 * labObjDianLuTu.fScalePixel;
        }
        else if (centerX > 28 * labObjDianLuTu.fScalePixel)
        {
            centerX = 28 * labObjDianLuTu.fScalePixel;
        }
        if (centerY < -14 * labObjDianLuTu.fScalePixel)
        {
            centerY = -14 * labObjDianLuTu.fScalePixel;
        }
        else if (centerY > 14 * labObjDianLuTu.fScalePixel)
        {
            centerY = 14 * labObjDianLuTu.fScalePixel;
        }
        gmePanelBody.GetComponent<Image>().color = labObjDianLuTu.colBG;
        // The outer panel is dark grey only when the background is fully opaque. Otherwise its
        // alpha drops to 0.01 so the panel is barely visible while its Image remains.
        if (labObjDianLuTu.colBG.a == 1.0f)
        {
            base.gameObject.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
        }
        else
        {
            base.gameObject.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 0.01f);
        }
        // The button image is kept 4 grid units square, so it scales with the zoom.
        gmeImageBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 4, labObjDianLuTu.fScalePixel * 4);

        if (iType == 0)
        {
            // DestroyImmediate removes the child at once and the later children shift down one
            // slot, so p-- makes the loop re-read slot p instead of skipping a line. Children with
            // other names are kept.
            for (int p = 0; p < gmeXYSub.transform.childCount; p++)
            {
                string name = gmeXYSub.transform.GetChild(p).gameObject.name;
                if (name.StartsWith("SubXLine") || name.StartsWith("SubYLine"))
                {
                    GameObject.DestroyImmediate(gmeXYSub.transform.GetChild(p).gameObject);
                    p--;
                }
            }
            // A hidden grid ends after the clear, leaving no lines.
            if (!labObjDianLuTu.isShowGrid)
            {
                return;
            }
            // Builds 29 horizontal lines at y = p * fScalePixel, for p from -14 to 14. Each is 56
            // units wide (the -28..28 span) and 1 pixel tall.
            for (int p = -14; p <= 14; p++)
            {
                GameObject k = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                k.name = "SubXLine" + p;
                k.SetActive(true);
                k.transform.SetParent(gmePanelXSub.transform.parent);
                k.transform.localScale = new Vector3(1, 1, 1);
                k.GetComponent<Image>().color = labObjDianLuTu.colFront;
                k.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, p * labObjDianLuTu.fScalePixel, 0f);
                k.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 56, 1);
                // The z position is reset after reparenting so the copy lies in the panel plane.
                k.transform.localPosition = new Vector3(k.transform.localPosition.x, k.transform.localPosition.y, 0);
            }
            // Builds 57 vertical lines at x = p * fScalePixel, for p from -28 to 28, each 1 pixel
            // wide and 28 units tall. These are also cloned from gmePanelXSub, but they are placed
            // under gmePanelYSub's parent.
            for (int p = -28; p <= 28; p++)
            {
                GameObject k = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                k.name = "SubYLine" + p;
                k.SetActive(true);
                k.transform.SetParent(gmePanelYSub.transform.parent);
                k.transform.localScale = new Vector3(1, 1, 1);
                k.GetComponent<Image>().color = labObjDianLuTu.colFront;
                k.GetComponent<RectTransform>().anchoredPosition = new Vector3(labObjDianLuTu.fScalePixel * p, 0, 0f);
                k.GetComponent<RectTransform>().sizeDelta = new Vector2(1, labObjDianLuTu.fScalePixel * 28);
                k.transform.localPosition = new Vector3(k.transform.localPosition.x, k.transform.localPosition.y, 0);
            }
        }
        else if (iType == 1)
        {
            // These are running grid indices handed to the next horizontal and next vertical line
            // in child order.
            int NumY = -14;
            int NumX = -28;
            if (labObjDianLuTu.isShowGrid)
            {
                // Three or more children is the only test that the lines already exist. Positions
                // then follow child order. Children 0 and 1 are only recoloured. Children 2 to 30
                // become the horizontal lines from y -14 to 14, and child 31 onward become the
                // vertical lines from x -28. For example, child 2 goes to y = -14 * fScalePixel,
                // child 30 to y = 14 * fScalePixel, and child 31 to x = -28 * fScalePixel.
                if (gmeXYSub.transform.childCount >= 3)
                {
                    for (int p = 0; p < gmeXYSub.transform.childCount; p++)
                    {
                        GameObject g = gmeXYSub.transform.GetChild(p).gameObject;
                        g.GetComponent<Image>().color = labObjDianLuTu.colFront;
                        if (p > 1 && p < 31)
                        {
                            g.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, labObjDianLuTu.fScalePixel * NumY, 0f);
                            g.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 56, 1);
                            g.transform.localPosition = new Vector3(g.transform.localPosition.x, g.transform.localPosition.y, 0);
                            NumY++;
                        }
                        else if (p >= 31)
                        {
                            g.GetComponent<RectTransform>().anchoredPosition = new Vector3(labObjDianLuTu.fScalePixel * NumX, 0, 0f);
                            g.GetComponent<RectTransform>().sizeDelta = new Vector2(1, labObjDianLuTu.fScalePixel * 28);
                            g.transform.localPosition = new Vector3(g.transform.localPosition.x, g.transform.localPosition.y, 0);
                            NumX++;
                        }
                    }
                }
                else
                {
                    // With fewer than three children there are no lines to move, so they are built
                    // exactly as in the iType 0 path.
                    for (int p = -14; p <= 14; p++)
                    {
                        GameObject k = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        k.name = "SubXLine" + p;
                        k.SetActive(true);
                        k.transform.SetParent(gmePanelXSub.transform.parent);
                        k.transform.localScale = new Vector3(1, 1, 1);
                        k.GetComponent<Image>().color = labObjDianLuTu.colFront;
                        k.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, p * labObjDianLuTu.fScalePixel, 0f);
                        k.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 56, 1);
                        k.transform.localPosition = new Vector3(k.transform.localPosition.x, k.transform.localPosition.y, 0);
                    }
                    for (int p = -28; p <= 28; p++)
                    {
                        GameObject k = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        k.name = "SubYLine" + p;
                        k.SetActive(true);
                        k.transform.SetParent(gmePanelYSub.transform.parent);
                        k.transform.localScale = new Vector3(1, 1, 1);
                        k.GetComponent<Image>().color = labObjDianLuTu.colFront;
                        k.GetComponent<RectTransform>().anchoredPosition = new Vector3(labObjDianLuTu.fScalePixel * p, 0, 0f);
                        k.GetComponent<RectTransform>().sizeDelta = new Vector2(1, labObjDianLuTu.fScalePixel * 28);
                        k.transform.localPosition = new Vector3(k.transform.localPosition.x, k.transform.localPosition.y, 0);
                    }
                }
            }
            else
            {
                // The grid is hidden, so lines are removed with the same index-adjusting loop as
                // in iType 0.
                for (int p = 0; p < gmeXYSub.transform.childCount; p++)
                {
                    string name = gmeXYSub.transform.GetChild(p).gameObject.name;
                    if (name.StartsWith("SubXLine") || name.StartsWith("SubYLine"))
                    {
                        GameObject.DestroyImmediate(gmeXYSub.transform.GetChild(p).gameObject);
                        p--;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Empties the element and wire lists held by labObjDianLuTu, then removes that object from
    /// Lab3D.labObjs. Anything else holding these lists sees them empty afterwards.
    /// </summary>
    private void OnDestroy()
    {
        labObjDianLuTu.elecObjs.Clear();
        labObjDianLuTu.wireObjs.Clear();
        Lab3D.labObjs.Remove(labObjDianLuTu);
    }
    /// <summary>
    /// Hides gmePanelDLT, shows gmePanelClient, and centres the view on the content's bounding box.
    /// Elements count as 4 units square around their position, so 2 units of padding on each side.
    /// Starting min at 100 and max at -100 means that with no elements or wires both sums are 0,
    /// which puts the centre at 0.
    /// </summary>
    public void OnButtonMiddleClick()
    {
        gmePanelDLT.SetActive(false);
        gmePanelClient.SetActive(true);
        float maxX = -100;
        float minX = 100;
        float maxY = -100;
        float minY = 100;
        for (int i = 0; i < this.labObjDianLuTu.elecObjs.Count; i++)
        {
            if (this.labObjDianLuTu.elecObjs[i].position.x - 2 < minX)
            {
                minX = this.labObjDianLuTu.elecObjs[i].position.x - 2;
            }
            if (this.labObjDianLuTu.elecObjs[i].position.x + 2 > maxX)
            {
                maxX = this.labObjDianLuTu.elecObjs[i].position.x + 2;
            }
            if (this.labObjDianLuTu.elecObjs[i].position.y - 2 < minY)
            {
                minY = this.labObjDianLuTu.elecObjs[i].position.y - 2;
            }
            if (this.labObjDianLuTu.elecObjs[i].position.y + 2 > maxY)
            {
                maxY = this.labObjDianLuTu.elecObjs[i].position.y + 2;
            }
        }
        // Wire control dots widen the box at their exact coordinates, with no padding.
        for (int i = 0; i < this.labObjDianLuTu.wireObjs.Count; i++)
        {
            for (int j = 0; j < this.labObjDianLuTu.wireObjs[i].JieControlDots.Count; j++)
            {
                Vector2 temp = this.labObjDianLuTu.wireObjs[i].JieControlDots[j];
                if (temp.x < minX)
                {
                    minX = temp.x;
                }
                if (temp.x > maxX)
                {
                    maxX = temp.x;
                }
                if (temp.y < minY)
                {
                    minY = temp.y;
                }
                if (temp.y > maxY)
                {
                    maxY = temp.y;
                }
            }
        }
        // The offset is the negated box midpoint converted to pixels, which moves that midpoint to
        // the panel centre. For example, a single element at (3, 1) gives x from 1 to 5 and y from
        // -1 to 3. At fScalePixel 20 this makes centerX = -0.5 * 6 * 20 = -60 and centerY = -0.5 *
        // 2 * 20 = -20. ReFreshGrid applies the ±28/±14 unit limits whenever it runs.
        centerX = -0.5f * (minX + maxX) * labObjDianLuTu.fScalePixel;
        centerY = -0.5f * (minY + maxY) * labObjDianLuTu.fScalePixel;
        // The centre is copied into labObjDianLuTu so the view offset is kept with that object.
        labObjDianLuTu.fCenterX = centerX;
        labObjDianLuTu.fCenterY = centerY;
        // Both refresh flags are raised here, but this method does not redraw. The element and
        // wire menus are also hidden, since their target may no longer be where it was.
        isNeedReFreshDianLuTu0 = true;
        isNeedReFreshDianLuTu1 = true;
        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);
    }
}
