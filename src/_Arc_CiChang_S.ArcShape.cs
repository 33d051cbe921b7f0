/*
 * Rebuilds the scene geometry of a thick annular sector from the values in labObj. It places and
 * rotates the transform, converts the radii, angles and width to scene units, and then regenerates
 * the edge lines, face meshes and colliders. One angle sampling runs from lowDeg upward in
 * one-degree steps, with a final point at highDeg. The same sampling is used for the outline
 * lines, the four surface meshes and the bounding box, so they all line up. Each face mesh has a
 * matching _HL_ mesh filter that receives the same or mirrored vertices, and colliders are rebuilt
 * here only for the non-_HL_ faces.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour
{
	/// <summary>
	/// Reads every shape value from labObj and overwrites the derived fields before any geometry
	/// uses them, so the order of steps matters: corner points depend on the widened angles, and
	/// every mesh and line depends on pointCount.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Refresh()
	{
	    IsInArc_Vector3(new Vector3(1f, -1e-05f, 0f));

	    // Assign the position and rotation of the transform
	    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
	    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

	    // Assign the outer and inner radius
	    fR = (float)(labObj.dLength / NewtonCommon.dScale);
	    fr = (float)(labObj.dR / NewtonCommon.dScale);

	    // Assign the left and right deg, widened slightly
	    fStartDeg = (float)labObj.dLeftDeg;
	    fEndDeg = (float)labObj.dRightDeg;
	    // Moves both angles 0.001 degrees outward in whichever direction the arc runs, so 0..90
	    // becomes -0.001..90.001 and 90..0 becomes 90.001..-0.001. Equal angles are left
	    // unchanged.
	    if (fStartDeg < fEndDeg)
	    {
	        fStartDeg -= 0.001f;
	        fEndDeg += 0.001f;
	    }
	    else if (fStartDeg > fEndDeg)
	    {
	        fStartDeg += 0.001f;
	        fEndDeg -= 0.001f;
	    }

	    // Assign the width
	    fWidth = (float)(labObj.dWidth / NewtonCommon.dScale);

	    // Corner points at the start and end angle
	    fStartR_x = fR * Mathf.Cos(fStartDeg * Mathf.Deg2Rad);
	    fStartR_y = fR * Mathf.Sin(fStartDeg * Mathf.Deg2Rad);
	    // Names with R use the outer radius fR and names with r use the inner radius fr. All use
	    // the widened angles, so the end edges and end faces sit 0.001 degrees outside the
	    // requested span.
	    fStartr_x = fr * Mathf.Cos(fStartDeg * Mathf.Deg2Rad);
	    fStartr_y = fr * Mathf.Sin(fStartDeg * Mathf.Deg2Rad);
	    fEndR_x = fR * Mathf.Cos(fEndDeg * Mathf.Deg2Rad);
	    fEndR_y = fR * Mathf.Sin(fEndDeg * Mathf.Deg2Rad);
	    fEndr_x = fr * Mathf.Cos(fEndDeg * Mathf.Deg2Rad);
	    fEndr_y = fr * Mathf.Sin(fEndDeg * Mathf.Deg2Rad);

	    // The inner surface only exists with an inner radius
	    if (labObj.dR != 0d)
	    {
	        gmeTest_r.SetActive(true);
	    }
	    else
	    {
	        // With dR zero, fr is 0 and the inner mesh built below collapses onto the z axis. It
	        // is still rebuilt and given a collider while hidden.
	        gmeTest_r.SetActive(false);
	    }

	    // A full circle has no end faces
	    if (Mathf.Abs((float)(labObj.dLeftDeg - labObj.dRightDeg)) >= 360f)
	    {
	        // This test uses labObj's angles before widening, so a span of exactly 360 qualifies.
	        // The edge line positions keep their old values, but the end-face quads below are
	        // still rebuilt while hidden.
	        gmeEdgeStartXY_Front.SetActive(false);
	        gmeEdgeStartXY_Back.SetActive(false);
	        gmeEdgeStartZ_R.SetActive(false);
	        gmeEdgeStartZ_r.SetActive(false);
	        gmeEdgeEndXY_Front.SetActive(false);
	        gmeEdgeEndXY_Back.SetActive(false);
	        gmeEdgeEndZ_R.SetActive(false);
	        gmeEdgeEndZ_r.SetActive(false);
	        gmeTest_Start.SetActive(false);
	        gmeTest_End.SetActive(false);
	    }
	    else
	    {
	        gmeEdgeStartXY_Front.SetActive(true);
	        gmeEdgeStartXY_Back.SetActive(true);
	        gmeEdgeStartZ_R.SetActive(true);
	        gmeEdgeStartZ_r.SetActive(true);
	        gmeEdgeEndXY_Front.SetActive(true);
	        gmeEdgeEndXY_Back.SetActive(true);
	        gmeEdgeEndZ_R.SetActive(true);
	        gmeEdgeEndZ_r.SetActive(true);
	        gmeTest_Start.SetActive(true);
	        gmeTest_End.SetActive(true);

	        // Each end gets four lines: outer-to-inner on the front plane (z = +fWidth/2) and on
	        // the back plane (z = -fWidth/2), plus a front-to-back line at the outer corner and
	        // another at the inner corner.
	        lineRenderEdgeStartXY_Front.SetPosition(0, new Vector3(fStartR_x, fStartR_y, fWidth / 2f));
	        lineRenderEdgeStartXY_Front.SetPosition(1, new Vector3(fStartr_x, fStartr_y, fWidth / 2f));
	        lineRenderEdgeStartXY_Back.SetPosition(0, new Vector3(fStartR_x, fStartR_y, -fWidth / 2f));
	        lineRenderEdgeStartXY_Back.SetPosition(1, new Vector3(fStartr_x, fStartr_y, -fWidth / 2f));
	        lineRenderEdgeStartZ_R.SetPosition(0, new Vector3(fStartR_x, fStartR_y, -fWidth / 2f));
	        lineRenderEdgeStartZ_R.SetPosition(1, new Vector3(fStartR_x, fStartR_y, fWidth / 2f));
	        lineRenderEdgeStartZ_r.SetPosition(0, new Vector3(fStartr_x, fStartr_y, -fWidth / 2f));
	        lineRenderEdgeStartZ_r.SetPosition(1, new Vector3(fStartr_x, fStartr_y, fWidth / 2f));
	        lineRenderEdgeEndXY_Front.SetPosition(0, new Vector3(fEndR_x, fEndR_y, fWidth / 2f));
	        lineRenderEdgeEndXY_Front.SetPosition(1, new Vector3(fEndr_x, fEndr_y, fWidth / 2f));
	        lineRenderEdgeEndXY_Back.SetPosition(0, new Vector3(fEndR_x, fEndR_y, -fWidth / 2f));
	        lineRenderEdgeEndXY_Back.SetPosition(1, new Vector3(fEndr_x, fEndr_y, -fWidth / 2f));
	        lineRenderEdgeEndZ_R.SetPosition(0, new Vector3(fEndR_x, fEndR_y, -fWidth / 2f));
	        lineRenderEdgeEndZ_R.SetPosition(1, new Vector3(fEndR_x, fEndR_y, fWidth / 2f));
	        lineRenderEdgeEndZ_r.SetPosition(0, new Vector3(fEndr_x, fEndr_y, -fWidth / 2f));
	        lineRenderEdgeEndZ_r.SetPosition(1, new Vector3(fEndr_x, fEndr_y, fWidth / 2f));
	    }

	    // Bounding rectangle of the arc
	    float minX = 1e+09f;
	    float maxX = -1e+09f;
	    float minY = 1e+09f;
	    float maxY = -1e+09f;

	    // Lower and upper angle of the arc
	    float lowDeg;
	    float highDeg;
	    // Sampling always runs upward from the smaller angle, whichever order start and end were
	    // given in.
	    if (fStartDeg <= fEndDeg)
	    {
	        lowDeg = fStartDeg;
	        highDeg = fEndDeg;
	    }
	    else
	    {
	        lowDeg = fEndDeg;
	        highDeg = fStartDeg;
	    }

	    // Calculate the rendering segments
	    int pointCount = (int)(highDeg - lowDeg) + 2;

	    // pointCount is the span in whole degrees, truncated, plus two. For 0 to 90, widened to a
	    // span of 90.002, that gives 92 points, and equal angles give 2 coinciding points. The
	    // count is set before SetPosition writes indices up to pointCount - 1.
	    lineRenderEdgeArc_Front_R.SetVertexCount(pointCount);
	    lineRenderEdgeArc_Front_r.SetVertexCount(pointCount);
	    lineRenderEdgeArc_Back_R.SetVertexCount(pointCount);
	    lineRenderEdgeArc_Back_r.SetVertexCount(pointCount);

	    // Arc outlines, one point per degree and the last at the upper angle
	    for (int index = 0; index < pointCount; index++)
	    {
	        // Indices up to pointCount - 2 step one degree from lowDeg, and the last index lands
	        // exactly on highDeg. In the example, index 90 is 89.999 and index 91 is 90.001, so
	        // the final step is shorter than a degree.
	        float deg = index < pointCount - 1 ? lowDeg + index : highDeg;
	        float outerX = fR * Mathf.Cos(deg * Mathf.Deg2Rad);
	        float innerX = fr * Mathf.Cos(deg * Mathf.Deg2Rad);
	        float outerY = fR * Mathf.Sin(deg * Mathf.Deg2Rad);
	        float innerY = fr * Mathf.Sin(deg * Mathf.Deg2Rad);

	        // The bounds take in every sampled outer and inner point, starting from the ±1e9
	        // sentinels so the first point always replaces them. Points between samples are not
	        // included.
	        if (outerX < minX)
	        {
	            minX = outerX;
	        }
	        if (outerX > maxX)
	        {
	            maxX = outerX;
	        }
	        if (innerX < minX)
	        {
	            minX = innerX;
	        }
	        if (innerX > maxX)
	        {
	            maxX = innerX;
	        }
	        if (outerY < minY)
	        {
	            minY = outerY;
	        }
	        if (outerY > maxY)
	        {
	            maxY = outerY;
	        }
	        if (innerY < minY)
	        {
	            minY = innerY;
	        }
	        if (innerY > maxY)
	        {
	            maxY = innerY;
	        }

	        // Front outlines lie at z = +fWidth/2 and back outlines at -fWidth/2, each with one
	        // line for the outer radius and one for the inner.
	        lineRenderEdgeArc_Front_R.SetPosition(index, new Vector3(outerX, outerY, fWidth / 2f));
	        lineRenderEdgeArc_Front_r.SetPosition(index, new Vector3(innerX, innerY, fWidth / 2f));
	        lineRenderEdgeArc_Back_R.SetPosition(index, new Vector3(outerX, outerY, -fWidth / 2f));
	        lineRenderEdgeArc_Back_r.SetPosition(index, new Vector3(innerX, innerY, -fWidth / 2f));
	    }

	    // Start face
	    Vector3[] quad = meshFilterTest_Start.mesh.vertices;
	    // The quad's existing vertex array is reused, so its mesh must already hold at least four
	    // vertices, and its triangle list is left as it is. The direction test writes the same
	    // four corners in one of two orders, swapping front and back, which flips the quad's
	    // facing when the angles run backward.
	    if (fEndDeg > fStartDeg)
	    {
	        quad[0] = new Vector3(fStartR_x, fStartR_y, fWidth / 2f);
	        quad[1] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2f);
	        quad[2] = new Vector3(fStartr_x, fStartr_y, fWidth / 2f);
	        quad[3] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2f);
	    }
	    else
	    {
	        quad[0] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2f);
	        quad[1] = new Vector3(fStartr_x, fStartr_y, fWidth / 2f);
	        quad[2] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2f);
	        quad[3] = new Vector3(fStartR_x, fStartR_y, fWidth / 2f);
	    }
	    // The array is written back whole, since changing the returned copy alone would not update
	    // the mesh. Bounds and normals are then recomputed from the new corners.
	    meshFilterTest_Start.mesh.vertices = quad;
	    meshFilterTest_Start.mesh.RecalculateBounds();
	    meshFilterTest_Start.mesh.RecalculateNormals();
	    // The old MeshCollider is removed with DestroyImmediate so it is gone at once rather than
	    // at the end of the frame. A new non-convex collider is then added, taking its shape from
	    // the updated mesh.
	    if (meshFilterTest_Start.GetComponent<MeshCollider>() != null)
	    {
	        DestroyImmediate(meshFilterTest_Start.GetComponent<MeshCollider>());
	    }
	    gmeTest_Start.AddComponent<MeshCollider>().convex = false;

	    // For each direction, the _HL_ start quad gets the same corners in the opposite order to
	    // the main start quad.
	    quad = meshFilter_HL_Test_Start.mesh.vertices;
	    if (fEndDeg > fStartDeg)
	    {
	        quad[0] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2f);
	        quad[1] = new Vector3(fStartr_x, fStartr_y, fWidth / 2f);
	        quad[2] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2f);
	        quad[3] = new Vector3(fStartR_x, fStartR_y, fWidth / 2f);
	    }
	    else
	    {
	        quad[0] = new Vector3(fStartR_x, fStartR_y, fWidth / 2f);
	        quad[1] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2f);
	        quad[2] = new Vector3(fStartr_x, fStartr_y, fWidth / 2f);
	        quad[3] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2f);
	    }
	    meshFilter_HL_Test_Start.mesh.vertices = quad;
	    meshFilter_HL_Test_Start.mesh.RecalculateBounds();
	    meshFilter_HL_Test_Start.mesh.RecalculateNormals();

	    // End face
	    quad = meshFilterTest_End.mesh.vertices;
	    // For the same direction, the end face uses the corner order opposite to the start face's.
	    if (fEndDeg > fStartDeg)
	    {
	        quad[0] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2f);
	        quad[1] = new Vector3(fEndr_x, fEndr_y, fWidth / 2f);
	        quad[2] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2f);
	        quad[3] = new Vector3(fEndR_x, fEndR_y, fWidth / 2f);
	    }
	    else
	    {
	        quad[0] = new Vector3(fEndR_x, fEndR_y, fWidth / 2f);
	        quad[1] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2f);
	        quad[2] = new Vector3(fEndr_x, fEndr_y, fWidth / 2f);
	        quad[3] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2f);
	    }
	    meshFilterTest_End.mesh.vertices = quad;
	    meshFilterTest_End.mesh.RecalculateBounds();
	    meshFilterTest_End.mesh.RecalculateNormals();
	    if (meshFilterTest_End.GetComponent<MeshCollider>() != null)
	    {
	        DestroyImmediate(meshFilterTest_End.GetComponent<MeshCollider>());
	    }
	    gmeTest_End.AddComponent<MeshCollider>().convex = false;

	    // As at the start, the _HL_ end quad reverses the main end quad's order.
	    quad = meshFilter_HL_Test_End.mesh.vertices;
	    if (fEndDeg > fStartDeg)
	    {
	        quad[0] = new Vector3(fEndR_x, fEndR_y, fWidth / 2f);
	        quad[1] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2f);
	        quad[2] = new Vector3(fEndr_x, fEndr_y, fWidth / 2f);
	        quad[3] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2f);
	    }
	    else
	    {
	        quad[0] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2f);
	        quad[1] = new Vector3(fEndr_x, fEndr_y, fWidth / 2f);
	        quad[2] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2f);
	        quad[3] = new Vector3(fEndR_x, fEndR_y, fWidth / 2f);
	    }
	    meshFilter_HL_Test_End.mesh.vertices = quad;
	    meshFilter_HL_Test_End.mesh.RecalculateBounds();
	    meshFilter_HL_Test_End.mesh.RecalculateNormals();

	    // Outer surface
	    Vector3[] outerVertices = new Vector3[pointCount * 2];
	    // Vertices come in pairs per angle: front (z = +fWidth/2) at even indices and back at odd
	    // ones. With 92 points that makes 184 vertices and 91 segments × 6 = 546 triangle indices.
	    int[] outerTriangles = new int[(pointCount - 1) * 6];
	    for (int index = 0; index < pointCount; index++)
	    {
	        float deg = index < pointCount - 1 ? lowDeg + index : highDeg;
	        float x = fR * Mathf.Cos(deg * Mathf.Deg2Rad);
	        float y = fR * Mathf.Sin(deg * Mathf.Deg2Rad);
	        outerVertices[index * 2] = new Vector3(x, y, fWidth / 2f);
	        outerVertices[index * 2 + 1] = new Vector3(x, y, -fWidth / 2f);
	    }
	    for (int index = 0; index < pointCount - 1; index++)
	    {
	        // Each segment between angles i and i+1 is the quad 2i, 2i+1, 2i+2, 2i+3, split into
	        // two triangles. For i = 0 these are (0,2,1) and (1,2,3).
	        outerTriangles[index * 6] = index * 2;
	        outerTriangles[index * 6 + 1] = index * 2 + 2;
	        outerTriangles[index * 6 + 2] = index * 2 + 1;
	        outerTriangles[index * 6 + 3] = index * 2 + 1;
	        outerTriangles[index * 6 + 4] = index * 2 + 2;
	        outerTriangles[index * 6 + 5] = index * 2 + 3;
	    }
	    // Clear runs first so the previous triangle list, which may index past the new vertex
	    // count, is dropped. Vertices are then assigned before triangles so the new indices are
	    // checked against the new vertices.
	    meshFilterTest_R.mesh.Clear();
	    meshFilterTest_R.mesh.vertices = outerVertices;
	    meshFilterTest_R.mesh.triangles = outerTriangles;
	    meshFilterTest_R.mesh.RecalculateBounds();
	    meshFilterTest_R.mesh.RecalculateNormals();
	    if (gmeTest_R.GetComponent<MeshCollider>() != null)
	    {
	        DestroyImmediate(gmeTest_R.GetComponent<MeshCollider>());
	    }
	    gmeTest_R.AddComponent<MeshCollider>().convex = false;
	    // The _HL_ outer mesh takes the same arrays, so it matches the collider surface exactly.
	    meshFilter_HL_Test_R.mesh.Clear();
	    meshFilter_HL_Test_R.mesh.vertices = outerVertices;
	    meshFilter_HL_Test_R.mesh.triangles = outerTriangles;
	    meshFilter_HL_Test_R.mesh.RecalculateBounds();
	    meshFilter_HL_Test_R.mesh.RecalculateNormals();

	    // Inner surface
	    Vector3[] innerVertices = new Vector3[pointCount * 2];
	    int[] innerTriangles = new int[(pointCount - 1) * 6];
	    for (int index = 0; index < pointCount; index++)
	    {
	        float deg = index < pointCount - 1 ? lowDeg + index : highDeg;
	        float x = fr * Mathf.Cos(deg * Mathf.Deg2Rad);
	        float y = fr * Mathf.Sin(deg * Mathf.Deg2Rad);
	        innerVertices[index * 2] = new Vector3(x, y, fWidth / 2f);
	        innerVertices[index * 2 + 1] = new Vector3(x, y, -fWidth / 2f);
	    }
	    for (int index = 0; index < pointCount - 1; index++)
	    {
	        // The pairing is the same as on the outer surface, but each triangle's order is
	        // reversed, giving (1,2,0) and (3,2,1) for the first segment. The inner wall therefore
	        // faces the opposite way.
	        innerTriangles[index * 6] = index * 2 + 1;
	        innerTriangles[index * 6 + 1] = index * 2 + 2;
	        innerTriangles[index * 6 + 2] = index * 2;
	        innerTriangles[index * 6 + 3] = index * 2 + 3;
	        innerTriangles[index * 6 + 4] = index * 2 + 2;
	        innerTriangles[index * 6 + 5] = index * 2 + 1;
	    }
	    meshFilterTest_r.mesh.Clear();
	    meshFilterTest_r.mesh.vertices = innerVertices;
	    meshFilterTest_r.mesh.triangles = innerTriangles;
	    meshFilterTest_r.mesh.RecalculateBounds();
	    meshFilterTest_r.mesh.RecalculateNormals();
	    if (gmeTest_r.GetComponent<MeshCollider>() != null)
	    {
	        DestroyImmediate(gmeTest_r.GetComponent<MeshCollider>());
	    }
	    gmeTest_r.AddComponent<MeshCollider>().convex = false;
	    meshFilter_HL_Test_r.mesh.Clear();
	    meshFilter_HL_Test_r.mesh.vertices = innerVertices;
	    meshFilter_HL_Test_r.mesh.triangles = innerTriangles;
	    meshFilter_HL_Test_r.mesh.RecalculateBounds();
	    meshFilter_HL_Test_r.mesh.RecalculateNormals();

	    // Front surface
	    Vector3[] frontVertices = new Vector3[pointCount * 2];
	    int[] frontTriangles = new int[(pointCount - 1) * 6];
	    for (int index = 0; index < pointCount; index++)
	    {
	        float deg = index < pointCount - 1 ? lowDeg + index : highDeg;
	        // Here each pair is an outer point followed by an inner point at one angle, all on the
	        // z = +fWidth/2 plane, forming a flat ring strip.
	        frontVertices[index * 2] = new Vector3(fR * Mathf.Cos(deg * Mathf.Deg2Rad), fR * Mathf.Sin(deg * Mathf.Deg2Rad), fWidth / 2f);
	        frontVertices[index * 2 + 1] = new Vector3(fr * Mathf.Cos(deg * Mathf.Deg2Rad), fr * Mathf.Sin(deg * Mathf.Deg2Rad), fWidth / 2f);
	    }
	    for (int index = 0; index < pointCount - 1; index++)
	    {
	        // The front cap uses the reversed order, like the inner wall, and the back cap below
	        // uses the outer wall's order, so the two caps face opposite ways.
	        frontTriangles[index * 6] = index * 2 + 1;
	        frontTriangles[index * 6 + 1] = index * 2 + 2;
	        frontTriangles[index * 6 + 2] = index * 2;
	        frontTriangles[index * 6 + 3] = index * 2 + 3;
	        frontTriangles[index * 6 + 4] = index * 2 + 2;
	        frontTriangles[index * 6 + 5] = index * 2 + 1;
	    }
	    meshFilterTest_Front.mesh.Clear();
	    meshFilterTest_Front.mesh.vertices = frontVertices;
	    meshFilterTest_Front.mesh.triangles = frontTriangles;
	    meshFilterTest_Front.mesh.RecalculateBounds();
	    meshFilterTest_Front.mesh.RecalculateNormals();
	    if (gmeTest_Front.GetComponent<MeshCollider>() != null)
	    {
	        DestroyImmediate(gmeTest_Front.GetComponent<MeshCollider>());
	    }
	    gmeTest_Front.AddComponent<MeshCollider>().convex = false;
	    meshFilter_HL_Test_Front.mesh.Clear();
	    meshFilter_HL_Test_Front.mesh.vertices = frontVertices;
	    meshFilter_HL_Test_Front.mesh.triangles = frontTriangles;
	    meshFilter_HL_Test_Front.mesh.RecalculateBounds();
	    meshFilter_HL_Test_Front.mesh.RecalculateNormals();

	    // Back surface
	    Vector3[] backVertices = new Vector3[pointCount * 2];
	    int[] backTriangles = new int[(pointCount - 1) * 6];
	    for (int index = 0; index < pointCount; index++)
	    {
	        float deg = index < pointCount - 1 ? lowDeg + index : highDeg;
	        // Same outer-then-inner pairing as the front cap, moved to z = -fWidth/2.
	        backVertices[index * 2] = new Vector3(fR * Mathf.Cos(deg * Mathf.Deg2Rad), fR * Mathf.Sin(deg * Mathf.Deg2Rad), -fWidth / 2f);
	        backVertices[index * 2 + 1] = new Vector3(fr * Mathf.Cos(deg * Mathf.Deg2Rad), fr * Mathf.Sin(deg * Mathf.Deg2Rad), -fWidth / 2f);
	    }
	    for (int index = 0; index < pointCount - 1; index++)
	    {
	        backTriangles[index * 6] = index * 2;
	        backTriangles[index * 6 + 1] = index * 2 + 2;
	        backTriangles[index * 6 + 2] = index * 2 + 1;
	        backTriangles[index * 6 + 3] = index * 2 + 1;
	        backTriangles[index * 6 + 4] = index * 2 + 2;
	        backTriangles[index * 6 + 5] = index * 2 + 3;
	    }
	    meshFilterTest_Back.mesh.Clear();
	    meshFilterTest_Back.mesh.vertices = backVertices;
	    meshFilterTest_Back.mesh.triangles = backTriangles;
	    meshFilterTest_Back.mesh.RecalculateBounds();
	    meshFilterTest_Back.mesh.RecalculateNormals();
	    if (gmeTest_Back.GetComponent<MeshCollider>() != null)
	    {
	        DestroyImmediate(gmeTest_Back.GetComponent<MeshCollider>());
	    }
	    gmeTest_Back.AddComponent<MeshCollider>().convex = false;
	    meshFilter_HL_Test_Back.mesh.Clear();
	    meshFilter_HL_Test_Back.mesh.vertices = backVertices;
	    meshFilter_HL_Test_Back.mesh.triangles = backTriangles;
	    meshFilter_HL_Test_Back.mesh.RecalculateBounds();
	    meshFilter_HL_Test_Back.mesh.RecalculateNormals();

	    // Fit the box around the arc
	    gmeCube.transform.localPosition = new Vector3((minX + maxX) * 0.5f, (minY + maxY) * 0.5f, 0f);
	    // Each extent gets a 0.001 margin, so a zero-width band or equal angles still give a box
	    // with non-zero size on every axis.
	    gmeCube.transform.localScale = new Vector3(maxX - minX + 0.001f, maxY - minY + 0.001f, fWidth + 0.001f);
	}
}
