/*
 * Rebuilds the on-screen graphics of one drawn stroke from the data held in a DrawObject. ReFresh
 * first destroys the stroke's previous parent object, then picks a branch by the stroke's type
 * string. Each drawing branch creates a fresh parent under the paint panel and clones hidden
 * templates (full bar, dashed bar, dot, arrowhead, or an input field), placing, scaling and
 * rotating each clone in that parent's local space. While drawing, the polyline, arrow and
 * rectangle branches rebuild the stroke's per-segment length list and running total. The ellipse
 * branch resets only the running total. The dashed-line code reads the running total segment by
 * segment, so the dash pattern carries on from one segment to the next. The first branch whose
 * type matches does the drawing and ends the method.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{

    #region 杂乱无章的代码

    /// <summary>
    ///     刷新 重新画一笔
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFresh(DrawObject drawObj = null)
    {
        // A null object leaves everything untouched: nothing is destroyed and nothing is drawn.
        if (drawObj == null) return;

        //删除旧的笔迹
        if (drawObj.gmeParent != null)
        {
            // DestroyImmediate removes the old stroke at once rather than at the end of the frame,
            // so the old and new parent never sit side by side under the panel. This runs before
            // the type check, so an object with a null or unmatched type loses its old graphics
            // and gets nothing drawn in their place.
            DestroyImmediate(drawObj.gmeParent);
        }

        string strType = drawObj.strType; //类型 画笔还是 形状

        if (strType == null) return;

        #region 带圈点的折线

        if (strType == ZString.DPenQuanDian)
        {
            // The length list is rebuilt on each redraw: a leading 0 for the first point, then one
            // entry per segment appended in the loop, so entry i holds the length of the segment
            // ending at point i. fLengthAll restarts at 0 because each dashed segment reads its
            // phase from it.
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0);
            drawObj.fLengthAll = 0;

            // All pieces below are parented to this one object, so destroying it, as the top of
            // the method does on the next redraw, removes the whole stroke.
            GameObject gmeParent = new GameObject(ZString.DLineParent + drawObj.iNumber);
            gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            // Zero local offset and unit scale let the penDots values, used directly as the
            // children's local positions, map straight into the panel's space.
            gmeParent.transform.localPosition = Vector3.zero;
            gmeParent.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParent;

            //起点的圈点
            GameObject gmePoint = Instantiate<GameObject>(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
            gmePoint.transform.SetParent(drawObj.gmeParent.transform);
            // penDots[0] is read before any count check, so this type needs at least one point.
            // With a single point the loop never runs and only this dot is drawn.
            gmePoint.transform.localPosition = drawObj.penDots[0];
            // The dot is scaled to twice the stroke width on both axes, while the bars below use
            // the width for their thickness.
            gmePoint.transform.localScale = new Vector3(drawObj.fWidth * 2, drawObj.fWidth * 2, 1);
            gmePoint.GetComponent<Image>().color = drawObj.col;
            gmePoint.SetActive(true);

            for (int i = 1; i < drawObj.penDots.Count; i++)
            {
                //定义两个点 分别是上个点 和这个点
                Vector2 Vct2FirstPoint = drawObj.penDots[i - 1];
                Vector2 Vct2SecondPoint = drawObj.penDots[i];

                //计算两点的距离
                float fDistanceNow = Vector2.Distance(Vct2FirstPoint, Vct2SecondPoint);

                //计算两点的角度
                float fAngleOfTwoPoint = Math3D.XYToRad(Vct2SecondPoint.x - Vct2FirstPoint.x,
                    Vct2SecondPoint.y - Vct2FirstPoint.y);
                // The angle is treated as radians, since it is fed to Cos and Sin further down,
                // and it is converted to degrees only for the z rotation.
                float fAngle = fAngleOfTwoPoint * Mathf.Rad2Deg;

                if (drawObj.strLineType == ZString.DShiXin)
                {
                    //实线 中间一个矩形
                    GameObject gmeJuXing = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeJuXing.transform.SetParent(drawObj.gmeParent.transform);
                    // The bar sits at the segment midpoint, is stretched along x to the segment
                    // length and along y to the stroke width, and is then rotated to the segment's
                    // direction, so it spans from one point to the next.
                    gmeJuXing.transform.localPosition = (Vct2FirstPoint + Vct2SecondPoint) / 2;
                    gmeJuXing.GetComponent<Image>().color = drawObj.col;
                    gmeJuXing.SetActive(true);
                    gmeJuXing.transform.localScale = new Vector3(fDistanceNow, drawObj.fWidth, 1);
                    gmeJuXing.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (drawObj.strLineType == ZString.DXuXian)
                {
                    //虚线 起点和终点落在第几个虚线单位
                    float fStart = drawObj.fLengthAll / fBrokenWithWidth;
                    // Lengths are measured in dash units of fBrokenWithWidth. The integer part
                    // tells which unit a position falls in, and the fraction tells where inside
                    // it. Fractions up to 0.5 are the drawn half. Example with unit 20: a running
                    // length of 4 gives fStart 0.2, and a segment of 10 gives fEnd 0.7.
                    int iStart = (int)fStart;
                    float fStartRest = fStart - iStart;
                    float fEnd = (drawObj.fLengthAll + fDistanceNow) / fBrokenWithWidth;
                    int iEnd = (int)fEnd;
                    float fEndRest = fEnd - iEnd;

                    // Segments shorter than one unit are cut by hand into solid pieces. Longer
                    // ones get the tiled material in the else branch.
                    if (fEnd - fStart < 1)
                    {
                        // With both ends in the same unit there are three cases: wholly in the
                        // solid half, starting in the solid half and ending in the gap, or wholly
                        // in the gap. The last matches neither test below and draws nothing.
                        if (iStart == iEnd)
                        {
                            // The end fraction is at most 0.5 and the start fraction is no larger,
                            // so the whole segment lies in the solid half and is drawn as one
                            // plain bar.
                            if (fEndRest <= 0.5f)
                            {
                                //整段都落在实的半格里
                                GameObject gmeShort = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                gmeShort.transform.SetParent(drawObj.gmeParent.transform);
                                gmeShort.transform.localPosition = (Vct2FirstPoint + Vct2SecondPoint) / 2;
                                gmeShort.GetComponent<Image>().color = drawObj.col;
                                gmeShort.SetActive(true);
                                gmeShort.transform.localScale = new Vector3(fDistanceNow, drawObj.fWidth, 1);
                                gmeShort.transform.eulerAngles = new Vector3(0, 0, fAngle);
                            }
                            else if (fStartRest < 0.5f)
                            {
                                //只画前面实的那部分
                                GameObject gmeFront = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                gmeFront.transform.SetParent(drawObj.gmeParent.transform);
                                // The solid piece runs from the start point to the 0.5 mark, so
                                // its centre is half of fBrokenWithWidth * (0.5 - fStartRest)
                                // along the segment direction. With unit 20, fStartRest 0.2 and
                                // fEndRest 0.7, that is 3 from the start point.
                                gmeFront.transform.localPosition = new Vector3(
                                    Vct2FirstPoint.x + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Cos(fAngleOfTwoPoint),
                                    Vct2FirstPoint.y + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Sin(fAngleOfTwoPoint),
                                    0);
                                gmeFront.GetComponent<Image>().color = drawObj.col;
                                gmeFront.SetActive(true);
                                // Dividing the segment length by the fraction span gives one
                                // unit's length, so the x scale equals fBrokenWithWidth * (0.5 -
                                // fStartRest). In the example above that is 10 / 0.5 * 0.3 = 6.
                                gmeFront.transform.localScale = new Vector3(
                                    fDistanceNow / (fEndRest - fStartRest) * (0.5f - fStartRest), drawObj.fWidth, 1);
                                gmeFront.transform.eulerAngles = new Vector3(0, 0, fAngle);
                            }
                        }
                        else
                        {
                            //只画落在下一格里的那部分
                            GameObject gmeBack = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            // Here the segment crosses into the next unit, and the piece drawn
                            // runs back from the end point by fEndRest of a unit. Example with
                            // unit 20: a running length of 16 and a segment of 8 give fStart 0.8
                            // and fEnd 1.2. So fEndRest is 0.2, the scale is 8 / (1 + 0.2 - 0.8) *
                            // 0.2 = 4, and the centre sits 2 before the end point.
                            gmeBack.transform.SetParent(drawObj.gmeParent.transform);
                            gmeBack.transform.localPosition = new Vector3(
                                Vct2SecondPoint.x - fBrokenWithWidth * fEndRest / 2 * Mathf.Cos(fAngleOfTwoPoint),
                                Vct2SecondPoint.y - fBrokenWithWidth * fEndRest / 2 * Mathf.Sin(fAngleOfTwoPoint),
                                0);
                            gmeBack.GetComponent<Image>().color = drawObj.col;
                            gmeBack.SetActive(true);
                            gmeBack.transform.localScale = new Vector3(
                                fDistanceNow / (1 + fEndRest - fStartRest) * fEndRest, drawObj.fWidth, 1);
                            gmeBack.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        }
                    }
                    else
                    {
                        //长段 用平铺的材质
                        GameObject gmeDash = Instantiate<GameObject>(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                        gmeDash.transform.SetParent(drawObj.gmeParent.transform);
                        gmeDash.transform.localPosition = (Vct2FirstPoint + Vct2SecondPoint) / 2;
                        gmeDash.GetComponent<Image>().color = drawObj.col;
                        gmeDash.SetActive(true);
                        gmeDash.transform.localScale = new Vector3(fDistanceNow, drawObj.fWidth, 1);
                        gmeDash.transform.eulerAngles = new Vector3(0, 0, fAngle);

                        //复制材质
                        Material mat = new Material(gmeDash.GetComponent<Image>().material);

                        //平铺长度
                        mat.mainTextureScale = new Vector2(fDistanceNow / fBrokenWithWidth, 1);

                        //偏移
                        int iUnit = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                        // The material is copied before its tiling changes, so each segment gets
                        // its own settings instead of altering the template's shared one. The x
                        // scale repeats the dash texture once per unit of length. The x offset is
                        // the fractional unit of the running length, so the pattern resumes where
                        // the previous segment stopped. Example with unit 20: a running length of
                        // 50 and a segment of 45 give scale 2.25 and offset 0.5.
                        mat.mainTextureOffset = new Vector2(drawObj.fLengthAll / fBrokenWithWidth - iUnit, 1);

                        gmeDash.GetComponent<Image>().material = mat;
                    }
                }

                //放到内存里面
                drawObj.penLengths.Add(fDistanceNow);
                // The length is stored and added to the total only after drawing, because the dash
                // code above needs the total up to this segment's start.
                drawObj.fLengthAll += fDistanceNow;

                //实线在每个点上放一个圈点
                if (drawObj.strLineType == ZString.DShiXin)
                {
                    // Solid lines get a dot on every joint to cover the seam where two rotated
                    // bars meet. Dashed lines get none, although both get the start dot drawn
                    // before the loop.
                    GameObject gmeDot = Instantiate<GameObject>(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                    gmeDot.transform.SetParent(drawObj.gmeParent.transform);
                    gmeDot.transform.localPosition = Vct2SecondPoint;
                    gmeDot.transform.localScale = new Vector3(drawObj.fWidth * 2, drawObj.fWidth * 2, 1);
                    gmeDot.GetComponent<Image>().color = drawObj.col;
                    gmeDot.SetActive(true);
                }
            }

            // Returning here stops the later type checks from running for this stroke.
            return;
        }

        #endregion

        #region 画普通折线

        // This plain polyline uses the same per-segment bars as above but places no dots. Its
        // dashed segments always use the tiled material, whatever their length.
        if (strType == ZString.DLines)
        {
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0);
            drawObj.fLengthAll = 0;

            GameObject gmeParent = new GameObject(ZString.DLineParent + drawObj.iNumber);
            gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParent.transform.localPosition = Vector3.zero;
            gmeParent.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParent;

            for (int i = 1; i < drawObj.penDots.Count; i++)
            {
                var now = drawObj.penDots[i - 1];

                var next = drawObj.penDots[i];

                var dis = Vector2.Distance(now, next);

                // Only the degree value is kept, since no Cos or Sin placement is done in this
                // branch.
                var angle = Math3D.XYToRad(next.x - now.x, next.y - now.y) * Mathf.Rad2Deg;

                if (drawObj.strLineType == ZString.DShiXin)
                {
                    GameObject gmeLine = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeLine.transform.SetParent(drawObj.gmeParent.transform);
                    gmeLine.transform.localPosition = (now + next) / 2;
                    gmeLine.GetComponent<Image>().color = drawObj.col;
                    gmeLine.SetActive(true);
                    gmeLine.transform.localScale = new Vector3(dis, drawObj.fWidth, 1);
                    gmeLine.transform.eulerAngles = new Vector3(0, 0, angle);
                }
                else if (drawObj.strLineType == ZString.DXuXian)
                {
                    // Dashed segments of any length use the half-image template, with the material
                    // copy, tiling scale and offset worked out as in the long-segment case above.
                    GameObject gmeDash = Instantiate<GameObject>(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    gmeDash.transform.SetParent(drawObj.gmeParent.transform);
                    gmeDash.transform.localPosition = (now + next) / 2;
                    gmeDash.GetComponent<Image>().color = drawObj.col;
                    gmeDash.SetActive(true);
                    gmeDash.transform.localScale = new Vector3(dis, drawObj.fWidth, 1);
                    gmeDash.transform.eulerAngles = new Vector3(0, 0, angle);

                    //复制材质
                    Material mat = new Material(gmeDash.GetComponent<Image>().material);

                    //平铺长度
                    mat.mainTextureScale = new Vector2(dis / fBrokenWithWidth, 1);

                    //偏移
                    int iUnit = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                    mat.mainTextureOffset = new Vector2(drawObj.fLengthAll / fBrokenWithWidth - iUnit, 1);

                    gmeDash.GetComponent<Image>().material = mat;
                }

                // Recorded after drawing, so the next segment's dash offset starts where this one
                // ends.
                drawObj.penLengths.Add(dis);
                drawObj.fLengthAll += dis;
            }

            return;
        }

        #endregion

        #region 画箭头路线

        // In the arrow path, each segment becomes a shortened bar with an arrowhead at the
        // segment's end point.
        if (strType == ZString.DJianTouL)
        {
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0);
            drawObj.fLengthAll = 0;

            GameObject gmeParent = new GameObject(ZString.DLineParent + drawObj.iNumber);
            gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParent.transform.localPosition = Vector3.zero;
            gmeParent.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParent;

            for (int i = 1; i < drawObj.penDots.Count; i++)
            {
                //定义两个点 分别是上个点 和这个点
                Vector2 Vct2_ThisPos = drawObj.penDots[i - 1];
                Vector2 Vct2_ArrowPos = drawObj.penDots[i];

                //线要给箭头留出位置
                float fDis = Vector2.Distance(Vct2_ThisPos, Vct2_ArrowPos) - 10;

                // The bar stops 10 short of the end point to leave room for the head. Segments of
                // 10 or less get a bar of length 1 instead of zero or negative. For example, a
                // 25-long segment gets a 15-long bar, and an 8-long one gets a 1-long bar.
                if (fDis <= 0) fDis = 1;

                // The bar's far end is pulled back along the segment direction by the same amount,
                // so the midpoint and angle below describe the shortened bar.
                Vector2 Vct2_NextPos = Vct2_ThisPos + (Vct2_ArrowPos - Vct2_ThisPos).normalized * fDis;

                //计算两点的角度
                var fAngle = Math3D.XYToRad(Vct2_NextPos.x - Vct2_ThisPos.x, Vct2_NextPos.y - Vct2_ThisPos.y) *
                             Mathf.Rad2Deg;

                if (drawObj.strLineType == ZString.DShiXin)
                {
                    GameObject gmeArrowMiddle = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeArrowMiddle.transform.SetParent(drawObj.gmeParent.transform);
                    gmeArrowMiddle.transform.localPosition = (Vct2_ThisPos + Vct2_NextPos) / 2;
                    gmeArrowMiddle.GetComponent<Image>().color = drawObj.col;
                    gmeArrowMiddle.SetActive(true);
                    gmeArrowMiddle.transform.localScale = new Vector3(fDis, drawObj.fWidth, 1);
                    gmeArrowMiddle.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (drawObj.strLineType == ZString.DXuXian)
                {
                    GameObject gmeArrowMiddle = Instantiate<GameObject>(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    gmeArrowMiddle.transform.SetParent(drawObj.gmeParent.transform);
                    gmeArrowMiddle.transform.localPosition = (Vct2_ThisPos + Vct2_NextPos) / 2;
                    gmeArrowMiddle.GetComponent<Image>().color = drawObj.col;
                    gmeArrowMiddle.SetActive(true);
                    gmeArrowMiddle.transform.localScale = new Vector3(fDis, drawObj.fWidth, 1);
                    gmeArrowMiddle.transform.eulerAngles = new Vector3(0, 0, fAngle);

                    //复制材质
                    Material mat = new Material(gmeArrowMiddle.GetComponent<Image>().material);

                    //平铺长度
                    mat.mainTextureScale = new Vector2(fDis / fBrokenWithWidth, 1);

                    //偏移
                    int iUnit = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                    mat.mainTextureOffset = new Vector2(drawObj.fLengthAll / fBrokenWithWidth - iUnit, 1);

                    gmeArrowMiddle.GetComponent<Image>().material = mat;
                }

                //箭头
                GameObject gmeArrow = Instantiate<GameObject>(gmeImageBaseArrow, Vector3.zero, Quaternion.identity);
                gmeArrow.transform.SetParent(drawObj.gmeParent.transform);
                // The head sits on the real end point rather than on the shortened bar's end, and
                // it takes the bar's angle so it points along the segment.
                gmeArrow.transform.localPosition = Vct2_ArrowPos;
                gmeArrow.GetComponent<Image>().color = drawObj.col;
                gmeArrow.SetActive(true);
                // Head size grows with the stroke width to the power 0.3, so thick strokes get
                // only somewhat larger heads: width 1 gives scale 1.2, and width 8 gives about
                // 2.24.
                gmeArrow.transform.localScale = new Vector3(1.2f * Mathf.Pow(drawObj.fWidth, 0.3f),
                    1.2f * Mathf.Pow(drawObj.fWidth, 0.3f), 1);
                gmeArrow.transform.eulerAngles = new Vector3(0, 0, fAngle);

                // The shortened length is what gets stored and accumulated, so dash offsets on
                // later segments follow the drawn bars, not the full point-to-point distance.
                drawObj.penLengths.Add(fDis);
                drawObj.fLengthAll += fDis;
            }

            return;
        }

        #endregion

        #region 长方形

        if (strType == ZString.DJuXing)
        {
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0);
            drawObj.fLengthAll = 0;

            GameObject gmeParent = new GameObject(ZString.DLineParent + drawObj.iNumber);
            gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParent.transform.localPosition = Vector3.zero;
            gmeParent.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParent;

            //四条边
            for (int i = 0; i < 4; i++)
            {
                // Only the first four points are read, taken as corners in order, so the list must
                // hold at least four. Any further points are ignored, and side four joins the last
                // corner back to the first.
                Vector2 Vct2FirstPoint = drawObj.penDots[i];

                //最后一条边连回第一个点
                Vector2 Vct2SecondPoint = i == 3 ? drawObj.penDots[0] : drawObj.penDots[i + 1];

                float fDistanceNow = Vector2.Distance(Vct2FirstPoint, Vct2SecondPoint);

                float fAngle = Math3D.XYToRad(Vct2SecondPoint.x - Vct2FirstPoint.x,
                    Vct2SecondPoint.y - Vct2FirstPoint.y) * Mathf.Rad2Deg;

                if (drawObj.strLineType == ZString.DShiXin)
                {
                    GameObject gmeShenkuang = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeShenkuang.transform.SetParent(drawObj.gmeParent.transform);
                    gmeShenkuang.transform.localPosition = (Vct2FirstPoint + Vct2SecondPoint) / 2;
                    gmeShenkuang.GetComponent<Image>().color = drawObj.col;
                    gmeShenkuang.SetActive(true);
                    // Each side is lengthened by one stroke width, half past each corner, so
                    // adjacent sides overlap and fill the corners. For example, a 100-long side at
                    // width 4 becomes a 104-long bar.
                    gmeShenkuang.transform.localScale = new Vector3(fDistanceNow + drawObj.fWidth, drawObj.fWidth, 1);
                    gmeShenkuang.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (drawObj.strLineType == ZString.DXuXian)
                {
                    GameObject gmeShenkuang = Instantiate<GameObject>(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    gmeShenkuang.transform.SetParent(drawObj.gmeParent.transform);
                    gmeShenkuang.transform.localPosition = (Vct2FirstPoint + Vct2SecondPoint) / 2;
                    gmeShenkuang.GetComponent<Image>().color = drawObj.col;
                    gmeShenkuang.SetActive(true);
                    // The dashed side gets the same extra width in its scale, while its tiling
                    // below is set from the corner-to-corner length.
                    gmeShenkuang.transform.localScale = new Vector3(fDistanceNow + drawObj.fWidth, drawObj.fWidth, 1);
                    gmeShenkuang.transform.eulerAngles = new Vector3(0, 0, fAngle);

                    //复制材质
                    Material mat = new Material(gmeShenkuang.GetComponent<Image>().material);

                    //平铺长度
                    mat.mainTextureScale = new Vector2(fDistanceNow / fBrokenWithWidth, 1);

                    //偏移
                    int iUnit = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                    mat.mainTextureOffset = new Vector2(drawObj.fLengthAll / fBrokenWithWidth - iUnit, 1);

                    gmeShenkuang.GetComponent<Image>().material = mat;
                }

                drawObj.penLengths.Add(fDistanceNow);
                drawObj.fLengthAll += fDistanceNow;
            }

            return;
        }

        #endregion

        #region 椭圆

        if (strType == ZString.DYuan)
        {
            GameObject gmeParent = new GameObject(ZString.DLineParent + drawObj.iNumber);
            gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParent.transform.localPosition = Vector3.zero;
            gmeParent.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParent;

            //生成椭圆上的点
            CreatEllipsePoints(drawObj, 120, drawObj.rect.center, drawObj.rect.width / 2, drawObj.rect.height / 2);

            // The running total is reset after the points are generated. The loop then walks
            // whatever penDots holds after CreatEllipsePoints, and the last pass joins the final
            // point back to the first to close the outline.
            drawObj.fLengthAll = 0;

            for (int i = 0; i < drawObj.penDots.Count; i++)
            {
                Vector2 Vct2FirstPoint = drawObj.penDots[i];

                //最后一个点连回第一个点
                Vector2 Vct2SecondPoint = i == drawObj.penDots.Count - 1 ? drawObj.penDots[0] : drawObj.penDots[i + 1];

                float fDistanceNow = Vector2.Distance(Vct2FirstPoint, Vct2SecondPoint);

                float fAngleOfTwoPoint = Math3D.XYToRad(Vct2SecondPoint.x - Vct2FirstPoint.x,
                    Vct2SecondPoint.y - Vct2FirstPoint.y);
                float fAngle = fAngleOfTwoPoint * Mathf.Rad2Deg;

                drawObj.penLengths.Add(fDistanceNow);

                if (drawObj.strLineType == ZString.DShiXin)
                {
                    GameObject gmeLine = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeLine.transform.SetParent(drawObj.gmeParent.transform);
                    gmeLine.transform.localPosition = (Vct2FirstPoint + Vct2SecondPoint) / 2;
                    gmeLine.GetComponent<Image>().color = drawObj.col;
                    gmeLine.SetActive(true);
                    gmeLine.transform.localScale = new Vector3(fDistanceNow, drawObj.fWidth, 1);
                    gmeLine.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (drawObj.strLineType == ZString.DXuXian)
                {
                    //虚线 起点和终点落在第几个虚线单位
                    float fStart = drawObj.fLengthAll / fBrokenWithWidth;
                    // Dash splitting uses the same unit arithmetic as the dotted polyline, with
                    // the running total carried around the outline.
                    int iStart = (int)fStart;
                    float fStartRest = fStart - iStart;
                    float fEnd = (drawObj.fLengthAll + fDistanceNow) / fBrokenWithWidth;
                    int iEnd = (int)fEnd;
                    float fEndRest = fEnd - iEnd;

                    if (fEnd - fStart < 1)
                    {
                        if (iStart == iEnd)
                        {
                            if (fEndRest <= 0.5f)
                            {
                                //整段都落在实的半格里
                                GameObject gmeShort = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                gmeShort.transform.SetParent(drawObj.gmeParent.transform);
                                gmeShort.transform.localPosition = (Vct2FirstPoint + Vct2SecondPoint) / 2;
                                gmeShort.GetComponent<Image>().color = drawObj.col;
                                gmeShort.SetActive(true);
                                gmeShort.transform.localScale = new Vector3(fDistanceNow, drawObj.fWidth, 1);
                                gmeShort.transform.eulerAngles = new Vector3(0, 0, fAngle);
                            }
                            else if (fStartRest >= 0.5f)
                            {
                                //整段都落在空的半格里 放一个透明的
                                GameObject gmeEmpty = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                // When the whole segment lies in the gap, this branch still
                                // creates a fully transparent full image at the midpoint, whereas
                                // the dotted polyline creates nothing in that case.
                                gmeEmpty.transform.SetParent(drawObj.gmeParent.transform);
                                gmeEmpty.transform.localPosition = (Vct2FirstPoint + Vct2SecondPoint) / 2;
                                gmeEmpty.GetComponent<Image>().color = new Color(0, 0, 0, 0);
                                gmeEmpty.SetActive(true);
                            }
                            else
                            {
                                //只画前面实的那部分
                                GameObject gmeFront = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                                gmeFront.transform.SetParent(drawObj.gmeParent.transform);
                                gmeFront.transform.localPosition = new Vector3(
                                    Vct2FirstPoint.x + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Cos(fAngleOfTwoPoint),
                                    Vct2FirstPoint.y + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Sin(fAngleOfTwoPoint),
                                    0);
                                gmeFront.GetComponent<Image>().color = drawObj.col;
                                gmeFront.SetActive(true);
                                gmeFront.transform.localScale = new Vector3(
                                    fDistanceNow / (fEndRest - fStartRest) * (0.5f - fStartRest), drawObj.fWidth, 1);
                                gmeFront.transform.eulerAngles = new Vector3(0, 0, fAngle);
                            }
                        }
                        else
                        {
                            //只画落在下一格里的那部分
                            GameObject gmeBack = Instantiate<GameObject>(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            gmeBack.transform.SetParent(drawObj.gmeParent.transform);
                            gmeBack.transform.localPosition = new Vector3(
                                Vct2SecondPoint.x - fBrokenWithWidth * fEndRest / 2 * Mathf.Cos(fAngleOfTwoPoint),
                                Vct2SecondPoint.y - fBrokenWithWidth * fEndRest / 2 * Mathf.Sin(fAngleOfTwoPoint),
                                0);
                            gmeBack.GetComponent<Image>().color = drawObj.col;
                            gmeBack.SetActive(true);
                            gmeBack.transform.localScale = new Vector3(
                                fDistanceNow / (1 + fEndRest - fStartRest) * fEndRest, drawObj.fWidth, 1);
                            gmeBack.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        }
                    }
                    else
                    {
                        //长段 用平铺的材质
                        GameObject gmeDash = Instantiate<GameObject>(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                        gmeDash.transform.SetParent(drawObj.gmeParent.transform);
                        gmeDash.transform.localPosition = (Vct2FirstPoint + Vct2SecondPoint) / 2;
                        gmeDash.GetComponent<Image>().color = drawObj.col;
                        gmeDash.SetActive(true);
                        gmeDash.transform.localScale = new Vector3(fDistanceNow, drawObj.fWidth, 1);
                        gmeDash.transform.eulerAngles = new Vector3(0, 0, fAngle);

                        //复制材质
                        Material mat = new Material(gmeDash.GetComponent<Image>().material);

                        //平铺长度
                        mat.mainTextureScale = new Vector2(fDistanceNow / fBrokenWithWidth, 1);

                        //偏移
                        int iUnit = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                        mat.mainTextureOffset = new Vector2(drawObj.fLengthAll / fBrokenWithWidth - iUnit, 1);

                        gmeDash.GetComponent<Image>().material = mat;
                    }
                }

                drawObj.penLengths.Add(fDistanceNow);
                drawObj.fLengthAll += fDistanceNow;

                //实线在每个点上放一个圈点
                if (drawObj.strLineType == ZString.DShiXin)
                {
                    // Because the last segment ends on point 0, the dots placed at segment ends
                    // also cover the first point. This branch therefore needs no separate start
                    // dot.
                    GameObject gmePoint = Instantiate<GameObject>(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                    gmePoint.transform.SetParent(drawObj.gmeParent.transform);
                    gmePoint.transform.localPosition = Vct2SecondPoint;
                    gmePoint.transform.localScale = new Vector3(drawObj.fWidth * 2, drawObj.fWidth * 2, 1);
                    gmePoint.GetComponent<Image>().color = drawObj.col;
                    gmePoint.SetActive(true);
                }
            }

            // Of the branches in this method, only the ellipse and text branches set isCreated.
            isCreated = true;

            return;
        }

        #endregion

        #region 画文字

        if (strType == ZString.DText)
        {
            GameObject gmeParent = new GameObject(ZString.DLineParent + drawObj.iNumber);
            gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParent.transform.localPosition = Vector3.zero;
            gmeParent.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParent;

            // A text stroke is an editable input field cloned from a template and placed at the
            // stroke's start position, not built from points.
            var gmeInput = Instantiate<GameObject>(gmeInputField, Vector3.zero, Quaternion.identity);

            gmeInput.name = ZString.DInputField;

            gmeInput.transform.SetParent(drawObj.gmeParent.transform);

            gmeInput.transform.localPosition = drawObj.vct2Start;

            gmeInput.transform.localScale = new Vector3(1, 1, 1);

            gmeInput.SetActive(true);

            //调颜色
            Text txt = Lab3D.GetChildGameObjectByName(gmeInput, ZString.DText).GetComponent<Text>();

            // The colour goes on the Text component of the child found by name under the cloned
            // field.
            txt.color = drawObj.col;

            //根据画笔粗细决定字号
            if (Mathf.Abs(drawObj.fWidth - 1f * fWidthXiShu) < 0.1f)
            {
                // The font size is picked from the stroke width. A width within 0.1 of 1, 2.5 or
                // 4.5 times fWidthXiShu gives 13, 20 or 32, and any other width keeps the
                // template's size. For example, with fWidthXiShu 2, a width of 5 gives size 20.
                txt.fontSize = 13;
            }
            else if (Mathf.Abs(drawObj.fWidth - 2.5f * fWidthXiShu) < 0.1f)
            {
                txt.fontSize = 20;
            }
            else if (Mathf.Abs(drawObj.fWidth - 4.5f * fWidthXiShu) < 0.1f)
            {
                txt.fontSize = 32;
            }

            // The stored string is written into the field after the colour and size are set.
            gmeInput.GetComponent<InputField>().text = drawObj.strText;

            isCreated = true;

            // FinishTextInput runs only after the field is filled and isCreated is set. No return
            // follows, because this is the last type check in the method.
            FinishTextInput(false);
        }

        #endregion
    }
   
    #endregion
}
