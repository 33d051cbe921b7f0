/*
 * Rebuilds the shape of an arc-type lab object from labObj whenever its type, length, width,
 * height, left or right angle, or the global NewtonCommon.dScale changes. The length becomes the
 * arc radius, the width the depth along z, and the height the thickness of the box walls, each
 * divided by dScale. Three meshes are filled in turn from the same sampled angles: the curved arc
 * surface, and a front and a back face that close the space between the arc and a straight edge at
 * y = ±radius. The walls, the selection box and a row of one-degree cubes along the arc are then
 * laid out for types 141 to 144, and the inputs are cached so the next call with the same values
 * returns at once.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _MovingObjectYH_S : _MovingObject
{
    /// <summary>
    /// Needs labObj, the three mesh filters, the four wall objects, gmeCubeForSelect,
    /// gmeCubeSource, gmeArcCubes, gmeSubArcCubes, fDegs and isUseds to be set before it runs; the
    /// NoInlining attribute keeps it as its own call frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Refresh()
    {
        float fLowDeg;
        float fHighDeg;
        int iCount;

        Vector3[] vertices_Arc_R;
        Vector2[] vector2s_Arc_R;
        int[] triangles_Arc_R;
        int iR;
        float fDegR;
        int iTriR;

        Vector3[] vertices_Arc_Front;
        Vector2[] vector2s_Arc_Front;
        int[] triangles_Arc_Front;
        int iFront;
        float fDegFront;
        int iTriFront;

        Vector3[] vertices_Arc_Back_t;
        Vector2[] vector2s_Arc_Back_t;
        int[] triangles_Arc_Back_t;
        int iBack;
        float fDegBack;
        int iTriBack;

        float fPosX;
        float fPosY;

        int iCubeCount;
        int iCubeOffset;
        int iCube;
        float fCubeStartDeg;
        float fCubeEndDeg;
        float fCubeMidDeg;
        GameObject gmeSubArcCube;

        // The doubles are compared with exact equality, so any change, however small, triggers a
        // rebuild, and the first call rebuilds as long as the cached fields start out different
        // from the inputs.
        if (iOldNewtonType == labObj.iNewtonType
            && old_length == labObj.dLength
            && old_width == labObj.dWidth
            && old_height == labObj.dHeight
            && old_leftDeg == labObj.dLeftDeg
            && old_rightDeg == labObj.dRightDeg
            && old_dScale == NewtonCommon.dScale)
        {
            return;
        }

        // Lengths in labObj are divided by dScale to get scene units: a length of 50 with a dScale
        // of 10 gives fR = 5. Angles are used in degrees unchanged.
        fR = (float)(labObj.dLength / NewtonCommon.dScale);
        fStartDeg = (float)(labObj.dLeftDeg);
        fEndDeg = (float)(labObj.dRightDeg);
        fWidth = (float)(labObj.dWidth / NewtonCommon.dScale);
        fWidth_Half = fWidth * 0.5f;
        fCubeWidth = (float)(labObj.dHeight / NewtonCommon.dScale);
        // A height of zero or less would give walls of zero or negative thickness; the tiny
        // positive value keeps their thin-side scale above zero.
        if (fCubeWidth <= 0f)
        {
            fCubeWidth = 1e-08f;
        }

        // The arc endpoints at the left and right angles are kept in fields; Refresh itself does
        // not read them.
        fStartR_x = fR * Mathf.Cos(Mathf.Deg2Rad * (fStartDeg));
        fStartR_y = fR * Mathf.Sin(Mathf.Deg2Rad * (fStartDeg));
        fEndR_x = fR * Mathf.Cos(Mathf.Deg2Rad * (fEndDeg));
        fEndR_y = fR * Mathf.Sin(Mathf.Deg2Rad * (fEndDeg));

        // Meshes are built from the smaller angle upward, so the left and right angles may be
        // given in either order.
        if (fStartDeg <= fEndDeg)
        {
            fLowDeg = fStartDeg;
            fHighDeg = fEndDeg;
        }
        else
        {
            fLowDeg = fEndDeg;
            fHighDeg = fStartDeg;
        }

        // One vertex pair per whole degree from fLowDeg, plus a closing pair at fHighDeg. For 180
        // to 270: (int)90 + 2 = 92 pairs, the loop makes pairs 0..90 at 180..270°, and pair 91
        // sits at 270° again, so the last two pairs coincide. For 180 to 270.5 the same 92 pairs
        // end at 270.5°. Equal angles give two pairs at the same spot.
        iCount = (int)(fHighDeg - fLowDeg) + 2;

        vertices_Arc_R = new Vector3[iCount * 2];

        vector2s_Arc_R = new Vector2[iCount * 2];

        // Each of the iCount − 1 gaps between neighbouring pairs becomes a quad of two triangles,
        // six indices each.
        triangles_Arc_R = new int[(iCount - 1) * 6];

        iR = 0;
        // Even indices hold the +z edge and odd indices the −z edge at the same angle, so the
        // strip spans the object's full width along the arc.
        while (iR < iCount - 1)
        {
            fDegR = fLowDeg + iR;

            vertices_Arc_R[iR * 2] = new Vector3(
                fR * Mathf.Cos(Mathf.Deg2Rad * (fDegR)),
                fR * Mathf.Sin(Mathf.Deg2Rad * (fDegR)),
                fWidth_Half
            );

            vertices_Arc_R[iR * 2 + 1] = new Vector3(
                fR * Mathf.Cos(Mathf.Deg2Rad * (fDegR)),
                fR * Mathf.Sin(Mathf.Deg2Rad * (fDegR)),
                -fWidth_Half
            );

            // u advances by 1/iCount per degree, and v is 1 on the +z edge and 0 on the −z edge;
            // the closing pair below is set to u = 1.
            vector2s_Arc_R[iR * 2] = new Vector2(
                     ((float)(iR) / (float)iCount)
                     ,
                     (1)
            );

            vector2s_Arc_R[iR * 2 + 1] = new Vector2(
                     ((float)(iR) / (float)iCount)
                     ,
                     (0)
            );

            iR++;
        }
        // The closing pair uses fHighDeg itself, so a fractional end angle is reached exactly
        // instead of being rounded down to a whole degree.
        vertices_Arc_R[(iCount - 1) * 2] = new Vector3(
            fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)),
            fR * Mathf.Sin(Mathf.Deg2Rad * (fHighDeg)),
            fWidth_Half
        );
        vertices_Arc_R[(iCount - 1) * 2 + 1] = new Vector3(
            fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)),
            fR * Mathf.Sin(Mathf.Deg2Rad * (fHighDeg)),
            -fWidth_Half
        );
        vector2s_Arc_R[(iCount - 1) * 2] = new Vector2(1, 1);
        vector2s_Arc_R[(iCount - 1) * 2 + 1] = new Vector2(1, 0);

        iTriR = 0;
        // Quad i joins pairs i and i+1 with triangles (2i, 2i+2, 2i+1) and (2i+1, 2i+2, 2i+3); for
        // i = 0 that is (0,2,1) and (1,2,3).
        while (iTriR < iCount - 1)
        {
            triangles_Arc_R[iTriR * 6] = iTriR * 2;
            triangles_Arc_R[iTriR * 6 + 1] = iTriR * 2 + 2;
            triangles_Arc_R[iTriR * 6 + 2] = iTriR * 2 + 1;
            triangles_Arc_R[iTriR * 6 + 3] = iTriR * 2 + 1;
            triangles_Arc_R[iTriR * 6 + 4] = iTriR * 2 + 2;
            triangles_Arc_R[iTriR * 6 + 5] = iTriR * 2 + 3;

            iTriR++;
        }

        // Clearing first drops the old triangles, so the new vertex array may be shorter than the
        // old one without old indices going out of range; vertices are set before uv and triangles
        // because those are checked against the vertex count. RecalculateNormals takes face
        // directions from the triangle winding.
        meshFilter_Arc_R.mesh.Clear();
        meshFilter_Arc_R.mesh.ClearBlendShapes();
        meshFilter_Arc_R.mesh.vertices = vertices_Arc_R;
        meshFilter_Arc_R.mesh.uv = vector2s_Arc_R;
        meshFilter_Arc_R.mesh.triangles = triangles_Arc_R;
        meshFilter_Arc_R.mesh.RecalculateBounds();
        meshFilter_Arc_R.mesh.RecalculateNormals();


        // The front face lies in the plane z = +half width; each sample pairs the arc point with a
        // point straight above or below it on the line y = +fR or y = −fR, so the quads fill the
        // area between the arc and that edge.
        vertices_Arc_Front = new Vector3[iCount * 2];

        vector2s_Arc_Front = new Vector2[iCount * 2];

        triangles_Arc_Front = new int[(iCount - 1) * 6];

        iFront = 0;
        while (iFront < iCount - 1)
        {
            fDegFront = fLowDeg + iFront;

            vertices_Arc_Front[iFront * 2] = new Vector3(
                fR * Mathf.Cos(Mathf.Deg2Rad * (fDegFront)),
                fR * Mathf.Sin(Mathf.Deg2Rad * (fDegFront)),
                fWidth_Half
            );
            // Planar mapping: x and y are shifted by fR and divided by 2·fR, so the full circle
            // maps onto 0..1. For fR = 2 at 180° the arc point (−2, 0) gets uv (0, 0.5). The
            // division by fR means the length must be non-zero for the uv to be finite.
            vector2s_Arc_Front[iFront * 2] = new Vector2(
                     (fR * Mathf.Cos(Mathf.Deg2Rad * (fDegFront)) + fR)
                     /
                     (2f * fR)
                     ,
                     (fR * Mathf.Sin(Mathf.Deg2Rad * (fDegFront)) + fR)
                     /
                     (2f * fR)
            );

            // Angles in 180..360 or −180..0 lie on the lower half, where the sine is not positive,
            // so they are closed against y = −fR with v = 0; all others, including angles above
            // 360 or below −180, go to y = +fR with v = 1. The boundary angles 0, 180 and 360 take
            // the lower branch.
            if ((180f <= fDegFront && fDegFront <= 360f) || (-180f <= fDegFront && fDegFront <= 0f))
            {
                vertices_Arc_Front[iFront * 2 + 1] = new Vector3(
                    fR * Mathf.Cos(Mathf.Deg2Rad * (fDegFront)),
                    -fR,
                    fWidth / 2f
                );
                vector2s_Arc_Front[iFront * 2 + 1] = new Vector2(
                         (fR * Mathf.Cos(Mathf.Deg2Rad * (fDegFront)) + fR)
                         /
                         (2f * fR)
                         ,
                         0
                );
            }
            else
            {
                vertices_Arc_Front[iFront * 2 + 1] = new Vector3(
                    fR * Mathf.Cos(Mathf.Deg2Rad * (fDegFront)),
                    fR,
                    fWidth_Half
                );
                vector2s_Arc_Front[iFront * 2 + 1] = new Vector2(
                         (fR * Mathf.Cos(Mathf.Deg2Rad * (fDegFront)) + fR)
                         /
                         (2f * fR)
                         ,
                         1
                );
            }

            iFront++;
        }

        // The closing pair applies the same per-sample rule at fHighDeg, with the same choice of
        // edge.
        vertices_Arc_Front[(iCount - 1) * 2] = new Vector3(
            fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)),
            fR * Mathf.Sin(Mathf.Deg2Rad * (fHighDeg)),
            fWidth_Half
        );
        vector2s_Arc_Front[(iCount - 1) * 2] = new Vector2(
                 (fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)) + fR)
                 /
                 (2f * fR)
                 ,
                 (fR * Mathf.Sin(Mathf.Deg2Rad * (fHighDeg)) + fR)
                 /
                 (2f * fR)
        );
        if ((180f <= fHighDeg && fHighDeg <= 360f) || (-180f <= fHighDeg && fHighDeg <= 0f))
        {
            vertices_Arc_Front[(iCount - 1) * 2 + 1] = new Vector3(
                fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)),
                -fR,
                fWidth_Half
            );
            vector2s_Arc_Front[(iCount - 1) * 2 + 1] = new Vector2(
                     (fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)) + fR)
                     /
                     (2f * fR)
                     ,
                     0
            );
        }
        else
        {
            vertices_Arc_Front[(iCount - 1) * 2 + 1] = new Vector3(
                fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)),
                fR,
                fWidth_Half
            );
            vector2s_Arc_Front[(iCount - 1) * 2 + 1] = new Vector2(
                     (fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)) + fR)
                     /
                     (2f * fR)
                     ,
                     1
            );
        }

        // Same quads as the arc strip but with each triangle's vertex order reversed, (2i+1, 2i+2,
        // 2i) and (2i+3, 2i+2, 2i+1), so the front face's normals point the opposite way from the
        // back face built below.
        iTriFront = 0;
        while (iTriFront < iCount - 1)
        {
            triangles_Arc_Front[iTriFront * 6] = iTriFront * 2 + 1;
            triangles_Arc_Front[iTriFront * 6 + 1] = iTriFront * 2 + 2;
            triangles_Arc_Front[iTriFront * 6 + 2] = iTriFront * 2;
            triangles_Arc_Front[iTriFront * 6 + 3] = iTriFront * 2 + 3;
            triangles_Arc_Front[iTriFront * 6 + 4] = iTriFront * 2 + 2;
            triangles_Arc_Front[iTriFront * 6 + 5] = iTriFront * 2 + 1;

            iTriFront++;
        }

        meshFilter_Arc_Front.mesh.Clear();
        meshFilter_Arc_Front.mesh.vertices = vertices_Arc_Front;
        meshFilter_Arc_Front.mesh.uv = vector2s_Arc_Front;
        meshFilter_Arc_Front.mesh.triangles = triangles_Arc_Front;
        meshFilter_Arc_Front.mesh.RecalculateBounds();
        meshFilter_Arc_Front.mesh.RecalculateNormals();


        // The back face mirrors the front at z = −half width, with the same uv mapping and the
        // same choice of edge.
        vertices_Arc_Back_t = new Vector3[iCount * 2];

        vector2s_Arc_Back_t = new Vector2[iCount * 2];

        triangles_Arc_Back_t = new int[(iCount - 1) * 6];

        iBack = 0;
        while (iBack < iCount - 1)
        {
            fDegBack = fLowDeg + iBack;

            vertices_Arc_Back_t[iBack * 2] = new Vector3(
                fR * Mathf.Cos(Mathf.Deg2Rad * (fDegBack)),
                fR * Mathf.Sin(Mathf.Deg2Rad * (fDegBack)),
                -fWidth_Half
            );
            vector2s_Arc_Back_t[iBack * 2] = new Vector2(
                     (fR * Mathf.Cos(Mathf.Deg2Rad * (fDegBack)) + fR)
                     /
                     (2f * fR)
                     ,
                     (fR * Mathf.Sin(Mathf.Deg2Rad * (fDegBack)) + fR)
                     /
                     (2f * fR)
            );

            if ((180f <= fDegBack && fDegBack <= 360f) || (-180f <= fDegBack && fDegBack <= 0f))
            {
                vertices_Arc_Back_t[iBack * 2 + 1] = new Vector3(
                    fR * Mathf.Cos(Mathf.Deg2Rad * (fDegBack)),
                    -fR,
                    -fWidth_Half
                );
                vector2s_Arc_Back_t[iBack * 2 + 1] = new Vector2(
                         (fR * Mathf.Cos(Mathf.Deg2Rad * (fDegBack)) + fR)
                         /
                         (2f * fR)
                         ,
                         0
                );
            }
            else
            {
                vertices_Arc_Back_t[iBack * 2 + 1] = new Vector3(
                    fR * Mathf.Cos(Mathf.Deg2Rad * (fDegBack)),
                    fR,
                    -fWidth_Half
                );
                vector2s_Arc_Back_t[iBack * 2 + 1] = new Vector2(
                         (fR * Mathf.Cos(Mathf.Deg2Rad * (fDegBack)) + fR)
                         /
                         (2f * fR)
                         ,
                         1
                );
            }

            iBack++;
        }

        vertices_Arc_Back_t[(iCount - 1) * 2] = new Vector3(
            fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)),
            fR * Mathf.Sin(Mathf.Deg2Rad * (fHighDeg)),
            -fWidth_Half
        );
        vector2s_Arc_Back_t[(iCount - 1) * 2] = new Vector2(
                 (fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)) + fR)
                 /
                 (2f * fR)
                 ,
                 (fR * Mathf.Sin(Mathf.Deg2Rad * (fHighDeg)) + fR)
                 /
                 (2f * fR)
        );
        if ((180f <= fHighDeg && fHighDeg <= 360f) || (-180f <= fHighDeg && fHighDeg <= 0f))
        {
            vertices_Arc_Back_t[(iCount - 1) * 2 + 1] = new Vector3(
                fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)),
                -fR,
                -fWidth_Half
            );
            vector2s_Arc_Back_t[(iCount - 1) * 2 + 1] = new Vector2(
                     (fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)) + fR)
                     /
                     (2f * fR)
                     ,
                     0
            );
        }
        else
        {
            vertices_Arc_Back_t[(iCount - 1) * 2 + 1] = new Vector3(
                fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)),
                fR,
                -fWidth_Half
            );
            vector2s_Arc_Back_t[(iCount - 1) * 2 + 1] = new Vector2(
                     (fR * Mathf.Cos(Mathf.Deg2Rad * (fHighDeg)) + fR)
                     /
                     (2f * fR)
                     ,
                     1
            );
        }

        // Back triangles use the arc strip's order, opposite to the front, so the two faces point
        // away from each other along z.
        iTriBack = 0;
        while (iTriBack < iCount - 1)
        {
            triangles_Arc_Back_t[iTriBack * 6] = iTriBack * 2;
            triangles_Arc_Back_t[iTriBack * 6 + 1] = iTriBack * 2 + 2;
            triangles_Arc_Back_t[iTriBack * 6 + 2] = iTriBack * 2 + 1;
            triangles_Arc_Back_t[iTriBack * 6 + 3] = iTriBack * 2 + 1;
            triangles_Arc_Back_t[iTriBack * 6 + 4] = iTriBack * 2 + 2;
            triangles_Arc_Back_t[iTriBack * 6 + 5] = iTriBack * 2 + 3;

            iTriBack++;
        }

        meshFilter_Arc_Back.mesh.Clear();
        meshFilter_Arc_Back.mesh.vertices = vertices_Arc_Back_t;
        meshFilter_Arc_Back.mesh.uv = vector2s_Arc_Back_t;
        meshFilter_Arc_Back.mesh.triangles = triangles_Arc_Back_t;
        meshFilter_Arc_Back.mesh.RecalculateBounds();
        meshFilter_Arc_Back.mesh.RecalculateNormals();


        // Each type places the straight walls as boxes around the arc's centre at the local
        // origin. For 141 with fR = 1 and thickness 0.1, the left box centred at (−1.05, −0.55)
        // with size 0.1 × 1.1 covers x −1.1..−1 and y −1.1..0, and the bottom box at (−0.5, −1.05)
        // with size 1 × 0.1 covers x −1..0 and y −1.1..−1, meeting it at x = −1. A type outside
        // 141..144 matches no case and leaves every box as it was.
        switch (labObj.iNewtonType)
        {
            case 141:
                fPosX = -fR - fCubeWidth * 0.5f;
                fPosY = -fR * 0.5f - fCubeWidth * 0.5f;
                gmeCubeLeft.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeLeft.transform.localScale = new Vector3(fCubeWidth, fR + fCubeWidth, fWidth);

                fPosX = -fR * 0.5f;
                fPosY = -fR - fCubeWidth * 0.5f;
                gmeCubeBottom.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                // Top and bottom boxes are 0.0001 thinner in z than the side boxes, so their front
                // and back faces sit just inside the side boxes' planes instead of in them.
                gmeCubeBottom.transform.localScale = new Vector3(fR, fCubeWidth, fWidth - 0.0001f);

                // Unused walls are deactivated and scaled to zero; the zero scale also switches
                // their colliders off at the end of Refresh.
                gmeCubeRight.SetActive(false);
                gmeCubeRight.transform.localScale = new Vector3(
                    0,
                    0,
                    0
                );

                gmeCubeTop.SetActive(false);
                gmeCubeTop.transform.localScale = new Vector3(
                    0,
                    0,
                    0
                );

                // The selection box spans the walls' outer extent; for 141 that is a square of
                // side fR + thickness in the lower-left quadrant.
                gmeCubeForSelect.transform.localScale = new Vector3(fR + fCubeWidth, fR + fCubeWidth, fWidth);
                gmeCubeForSelect.transform.localPosition = new Vector3(
                    -(fR + fCubeWidth) / 2f,
                    -(fR + fCubeWidth) / 2f,
                    0
                );
                break;
            // Lower half: the left and right walls run from y = −fR − thickness up to 0, and the
            // bottom spans the full 2·fR between them.
            case 142:
                fPosX = -fR - fCubeWidth * 0.5f;
                fPosY = -fR * 0.5f - fCubeWidth * 0.5f;
                gmeCubeLeft.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeLeft.transform.localScale = new Vector3(fCubeWidth, fR + fCubeWidth, fWidth);

                fPosX = 0;
                fPosY = -fR - fCubeWidth * 0.5f;
                gmeCubeBottom.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeBottom.transform.localScale = new Vector3(fR * 2f, fCubeWidth, fWidth - 0.0001f);

                gmeCubeRight.SetActive(true);
                fPosX = fR + fCubeWidth * 0.5f;
                fPosY = -fR * 0.5f - fCubeWidth * 0.5f;
                gmeCubeRight.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeRight.transform.localScale = new Vector3(fCubeWidth, fR + fCubeWidth, fWidth);

                gmeCubeTop.SetActive(false);
                gmeCubeTop.transform.localScale = new Vector3(
                    0,
                    0,
                    0
                );

                gmeCubeForSelect.transform.localScale = new Vector3((fR + fCubeWidth) * 2f, fR + fCubeWidth, fWidth);
                gmeCubeForSelect.transform.localPosition = new Vector3(
                    0,
                    -(fR + fCubeWidth) / 2f,
                    0
                );
                break;
            // Three quarters: the right wall runs the full height from −fR − thickness to fR +
            // thickness, and the top covers only x 0..fR, leaving the upper-left quarter open.
            case 143:
                fPosX = -fR - fCubeWidth * 0.5f;
                fPosY = -fR * 0.5f - fCubeWidth * 0.5f;
                gmeCubeLeft.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeLeft.transform.localScale = new Vector3(fCubeWidth, fR + fCubeWidth, fWidth);

                fPosX = 0;
                fPosY = -fR - fCubeWidth * 0.5f;
                gmeCubeBottom.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeBottom.transform.localScale = new Vector3(fR * 2f, fCubeWidth, fWidth - 0.0001f);

                gmeCubeRight.SetActive(true);
                fPosX = fR + fCubeWidth * 0.5f;
                fPosY = 0;
                gmeCubeRight.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeRight.transform.localScale = new Vector3(fCubeWidth, (fR + fCubeWidth) * 2f, fWidth);

                gmeCubeTop.SetActive(true);
                fPosX = fR * 0.5f;
                fPosY = fR + fCubeWidth * 0.5f;
                gmeCubeTop.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeTop.transform.localScale = new Vector3(fR, fCubeWidth, fWidth - 0.0001f);

                gmeCubeForSelect.transform.localScale = new Vector3((fR + fCubeWidth) * 2f, (fR + fCubeWidth) * 2f, fWidth);
                gmeCubeForSelect.transform.localPosition = new Vector3(
                    0,
                    0,
                    0
                );
                break;
            // Full circle: left and right walls at full height and top and bottom at full width
            // close a square around the arc, and the selection box covers all of it.
            case 144:
                fPosX = -fR - fCubeWidth * 0.5f;
                fPosY = 0;
                gmeCubeLeft.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeLeft.transform.localScale = new Vector3(fCubeWidth, (fR + fCubeWidth) * 2f, fWidth);

                fPosX = 0;
                fPosY = -fR - fCubeWidth * 0.5f;
                gmeCubeBottom.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeBottom.transform.localScale = new Vector3(fR * 2f, fCubeWidth, fWidth - 0.0001f);

                gmeCubeRight.SetActive(true);
                fPosX = fR + fCubeWidth * 0.5f;
                fPosY = 0;
                gmeCubeRight.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeRight.transform.localScale = new Vector3(fCubeWidth, (fR + fCubeWidth) * 2f, fWidth);

                gmeCubeTop.SetActive(true);
                fPosX = 0;
                fPosY = fR + fCubeWidth * 0.5f;
                gmeCubeTop.transform.localPosition = new Vector3(fPosX, fPosY, 0);
                gmeCubeTop.transform.localScale = new Vector3(fR * 2f, fCubeWidth, fWidth - 0.0001f);

                gmeCubeForSelect.transform.localScale = new Vector3((fR + fCubeWidth) * 2f, (fR + fCubeWidth) * 2f, fWidth);
                gmeCubeForSelect.transform.localPosition = new Vector3(
                    0,
                    0,
                    0
                );
                break;
        }


        // The previous sub-arc cubes are destroyed at once rather than at frame end, so the list
        // is refilled in the same call without old and new cubes existing side by side.
        foreach (GameObject gmeOldCube in gmeSubArcCubes)
        {
            Object.DestroyImmediate(gmeOldCube);
        }
        gmeSubArcCubes.Clear();

        iCubeCount = 0;
        iCubeOffset = 0;
        // The cubes cover fixed angle ranges per type, independent of the left and right angles
        // used for the meshes: 141 covers 180..270°, 142 covers 180..360°, 143 covers 180..450°
        // (wrapping past 360 round to 90°), and 144 covers 0..360°. Any other type leaves the
        // count at 0 and creates none.
        switch (labObj.iNewtonType)
        {
            case 141:
                iCubeCount = 90;
                iCubeOffset = 180;
                break;
            case 142:
                iCubeCount = 180;
                iCubeOffset = 180;
                break;
            case 143:
                iCubeCount = 270;
                iCubeOffset = 180;
                break;
            case 144:
                iCubeCount = 360;
                iCubeOffset = 0;
                break;
        }

        iCube = 0;
        while (iCube < iCubeCount)
        {
            // Cube i covers one degree from offset + i, with its middle half a degree further on.
            // Only the start is wrapped into 0..360, and only once; the middle keeps the unwrapped
            // value, which gives the same sine and cosine. For type 143 and i = 200 the start 380
            // becomes 20 and the middle stays 380.5.
            fCubeStartDeg = iCubeOffset + iCube;
            fCubeEndDeg = iCubeOffset + 1 + iCube;
            fCubeMidDeg = (fCubeStartDeg + fCubeEndDeg) / 2f;
            if (fCubeStartDeg >= 360f)
            {
                fCubeStartDeg -= 360f;
            }

            // fDegs and isUseds are indexed by cube number, so both need at least 360 entries for
            // type 144; every rebuild marks each created slot as unused.
            fDegs[iCube] = fCubeStartDeg;
            isUseds[iCube] = false;

            // Each cube starts inactive and is moved under gmeArcCubes, then given local
            // coordinates, so the world position passed to Instantiate is replaced right after.
            gmeSubArcCube = Object.Instantiate<GameObject>(gmeCubeSource, gmeArcCubes.transform.position, Quaternion.identity);
            gmeSubArcCube.SetActive(false);
            gmeSubArcCube.transform.SetParent(gmeArcCubes.transform);
            // Each cube is centred on the arc at its middle angle and rotated by middle + 90°, so
            // its local x axis lies along the tangent. Its x scale is the length of one degree of
            // arc, π·fR/180, about 0.0349 for fR = 2. Its y scale is 0 and its z scale the
            // object's width.
            gmeSubArcCube.transform.localPosition = new Vector3(
                Mathf.Cos(Mathf.Deg2Rad * (fCubeMidDeg)) * fR,
                Mathf.Sin(Mathf.Deg2Rad * (fCubeMidDeg)) * fR,
                0
            );
            gmeSubArcCube.transform.localEulerAngles = new Vector3(
                0,
                0,
                fCubeMidDeg + 90f
            );
            gmeSubArcCube.transform.localScale = new Vector3(
                Mathf.PI * fR / 180f,
                0,
                fWidth
            );
            gmeSubArcCubes.Add(gmeSubArcCube);

            iCube++;
        }


        // The cache is written only after every part has been rebuilt, so the early return at the
        // top skips work only when the whole shape already matches the inputs.
        iOldNewtonType = labObj.iNewtonType;
        old_length = labObj.dLength;
        old_width = labObj.dWidth;
        old_height = labObj.dHeight;
        old_leftDeg = labObj.dLeftDeg;
        old_rightDeg = labObj.dRightDeg;
        old_dScale = NewtonCommon.dScale;

        // Colliders follow the wall sizes: a wall scaled to zero by its type has its BoxCollider
        // disabled, and the selection box's collider is not changed here.
        gmeCubeLeft.GetComponent<BoxCollider>().enabled = gmeCubeLeft.transform.localScale != Vector3.zero;
        gmeCubeRight.GetComponent<BoxCollider>().enabled = gmeCubeRight.transform.localScale != Vector3.zero;
        gmeCubeTop.GetComponent<BoxCollider>().enabled = gmeCubeTop.transform.localScale != Vector3.zero;
        gmeCubeBottom.GetComponent<BoxCollider>().enabled = gmeCubeBottom.transform.localScale != Vector3.zero;
    }
}
