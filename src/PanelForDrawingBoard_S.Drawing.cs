/*
 * Runs the drawing board every frame. It moves the eraser, pen or text cursor image to the mouse
 * and deletes shapes that the eraser touches. While the mouse is held on the panel, it builds the
 * last entry of drawObjs from the mouse position. Each shape is a parent object under
 * gmePanelForDrawingBoard_Paint that holds instantiated Image pieces: stretched and rotated bars
 * for segments, dots at joints, an arrowhead, or bars with a tiled half-solid texture for dashes.
 * The shape's penDots, penLengths, fLengthAll, rect and vct2Start/vct2End hold its geometry, and
 * the shared isCreated flag decides whether a frame adds new points and pieces or moves the ones
 * made on an earlier drag frame. Erased shapes are copied into operateRecorders as Delete records
 * before their objects are destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    /// <summary>
    /// The cursor-following part runs on every frame; the drawing part runs only while a tool is
    /// chosen and the panel's mouse-down flag is set, and it indexes drawObjs[Count - 1], so the
    /// shape being drawn must already be the last entry.
    /// </summary>
    void Update()
    {
        // Reassigns the board's layer by name on every frame, so it ends up on the DrawingBoard
        // layer whatever changed it in between.
        gameObject.layer = LayerMask.NameToLayer("DrawingBoard");

        #region 橡皮擦、画笔、文本的跟随
        // In eraser mode, the rubber image follows the mouse, and while mouseState is 1 each
        // polyline, line, arrow, rectangle, ellipse or text shape is hit-tested against the mouse.
        if (strCreatType == "橡皮擦")
        {
            gmeImageRubber.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0);

            //清除鼠标擦到的线或文本
            if (Lab3D.mouseState == 1)
            {
                // Walks the shapes by index; a hit removes the entry with RemoveAt, which shifts
                // every later entry down by one.
                for (int i = 0; i < drawObjs.Count; i++)
                {
                    string strType = drawObjs[i].strType;
                    if (strType == "任意折线"
                        || strType == "任意直线"
                        || strType == "两点一方框"
                        || strType == "两点一矩形"
                        || strType == "两点一椭圆"
                        || strType == "文本")
                    {
                        // Set once entry i has been removed, so the text-rectangle test below does
                        // not run against the entry that has moved into index i.
                        bool isRemoved = false;

                        //鼠标在绘图板中的位置
                        gmeForTrans.transform.position = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
                        // Places the helper object at the mouse's world position and reads back
                        // its local position, which gives the mouse in the space of gmeForTrans's
                        // parent for the comparisons below.
                        Vector3 vct3Mouse = gmeForTrans.transform.localPosition;

                        //判断鼠标是否擦到了线上的某一段
                        for (int j = 0; j < drawObjs[i].penDots.Count - 1; j++)
                        {
                            // Projects the mouse onto each consecutive pair of points through
                            // Math3D.GetFootOfLine3D; a shape with fewer than two points skips
                            // this loop.
                            Vector3 v3_Foot = Math3D.GetFootOfLine3D(
                                new Vector3(vct3Mouse.x, vct3Mouse.y, 0),
                                drawObjs[i].penDots[j],
                                drawObjs[i].penDots[j + 1],
                                true);
                            // A hit is any foot point within 7.5 units of the mouse in x and y.
                            // For example, a mouse 5 units off a segment erases the shape, and one
                            // 10 units off does not.
                            if (Vector2.Distance(new Vector2(vct3Mouse.x, vct3Mouse.y), v3_Foot) < 7.5f)
                            {
                                //记录操作，用于撤销
                                OperateRecorder oRd = new OperateRecorder();
                                // The record holds a copy of the shape taken before its objects
                                // are destroyed, so the data outlives the deletion; isClear stays
                                // false for this single-shape delete.
                                oRd.strType = "Delete";
                                oRd.isClear = false;
                                oRd.drawObj.Copy(drawObjs[i]);
                                operateRecorders.Add(oRd);

                                // DestroyImmediate removes the parent and all its pieces at once,
                                // then the list entry goes. The break stops the test of segments
                                // that belong to an entry that no longer exists.
                                DestroyImmediate(drawObjs[i].gmeParent);
                                drawObjs.RemoveAt(i);
                                isRemoved = true;
                                break;
                            }
                        }

                        //文本按其矩形区域判断
                        if (!isRemoved
                            && drawObjs[i].strType == "文本"
                            && vct3Mouse.x > drawObjs[i].rect.xMin
                            && vct3Mouse.x < drawObjs[i].rect.xMax
                            && vct3Mouse.y > drawObjs[i].rect.yMin
                            && vct3Mouse.y < drawObjs[i].rect.yMax)
                        {
                            //记录操作，用于撤销
                            OperateRecorder oRd = new OperateRecorder();
                            // Text can also be erased by a mouse inside its rect. The bounds are
                            // strict, so a mouse exactly on an edge does not count. The delete is
                            // recorded and destroyed the same way as a segment hit.
                            oRd.strType = "Delete";
                            oRd.isClear = false;
                            oRd.drawObj.Copy(drawObjs[i]);
                            operateRecorders.Add(oRd);

                            // No break is needed here, because this is the last test for entry i.
                            DestroyImmediate(drawObjs[i].gmeParent);
                            drawObjs.RemoveAt(i);
                            isRemoved = true;
                        }
                    }
                }
            }
        }
        else if (strCreatType == "任意折线")
        {
            // Pen mode only moves the pen cursor image here; strokes are built further down.
            gmeImagePen.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0);
        }
        else if (strCreatType == "文本")
        {
            // In text mode, the text cursor image follows the mouse.
            gmeImageText.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0);

            //文本图标的大小跟随线宽
            if (Mathf.Abs(fWidthNow - 1f * fWidthXiShu) < 0.1)
            {
                // The icon scale follows the width only when the width is 1, 2.5 or 4.5 times
                // fWidthXiShu, within 0.1. For example, with fWidthXiShu at 2, a width of 5 gives
                // scale 1 and 9 gives 1.6; any other width keeps the previous scale.
                gmeImageText.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
            }
            else if (Mathf.Abs(fWidthNow - 2.5f * fWidthXiShu) < 0.1)
            {
                gmeImageText.transform.localScale = new Vector3(1, 1, 1);
            }
            else if (Mathf.Abs(fWidthNow - 4.5f * fWidthXiShu) < 0.1)
            {
                gmeImageText.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            }
        }
        #endregion

        // Nothing is drawn without a chosen tool or a mouse-down on the panel, so the shape code
        // below can assume a drag is in progress.
        if (strCreatType == string.Empty || isPanelForDrawingBoardMouseDown == false)
        {
            return;
        }

        //虚线每一节的长度
        fBrokenWithWidth = fBroken * Mathf.Pow(fWidthNow, 0.333f);

        #region 画线
        //--1-画任意折线----------
        if (strCreatType == "任意折线")
        {
            // On the first frame of a freehand stroke, this records the start point with a zero
            // length and creates the stroke's parent. It also stamps a round dot at the start,
            // with x and y scale twice the width.
            if (drawObjs[drawObjs.Count - 1].penDots.Count == 0)
            {
                //为鼠标增加一个点，也就是增加一条新线的起始点
                drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));

                //新增对象，新增线段的长度
                drawObjs[drawObjs.Count - 1].penLengths.Add(0);

                //这条线的父物体
                GameObject gmeParent = new GameObject("Line" + drawObjs[drawObjs.Count - 1].iNumber);
                // The parent sits at local zero with scale 1, so children placed by world position
                // and sized by length divided by the panel's lossyScale.x keep those sizes.
                gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeParent.transform.localPosition = Vector3.zero;
                gmeParent.transform.localScale = new Vector3(1, 1, 1);
                drawObjs[drawObjs.Count - 1].gmeParent = gmeParent;

                //起始点的圆点
                GameObject gmeDot = Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                gmeDot.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                gmeDot.transform.position = drawObjs[drawObjs.Count - 1].penDots[0];
                gmeDot.transform.localScale = new Vector3(2 * fWidthNow, 2 * fWidthNow, 1);
                gmeDot.GetComponent<Image>().color = colNow;
                // isCreated is set on the stroke's first point here, unlike the two-point tools,
                // which set it only after their first move.
                gmeDot.SetActive(true);

                //该点已经创建
                isCreated = true;
            }
            else if (Lab3D.mouseX != drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1].x
                || Lab3D.mouseY != drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1].y
                )
            {
                //鼠标位置已经改变，则新增一个点。
                drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));

                // This runs only when the mouse has moved since the last point, so a still mouse
                // adds no zero-length segment. The new segment runs from the previous point to the
                // mouse.
                Vector2 vct2Start = drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 2];
                Vector2 vct2End = drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1];
                float fLength = Vector2.Distance(vct2Start, vct2End);
                // The segment's direction in radians turns the bar around z so that it lies along
                // the segment.
                float fRad = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y);
                // Mathf.Rad2Deg is 180/π and turns radians into degrees for the z rotation.
                float fAngle = fRad * Mathf.Rad2Deg;

                if (strLineType == "实线")
                {
                    // A solid segment is one full bar centred on the midpoint. Its x scale is the
                    // length divided by the paint panel's world x scale, which turns a world
                    // distance into the parent's local units, and its y scale is the width.
                    // Example: a 30-unit segment on a panel with lossyScale.x 0.5 gets x scale 60.
                    GameObject gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                    gmeLine.transform.position = (vct2Start + vct2End) / 2;
                    gmeLine.GetComponent<Image>().color = colNow;
                    gmeLine.SetActive(true);
                    gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                    gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (strLineType == "虚线")
                {
                    //线段起点和终点在虚线节中的位置
                    float fStart = drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth;
                    // For dashes, fBrokenWithWidth is one dash period, drawn in its first half and
                    // blank in its second. It grows with the cube root of the width, so a width of
                    // 8 gives about 2 × fBroken. fStart and fEnd are the segment's ends in periods
                    // along the whole stroke; their integer parts pick the period and the Rest
                    // parts give the phase within it.
                    int iStart = (int)fStart;
                    float fStartRest = fStart - iStart;
                    float fEnd = (drawObjs[drawObjs.Count - 1].fLengthAll + fLength) / fBrokenWithWidth;
                    int iEnd = (int)fEnd;
                    float fEndRest = fEnd - iEnd;

                    // A segment shorter than one period is drawn as at most one plain bar piece;
                    // longer segments use the tiled texture in the else branch.
                    if (fEnd - fStart < 1)
                    {
                        if (iStart == iEnd)
                        {
                            // Both ends are in the same period and the end phase is at most 0.5.
                            // Because the start phase is no larger, the whole segment lies in the
                            // drawn half. Example: period 10, stroke length so far 21 and a 3-unit
                            // segment give phases 0.1 and 0.4.
                            if (fEndRest <= 0.5f)
                            {
                                //整段都在虚线的实心部分
                                GameObject gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                                gmeLine.transform.position = (vct2Start + vct2End) / 2;
                                gmeLine.GetComponent<Image>().color = colNow;
                                gmeLine.SetActive(true);
                                gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                                gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                            }
                            else if (fStartRest < 0.5f)
                            {
                                //前一部分在虚线的实心部分
                                GameObject gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                // The segment starts in the drawn half and ends in the blank half,
                                // so only the part up to phase 0.5 is drawn. Because fEndRest −
                                // fStartRest equals fLength / period here, the x scale reduces to
                                // period × (0.5 − fStartRest), centred half that distance from the
                                // start. Example: period 10, length so far 23, segment 5 gives
                                // phases 0.3 and 0.8 and a 2-unit piece. When both phases are 0.5
                                // or more, nothing is drawn.
                                gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                                gmeLine.transform.position = new Vector3(
                                    vct2Start.x + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Cos(fRad),
                                    vct2Start.y + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Sin(fRad),
                                    0);
                                gmeLine.GetComponent<Image>().color = colNow;
                                gmeLine.SetActive(true);
                                gmeLine.transform.localScale = new Vector3(fLength / (fEndRest - fStartRest) * (0.5f - fStartRest) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                                gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                            }
                        }
                        else
                        {
                            //后一部分进入了新的一节
                            GameObject gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            // The segment crosses into the next period, so the piece from that
                            // period boundary to the end point is drawn. With iEnd = iStart + 1,
                            // fEnd − fStart is 1 + fEndRest − fStartRest, so the x scale reduces
                            // to period × fEndRest, centred half that distance back from the end.
                            // Example: period 10, length so far 28, segment 4 gives phases 0.8 and
                            // 0.2 and a 2-unit piece.
                            gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                            gmeLine.transform.position = new Vector3(
                                vct2End.x - fBrokenWithWidth * fEndRest / 2 * Mathf.Cos(fRad),
                                vct2End.y - fBrokenWithWidth * fEndRest / 2 * Mathf.Sin(fRad),
                                0);
                            gmeLine.GetComponent<Image>().color = colNow;
                            gmeLine.SetActive(true);
                            gmeLine.transform.localScale = new Vector3(fLength / (1 + fEndRest - fStartRest) * fEndRest / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                            gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        }
                    }
                    else
                    {
                        //线段较长，用半实半空的贴图平铺
                        GameObject gmeLine = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                        gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                        gmeLine.transform.position = (vct2Start + vct2End) / 2;
                        gmeLine.GetComponent<Image>().color = colNow;
                        gmeLine.SetActive(true);
                        gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                        gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        // Each bar gets its own Material instance, so setting tiling and offset
                        // does not change the prefab's shared material or other bars.
                        Material mat = new Material(gmeLine.GetComponent<Image>().material);
                        mat.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1);
                        int iOffset = (int)(drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth);
                        float fOffset = drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth - iOffset;
                        mat.mainTextureOffset = new Vector2(fOffset, 1);
                        gmeLine.GetComponent<Image>().material = mat;
                    }
                }

                //新增线段的长度
                drawObjs[drawObjs.Count - 1].penLengths.Add(fLength);
                // This bookkeeping comes after drawing because the dash phases above need
                // fLengthAll as it was before this segment.
                drawObjs[drawObjs.Count - 1].fLengthAll += fLength;

                //实线在拐点处补一个圆点
                if (strLineType == "实线")
                {
                    // A solid stroke gets a dot at each new point, so the bar ends join without
                    // gaps at bends.
                    GameObject gmeDot = Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                    gmeDot.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                    gmeDot.transform.position = vct2End;
                    gmeDot.transform.localScale = new Vector3(2 * fWidthNow, 2 * fWidthNow, 1);
                    gmeDot.GetComponent<Image>().color = colNow;
                    gmeDot.SetActive(true);
                }
            }
        }
        //-----------2-画直线--------------
        else if (strCreatType == "任意直线")
        {
            // For a straight line, the first frame only records the start point, a zero length and
            // the parent; nothing is drawn until the mouse moves.
            if (drawObjs[drawObjs.Count - 1].penDots.Count == 0)
            {
                //为鼠标增加一个点，也就是增加一条新直线的起始点
                drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));

                //新增对象，新增直线的长度
                drawObjs[drawObjs.Count - 1].penLengths.Add(0);

                //这条线的父物体
                GameObject gmeParent = new GameObject("Line" + drawObjs[drawObjs.Count - 1].iNumber);
                gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeParent.transform.localPosition = Vector3.zero;
                gmeParent.transform.localScale = new Vector3(1, 1, 1);
                drawObjs[drawObjs.Count - 1].gmeParent = gmeParent;
            }
            else if (Lab3D.mouseX != drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1].x
                || Lab3D.mouseY != drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1].y
                )
            {
                //第二个点已创建则移动它，否则新增
                if (isCreated)
                {
                    // Once isCreated is true, the second point is overwritten in place, so penDots
                    // stays at two points. Before that, on the first move, the point is appended.
                    // This relies on isCreated being false when the shape begins.
                    drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1] = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
                }
                else
                {
                    drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                }

                // With two points, the start is always penDots[0] and the end is the mouse.
                Vector2 vct2Start = drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 2];
                Vector2 vct2End = drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1];
                float fLength = Vector2.Distance(vct2Start, vct2End);
                float fRad = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y);
                float fAngle = fRad * Mathf.Rad2Deg;

                if (isCreated == false)
                {
                    // The length is added only on the first move, so penLengths keeps that
                    // first-move length while the line is dragged further.
                    drawObjs[drawObjs.Count - 1].penLengths.Add(fLength);
                }

                if (strLineType == "实线")
                {
                    GameObject gmeLine;
                    if (isCreated)
                    {
                        // On later frames, child 0, the bar made on the first move, is reused
                        // instead of creating a new bar each frame.
                        gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    }
                    gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                    gmeLine.transform.position = (vct2Start + vct2End) / 2;
                    gmeLine.GetComponent<Image>().color = colNow;
                    gmeLine.SetActive(true);
                    // The sizing is the same as a freehand solid bar: length over the panel's
                    // world x scale, with the width in y.
                    gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                    gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (strLineType == "虚线")
                {
                    GameObject gmeLine;
                    if (isCreated)
                    {
                        gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        // A dashed straight line always uses the tiled half texture, whatever its
                        // length, with no short-segment cases.
                        gmeLine = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    }
                    gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                    gmeLine.transform.position = (vct2Start + vct2End) / 2;
                    gmeLine.GetComponent<Image>().color = colNow;
                    gmeLine.SetActive(true);
                    gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                    gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                    Material mat = new Material(gmeLine.GetComponent<Image>().material);
                    // A new material is built and assigned on every drag frame; its offset comes
                    // from fLengthAll, which this branch does not add to.
                    mat.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1);
                    int iOffset = (int)(drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth);
                    float fOffset = drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth - iOffset;
                    mat.mainTextureOffset = new Vector2(fOffset, 1);
                    gmeLine.GetComponent<Image>().material = mat;
                }

                //直接可以创建
                isCreated = true;

                // The two end points are kept in vct2Start and vct2End as well as in penDots.
                drawObjs[drawObjs.Count - 1].vct2Start = drawObjs[drawObjs.Count - 1].penDots[0];
                drawObjs[drawObjs.Count - 1].vct2End = drawObjs[drawObjs.Count - 1].penDots[1];
            }
        }
        //-----------3-画箭头--------------
        else if (strCreatType == "两点一方框")
        {
            // This tool draws a shaft plus an arrowhead at the second point; its first frame
            // matches the straight line's.
            if (drawObjs[drawObjs.Count - 1].penDots.Count == 0)
            {
                //为鼠标增加一个点，也就是增加一条新箭头的起始点
                drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));

                //新增对象，新增箭头的长度
                drawObjs[drawObjs.Count - 1].penLengths.Add(0);

                //这条线的父物体
                GameObject gmeParent = new GameObject("Line" + drawObjs[drawObjs.Count - 1].iNumber);
                gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeParent.transform.localPosition = Vector3.zero;
                gmeParent.transform.localScale = new Vector3(1, 1, 1);
                drawObjs[drawObjs.Count - 1].gmeParent = gmeParent;
            }
            else if (Lab3D.mouseX != drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1].x
                || Lab3D.mouseY != drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1].y
                )
            {
                //第二个点已创建则移动它，否则新增
                if (isCreated)
                {
                    drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1] = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
                }
                else
                {
                    drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                }

                Vector2 vct2Start = drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 2];
                Vector2 vct2End = drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1];
                // vct2Arrow keeps the mouse point as the tip, while vct2End is shortened below.
                Vector2 vct2Arrow = drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1];

                //线身比两点的距离短一些，给箭头留出位置
                float fLength = Vector2.Distance(vct2Start, vct2End) - 10;
                // The shaft stops 10 units short of the tip to leave room for the head, and is at
                // least 1 unit long. Example: start (0,0) and mouse (30,40) give distance 50,
                // shaft 40 and end (24,32); an 8-unit drag gives a 1-unit shaft.
                if (fLength <= 0)
                {
                    fLength = 1;
                }
                // Moves the shaft end along the start-to-tip direction to the clamped length, so
                // the shaft and head share one angle.
                vct2End = vct2Start + (vct2Arrow - vct2Start).normalized * fLength;
                float fRad = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y);
                float fAngle = fRad * Mathf.Rad2Deg;

                if (isCreated == false)
                {
                    // As with the straight line, only the first-move shaft length is stored.
                    drawObjs[drawObjs.Count - 1].penLengths.Add(fLength);
                }

                if (strLineType == "实线")
                {
                    GameObject gmeLine;
                    if (isCreated)
                    {
                        // Children are found by creation order: 0 is the shaft and 1 the head, so
                        // any extra child added before them would break reuse.
                        gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    }
                    gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                    gmeLine.transform.position = (vct2Start + vct2End) / 2;
                    gmeLine.GetComponent<Image>().color = colNow;
                    gmeLine.SetActive(true);
                    gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                    gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (strLineType == "虚线")
                {
                    GameObject gmeLine;
                    if (isCreated)
                    {
                        gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        gmeLine = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    }
                    gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                    gmeLine.transform.position = (vct2Start + vct2End) / 2;
                    gmeLine.GetComponent<Image>().color = colNow;
                    gmeLine.SetActive(true);
                    gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                    gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                    Material mat = new Material(gmeLine.GetComponent<Image>().material);
                    mat.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1);
                    int iOffset = (int)(drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth);
                    float fOffset = drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth - iOffset;
                    mat.mainTextureOffset = new Vector2(fOffset, 1);
                    gmeLine.GetComponent<Image>().material = mat;
                }

                //箭头
                GameObject gmeArrow;
                if (isCreated)
                {
                    // Reuses the head made on the first move.
                    gmeArrow = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(1).gameObject;
                }
                else
                {
                    gmeArrow = Instantiate(gmeImageBaseArrow, Vector3.zero, Quaternion.identity);
                }
                gmeArrow.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                // The head sits on the tip, turned like the shaft. Its size is 1.2 times the width
                // to the power 0.3, so width 1 gives 1.2.
                gmeArrow.transform.position = vct2Arrow;
                gmeArrow.GetComponent<Image>().color = colNow;
                gmeArrow.SetActive(true);
                gmeArrow.transform.localScale = new Vector3(1.2f * Mathf.Pow(fWidthNow, 0.3f), 1.2f * Mathf.Pow(fWidthNow, 0.3f), 1);
                gmeArrow.transform.eulerAngles = new Vector3(0, 0, fAngle);

                //该点直接就可以创建
                isCreated = true;

                // The two end points are stored the same way as for the straight line; vct2End is
                // the tip, not the shortened shaft end.
                drawObjs[drawObjs.Count - 1].vct2Start = drawObjs[drawObjs.Count - 1].penDots[0];
                drawObjs[drawObjs.Count - 1].vct2End = drawObjs[drawObjs.Count - 1].penDots[1];
            }
        }
        //-----4-画方形（类型：两点一矩形）---
        else if (strCreatType == "两点一矩形")
        {
            // For a rectangle, the first frame records the first corner and creates the parent;
            // penLengths gets no initial zero here.
            if (drawObjs[drawObjs.Count - 1].penDots.Count == 0)
            {
                //为鼠标增加一个点，也就是增加一条新方形的起始点
                drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));

                //这个方形的父物体
                GameObject gmeParent = new GameObject("Line" + drawObjs[drawObjs.Count - 1].iNumber);
                gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeParent.transform.localPosition = Vector3.zero;
                gmeParent.transform.localScale = new Vector3(1, 1, 1);
                drawObjs[drawObjs.Count - 1].gmeParent = gmeParent;
            }
            else if (Lab3D.mouseX != drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1].x
                || Lab3D.mouseY != drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1].y
                )
            {
                //--四个角的四个点来保存矩形的位置信息--
                if (isCreated)
                {
                    // The four corners go round the rectangle: [0] is the first click, [1] has the
                    // first x and the mouse y, [2] is the mouse, and [3] has the mouse x and the
                    // first y. After the first move, Count−3 to Count−1 are indices 1 to 3, and
                    // they are rewritten in place.
                    Vector2 vct2First = drawObjs[drawObjs.Count - 1].penDots[0];
                    drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 3] = new Vector2(vct2First.x, Lab3D.mouseY);
                    drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 2] = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
                    drawObjs[drawObjs.Count - 1].penDots[drawObjs[drawObjs.Count - 1].penDots.Count - 1] = new Vector2(Lab3D.mouseX, vct2First.y);
                }
                else
                {
                    // The first move appends the three corners after the first click, giving four
                    // points.
                    Vector2 vct2First = drawObjs[drawObjs.Count - 1].penDots[0];
                    //添加第二个点
                    drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(vct2First.x, Lab3D.mouseY));
                    //添加第三个点
                    drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                    //添加第四个点
                    drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, vct2First.y));
                }

                //四条边
                for (int i = 0; i < 4; i++)
                {
                    // Edge i joins corner i to corner i + 1, and edge 3 closes back to corner 0.
                    Vector2 vct2Start = drawObjs[drawObjs.Count - 1].penDots[i];
                    Vector2 vct2End;
                    if (i == 3)
                    {
                        vct2End = drawObjs[drawObjs.Count - 1].penDots[0];
                    }
                    else
                    {
                        vct2End = drawObjs[drawObjs.Count - 1].penDots[i + 1];
                    }
                    float fLength = Vector2.Distance(vct2Start, vct2End);
                    float fRad = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y);
                    float fAngle = fRad * Mathf.Rad2Deg;

                    if (isCreated == false)
                    {
                        // The four edge lengths are appended once, on the first move.
                        drawObjs[drawObjs.Count - 1].penLengths.Add(fLength);
                    }

                    if (strLineType == "实线")
                    {
                        GameObject gmeLine;
                        if (isCreated)
                        {
                            // On later frames, child i is edge i.
                            gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(i).gameObject;
                        }
                        else
                        {
                            gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                        }
                        gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                        gmeLine.transform.position = (vct2Start + vct2End) / 2;
                        gmeLine.GetComponent<Image>().color = colNow;
                        gmeLine.SetActive(true);
                        // Each edge is lengthened by one width, half at each end because it is
                        // centred, so adjacent edges overlap and fill the corners. Example: width
                        // 4 and a 50-unit edge give a 54-unit bar.
                        gmeLine.transform.localScale = new Vector3((fLength + fWidthNow) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                        gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                    }
                    else if (strLineType == "虚线")
                    {
                        GameObject gmeLine;
                        if (isCreated)
                        {
                            gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(i).gameObject;
                        }
                        else
                        {
                            gmeLine = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                        }
                        gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                        gmeLine.transform.position = (vct2Start + vct2End) / 2;
                        gmeLine.GetComponent<Image>().color = colNow;
                        gmeLine.SetActive(true);
                        // Dashed edges get the same extension and are always tiled with the half
                        // texture.
                        gmeLine.transform.localScale = new Vector3((fLength + fWidthNow) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                        gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        Material mat = new Material(gmeLine.GetComponent<Image>().material);
                        mat.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1);
                        int iOffset = (int)(drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth);
                        float fOffset = drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth - iOffset;
                        mat.mainTextureOffset = new Vector2(fOffset, 1);
                        gmeLine.GetComponent<Image>().material = mat;
                    }
                }

                //该点直接就可以创建
                isCreated = true;

                //--矩形的区域（第一个点和第三个点）--
                drawObjs[drawObjs.Count - 1].rect.xMin = drawObjs[drawObjs.Count - 1].penDots[0].x;
                // rect is set from corners 0 and 2, minimums first. Dragging up or left leaves a
                // negative width or height, because Rect's min and max setters do not reorder.
                drawObjs[drawObjs.Count - 1].rect.yMin = drawObjs[drawObjs.Count - 1].penDots[0].y;
                drawObjs[drawObjs.Count - 1].rect.xMax = drawObjs[drawObjs.Count - 1].penDots[2].x;
                drawObjs[drawObjs.Count - 1].rect.yMax = drawObjs[drawObjs.Count - 1].penDots[2].y;
            }
        }
        //--5-画椭圆（类型：两点一椭圆）--------
        else if (strCreatType == "两点一椭圆")
        {
            // For an ellipse, the first click is stored as one corner of the bounding rect and as
            // the first point. Movement is then detected against that corner, not against the last
            // point.
            if (drawObjs[drawObjs.Count - 1].penDots.Count == 0)
            {
                //椭圆外接矩形的起始角
                drawObjs[drawObjs.Count - 1].rect.xMin = Lab3D.mouseX;
                // The rect's other corner is filled in on the first move.
                drawObjs[drawObjs.Count - 1].rect.yMin = Lab3D.mouseY;

                //为鼠标增加一个点，也就是增加一条新椭圆的起始点
                drawObjs[drawObjs.Count - 1].penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));

                //这个椭圆的父物体
                GameObject gmeParent = new GameObject("Line" + drawObjs[drawObjs.Count - 1].iNumber);
                gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeParent.transform.localPosition = Vector3.zero;
                gmeParent.transform.localScale = new Vector3(1, 1, 1);
                drawObjs[drawObjs.Count - 1].gmeParent = gmeParent;
            }
            else if (Lab3D.mouseX != drawObjs[drawObjs.Count - 1].rect.xMin
                || Lab3D.mouseY != drawObjs[drawObjs.Count - 1].rect.yMin)
            {
                //椭圆外接矩形的另一角
                drawObjs[drawObjs.Count - 1].rect.xMax = Lab3D.mouseX;
                // The mouse becomes the opposite corner of the bounding rect.
                drawObjs[drawObjs.Count - 1].rect.yMax = Lab3D.mouseY;

                int iEllipseCount = 120;
                Rect rect = drawObjs[drawObjs.Count - 1].rect;
                // CreatEllipsePoints gets 120, the rect's centre and its half width and height;
                // the loop below draws whatever penDots holds after that call as a closed outline.
                CreatEllipsePoints(drawObjs[drawObjs.Count - 1], iEllipseCount, rect.center, rect.width / 2, rect.height / 2);
                //计算新的点，总长度重新累计
                drawObjs[drawObjs.Count - 1].fLengthAll = 0;

                // fLengthAll is reset just above because the outline is rebuilt on every drag
                // frame, so dash phases start from 0 at the first point and build up along it.
                for (int i = 0; i < drawObjs[drawObjs.Count - 1].penDots.Count; i++)
                {
                    Vector2 vct2Start = drawObjs[drawObjs.Count - 1].penDots[i];
                    Vector2 vct2End;
                    // The last point joins back to the first to close the outline.
                    if (i == drawObjs[drawObjs.Count - 1].penDots.Count - 1)
                    {
                        vct2End = drawObjs[drawObjs.Count - 1].penDots[0];
                    }
                    else
                    {
                        vct2End = drawObjs[drawObjs.Count - 1].penDots[i + 1];
                    }
                    float fLength = Vector2.Distance(vct2Start, vct2End);
                    float fRad = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y);
                    float fAngle = fRad * Mathf.Rad2Deg;

                    if (strLineType == "实线")
                    {
                        GameObject gmeLine;
                        if (isCreated)
                        {
                            // For solid outlines, the children alternate bar then dot, so segment
                            // i is child 2i and its dot is child 2i + 1. Reuse assumes the same
                            // point count as on the first drag frame, after which isCreated is
                            // true.
                            gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(i * 2).gameObject;
                        }
                        else
                        {
                            gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                        }
                        gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                        gmeLine.transform.position = (vct2Start + vct2End) / 2;
                        gmeLine.GetComponent<Image>().color = colNow;
                        gmeLine.SetActive(true);
                        // Sizing follows the freehand solid bar.
                        gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                        gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                    }
                    else if (strLineType == "虚线")
                    {
                        //线段起点和终点在虚线节中的位置
                        float fStart = drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth;
                        int iStart = (int)fStart;
                        float fStartRest = fStart - iStart;
                        float fEnd = (drawObjs[drawObjs.Count - 1].fLengthAll + fLength) / fBrokenWithWidth;
                        int iEnd = (int)fEnd;
                        float fEndRest = fEnd - iEnd;

                        if (fEnd - fStart < 1)
                        {
                            if (iStart == iEnd)
                            {
                                if (fEndRest <= 0.5f)
                                {
                                    //整段都在虚线的实心部分
                                    GameObject gmeLine;
                                    if (isCreated)
                                    {
                                        // Dashed outlines have no dots, so segment i is child i.
                                        gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(i).gameObject;
                                    }
                                    else
                                    {
                                        gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                    }
                                    gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                                    gmeLine.transform.position = (vct2Start + vct2End) / 2;
                                    gmeLine.GetComponent<Image>().color = colNow;
                                    gmeLine.SetActive(true);
                                    gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                                    gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                                }
                                else if (fStartRest >= 0.5f)
                                {
                                    //整段都在虚线的空白部分，用透明的线占位
                                    GameObject gmeLine;
                                    if (isCreated)
                                    {
                                        gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(i).gameObject;
                                    }
                                    else
                                    {
                                        gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                    }
                                    gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                                    gmeLine.transform.position = (vct2Start + vct2End) / 2;
                                    // Unlike the freehand stroke, a segment that lies wholly in a
                                    // blank half still gets an object, made transparent, so each
                                    // segment keeps its own child and child i stays segment i on
                                    // later frames. Its scale and angle are left as they were.
                                    gmeLine.GetComponent<Image>().color = new Color(0, 0, 0, 0);
                                    gmeLine.SetActive(true);
                                }
                                else
                                {
                                    //前一部分在虚线的实心部分
                                    GameObject gmeLine;
                                    if (isCreated)
                                    {
                                        // The part from the start up to phase 0.5 is drawn, sized
                                        // as in the freehand case.
                                        gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(i).gameObject;
                                    }
                                    else
                                    {
                                        gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                    }
                                    gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                                    gmeLine.transform.position = new Vector3(
                                        vct2Start.x + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Cos(fRad),
                                        vct2Start.y + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Sin(fRad),
                                        0);
                                    gmeLine.GetComponent<Image>().color = colNow;
                                    gmeLine.SetActive(true);
                                    gmeLine.transform.localScale = new Vector3(fLength / (fEndRest - fStartRest) * (0.5f - fStartRest) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                                    gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                                }
                            }
                            else
                            {
                                //后一部分进入了新的一节
                                GameObject gmeLine;
                                if (isCreated)
                                {
                                    // The part from the period boundary to the end is drawn, sized
                                    // as in the freehand case.
                                    gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(i).gameObject;
                                }
                                else
                                {
                                    gmeLine = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                }
                                gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                                gmeLine.transform.position = new Vector3(
                                    vct2End.x - fBrokenWithWidth * fEndRest / 2 * Mathf.Cos(fRad),
                                    vct2End.y - fBrokenWithWidth * fEndRest / 2 * Mathf.Sin(fRad),
                                    0);
                                gmeLine.GetComponent<Image>().color = colNow;
                                gmeLine.SetActive(true);
                                gmeLine.transform.localScale = new Vector3(fLength / (1 + fEndRest - fStartRest) * fEndRest / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                                gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                            }
                        }
                        else
                        {
                            //线段较长，用半实半空的贴图平铺
                            GameObject gmeLine;
                            if (isCreated)
                            {
                                // Long segments reuse child i and get a fresh material with tiling
                                // and offset as in the freehand case.
                                gmeLine = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(i).gameObject;
                            }
                            else
                            {
                                gmeLine = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                            }
                            gmeLine.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                            gmeLine.transform.position = (vct2Start + vct2End) / 2;
                            gmeLine.GetComponent<Image>().color = colNow;
                            gmeLine.SetActive(true);
                            gmeLine.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1);
                            gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                            // The old material is kept so it can be destroyed after the
                            // replacement is assigned.
                            Material matOld = gmeLine.GetComponent<Image>().material;
                            Material mat = new Material(matOld);
                            mat.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1);
                            int iOffset = (int)(drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth);
                            float fOffset = drawObjs[drawObjs.Count - 1].fLengthAll / fBrokenWithWidth - iOffset;
                            mat.mainTextureOffset = new Vector2(fOffset, 1);
                            gmeLine.GetComponent<Image>().material = mat;
                            // Frees a material made on an earlier frame, but skips it when it is
                            // either prefab's material, which new bars still share.
                            if (isCreated && matOld != gmeImageBaseHalf.GetComponent<Image>().material && matOld != gmeImageBaseFull.GetComponent<Image>().material)
                            {
                                Destroy(matOld);
                            }
                        }
                    }

                    // A length is appended for every segment on every drag frame. fLengthAll
                    // accumulates the outline length that the next segment's dash phase needs.
                    drawObjs[drawObjs.Count - 1].penLengths.Add(fLength);
                    drawObjs[drawObjs.Count - 1].fLengthAll += fLength;

                    //实线在每个点处补一个圆点
                    if (strLineType == "实线")
                    {
                        GameObject gmeDot;
                        if (isCreated)
                        {
                            gmeDot = drawObjs[drawObjs.Count - 1].gmeParent.transform.GetChild(i * 2 + 1).gameObject;
                        }
                        else
                        {
                            gmeDot = Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                        }
                        gmeDot.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                        gmeDot.transform.position = vct2End;
                        // A dot at the end of each segment covers the joint; here only the dot's x
                        // scale is divided by the panel's world scale.
                        gmeDot.transform.localScale = new Vector3(2 * fWidthNow / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, 2 * fWidthNow, 1);
                        gmeDot.GetComponent<Image>().color = colNow;
                        gmeDot.SetActive(true);
                    }
                }

                //该点直接就可以创建
                isCreated = true;
            }
        }
        #endregion
    }
}
