/*
 * Builds Unity meshes by sweeping a table of (height, radius) rows around the Y axis, and cuts
 * such meshes with a plane that contains the Z direction. CreatMesh and CreatMeshShaoBei emit side
 * quads plus optional fan caps. CreatMeshShaoBei also pushes a patch of radii outward near angle
 * π, using the three offset tables. CreatSolidMesh builds a jittered hyperbola surface into a
 * caller's Mesh. UpdateSolidMesh then reshapes a copy of that surface's vertices and writes its
 * UVs, so it expects a mesh made by CreatSolidMesh with the same degStep. CreatCutMesh keeps one
 * side of the plane, splits straddling triangles and closes the cut with a strip through the
 * crossing points. In every mesh each triangle owns three vertex slots of its own, and the index
 * array is as long as the vertex array.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public static partial class LabMesh
{
    /// <summary>
    /// Radial offsets for side band 6 in CreatMeshShaoBei, one row per window from
    /// FindShaoBeiWindow(…, -5, 10). Columns are the lower corner at the quad's start angle, the
    /// lower corner one step on, and the upper corner one step on. Only the upper ring moves. Its
    /// third column equals layer 7's second column row for row, so ring 7 gets the same offset
    /// whether a quad reaches it from below or from above.
    /// </summary>
    static readonly float[,] shaoBeiLayer6Offsets =
    {
        { 0f, 0f, 0.0005f },
        { 0f, 0f, 0.001f },
        { 0f, 0f, 0.0015f },
        { 0f, 0f, 0.002f },
        { 0f, 0f, 0.003f },
        { 0f, 0f, 0.002f },
        { 0f, 0f, 0.0015f },
        { 0f, 0f, 0.001f },
        { 0f, 0f, 0.0005f },
        { 0f, 0f, 0f }
    };

    /// <summary>
    /// For band 7, columns 0 and 1 offset ring 7 at the quad's start angle and one step on, and
    /// column 2 offsets ring 8 one step on. Each row's column 0 repeats the previous row's column
    /// 1, so neighbouring quads agree on their shared lower corner. The 0.008 peak in row 4, column
    /// 2 lands at exactly angle π.
    /// </summary>
    static readonly float[,] shaoBeiLayer7Offsets =
    {
        { 0f, 0.0005f, 0.001f },
        { 0.0005f, 0.001f, 0.003f },
        { 0.001f, 0.0015f, 0.005f },
        { 0.0015f, 0.002f, 0.007f },
        { 0.002f, 0.003f, 0.008f },
        { 0.003f, 0.002f, 0.007f },
        { 0.002f, 0.0015f, 0.005f },
        { 0.0015f, 0.001f, 0.003f },
        { 0.001f, 0.0005f, 0.001f },
        { 0.0005f, 0f, 0f }
    };

    /// <summary>
    /// Offsets for the top-cap rim, indexed by FindShaoBeiWindow(…, -6, 11). Column 0 moves the fan
    /// corner one step past the triangle's start angle, and column 1 moves the corner two steps
    /// past. Column 1 of each row equals column 0 of the next. Column 0 of row w equals layer 7's
    /// column 2 of row w−1, so the rim matches the side wall when the top ring is ring 8.
    /// </summary>
    static readonly float[,] shaoBeiTopOffsets =
    {
        { 0f, 0.001f },
        { 0.001f, 0.003f },
        { 0.003f, 0.005f },
        { 0.005f, 0.007f },
        { 0.007f, 0.008f },
        { 0.008f, 0.007f },
        { 0.007f, 0.005f },
        { 0.005f, 0.003f },
        { 0.003f, 0.001f },
        { 0.001f, 0f },
        { 0f, 0f }
    };

    /// <summary>
    /// Lathes the profile: column 0 of each HRStep row is a height and column 1 a radius, and each
    /// of the heightCount−1 bands becomes a ring of quads, one per degStep. The arrays are sized
    /// from (int)(360/degStep) while the loops walk a float angle, so degStep should divide 360.
    /// With Unity's default 16-bit index format a mesh is capped at 65535 vertices.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Mesh CreatMesh(int heightCount, float degStep, float[,] HRStep, bool isAroud = true, bool isTop = true, bool isBottom = true)
    {
        float h, nextH, radius, nextRadius;
        float angle, angleStep;
        int vertexCount, aroudCount, qianCount, houCount;
        Vector3[] vertexs = null;
        Vector2[] uvs = null;
        int[] triangles = null;
        int index;
        Mesh mesh;

        angleStep = degStep * Mathf.PI / 180.0f;
        // v runs from 0 at the first row's height to 1 at the last, so those two heights must
        // differ or every v divides by zero.
        float minH = HRStep[0, 0];
        float maxH = HRStep[heightCount - 1, 0];

        aroudCount = 0;
        qianCount = 0;
        houCount = 0;
        // Six slots per quad: degStep = 10 and heightCount = 5 give 36 × 6 × 4 = 864 side slots.
        if (isAroud)
            aroudCount = (int)(360 / degStep) * 2 * 3 * (heightCount - 1);
        // Each fan has 360/degStep − 1 triangles; for degStep = 10 that is 35 × 3 = 105 slots,
        // matching the iteration count of the cap loops below.
        if (isTop)
            qianCount = ((int)(360 / degStep) - 1) * 3;
        if (isBottom)
            houCount = ((int)(360 / degStep) - 1) * 3;

        // Side slots come first, then the bottom fan, then the top fan.
        vertexCount = aroudCount + qianCount + houCount;
        vertexs = new Vector3[vertexCount];
        uvs = new Vector2[vertexCount];
        triangles = new int[vertexCount];

        index = 0;
        if (isAroud)
        {
            for (int i = 0; i < heightCount - 1; i++)
            {
                // Stopping half a step short of 2π absorbs the float error that builds up in
                // angle, so the loop runs 360/degStep times and not one extra.
                for (angle = 0; angle < Mathf.PI * 2 - 0.5f * angleStep; angle += angleStep)
                {
                    h = HRStep[i, 0];
                    nextH = HRStep[i + 1, 0];
                    radius = HRStep[i, 1];
                    nextRadius = HRStep[i + 1, 1];

                    // Slots 0–2 are lower-start, lower-end and upper-end; slots 3–5 are
                    // upper-start, upper-end and lower-start. The two triangles meet along the
                    // quad's diagonal, but each holds its own copies of the corners.
                    vertexs[index * 6] = new Vector3(Mathf.Cos(angle) * radius, h, Mathf.Sin(angle) * radius);
                    vertexs[index * 6 + 1] = new Vector3(Mathf.Cos(angle + angleStep) * radius, h, Mathf.Sin(angle + angleStep) * radius);
                    vertexs[index * 6 + 2] = new Vector3(Mathf.Cos(angle + angleStep) * nextRadius, nextH, Mathf.Sin(angle + angleStep) * nextRadius);
                    vertexs[index * 6 + 3] = new Vector3(Mathf.Cos(angle) * nextRadius, nextH, Mathf.Sin(angle) * nextRadius);
                    vertexs[index * 6 + 4] = new Vector3(Mathf.Cos(angle + angleStep) * nextRadius, nextH, Mathf.Sin(angle + angleStep) * nextRadius);
                    vertexs[index * 6 + 5] = new Vector3(Mathf.Cos(angle) * radius, h, Mathf.Sin(angle) * radius);

                    // u is the angle as a fraction of a turn and v the normalised height; the last
                    // column's end corners sit at 2π and get u ≈ 1, not 0.
                    uvs[index * 6] = new Vector2(angle / (Mathf.PI * 2), (h - minH) / (maxH - minH));
                    uvs[index * 6 + 1] = new Vector2((angle + angleStep) / (Mathf.PI * 2), (h - minH) / (maxH - minH));
                    uvs[index * 6 + 2] = new Vector2((angle + angleStep) / (Mathf.PI * 2), (nextH - minH) / (maxH - minH));
                    uvs[index * 6 + 3] = new Vector2(angle / (Mathf.PI * 2), (nextH - minH) / (maxH - minH));
                    uvs[index * 6 + 4] = new Vector2((angle + angleStep) / (Mathf.PI * 2), (nextH - minH) / (maxH - minH));
                    uvs[index * 6 + 5] = new Vector2(angle / (Mathf.PI * 2), (h - minH) / (maxH - minH));

                    // The first triangle is written end-to-start (2,1,0) and the second in order
                    // (3,4,5); for this corner layout both come out with the same facing.
                    triangles[index * 6] = index * 6 + 2;
                    triangles[index * 6 + 1] = index * 6 + 1;
                    triangles[index * 6 + 2] = index * 6;
                    triangles[index * 6 + 3] = index * 6 + 3;
                    triangles[index * 6 + 4] = index * 6 + 4;
                    triangles[index * 6 + 5] = index * 6 + 5;
                    index++;
                }
            }
            // index counted quads, so after doubling, index × 3 equals the old index × 6 and the
            // fan loops continue right after the side slots.
            index *= 2;
        }

        //下
        if (isBottom)
        {
            // The bottom cap lies in the first row's plane and every triangle starts at the rim
            // point at angle 0, so it is a fan from the rim, not from a centre point.
            h = HRStep[0, 0];
            radius = HRStep[0, 1];
            // The 1.5-step margin gives 360/degStep − 1 iterations: with degStep = 10 the angle
            // runs over 0…34 steps, and the last triangle's third corner reaches 36 steps, which
            // is the apex's own position.
            for (angle = 0; angle < Mathf.PI * 2 - 1.5 * angleStep; angle += angleStep)
            {
                vertexs[index * 3] = new Vector3(Mathf.Cos(0) * radius, h, Mathf.Sin(0) * radius);
                vertexs[index * 3 + 1] = new Vector3(Mathf.Cos(angle + angleStep) * radius, h, Mathf.Sin(angle + angleStep) * radius);
                vertexs[index * 3 + 2] = new Vector3(Mathf.Cos(angle + 2f * angleStep) * radius, h, Mathf.Sin(angle + 2f * angleStep) * radius);

                triangles[index * 3] = index * 3;
                triangles[index * 3 + 1] = index * 3 + 1;
                triangles[index * 3 + 2] = index * 3 + 2;
                index++;
            }
        }

        //上
        if (isTop)
        {
            // The top cap is the same fan over the last row, with corners written (0,2,1) so it
            // faces the opposite way from the bottom's (0,1,2).
            h = HRStep[heightCount - 1, 0];
            radius = HRStep[heightCount - 1, 1];
            for (angle = 0; angle < Mathf.PI * 2 - 1.5 * angleStep; angle += angleStep)
            {
                vertexs[index * 3] = new Vector3(Mathf.Cos(0) * radius, h, Mathf.Sin(0) * radius);
                vertexs[index * 3 + 1] = new Vector3(Mathf.Cos(angle + angleStep) * radius, h, Mathf.Sin(angle + angleStep) * radius);
                vertexs[index * 3 + 2] = new Vector3(Mathf.Cos(angle + 2f * angleStep) * radius, h, Mathf.Sin(angle + 2f * angleStep) * radius);

                triangles[index * 3] = index * 3;
                triangles[index * 3 + 1] = index * 3 + 2;
                triangles[index * 3 + 2] = index * 3 + 1;
                index++;
            }
        }

        mesh = new Mesh();
        mesh.Clear();
        mesh.vertices = vertexs;
        mesh.uv = uvs;
        mesh.triangles = triangles;
        // No vertex is shared between triangles, so the recalculated normals come out per face and
        // the surface shades as flat facets.
        mesh.RecalculateNormals();
        vertexs = null;
        triangles = null;

        return mesh;
    }

    /// <summary>
    /// Returns which of windowCount consecutive windows contains the angle, or −1 if none does.
    /// Window w is centred on π + (firstCenter + w) × angleStep and reaches half a step to either
    /// side. With firstCenter = −5 and windowCount = 10, the windows cover π − 5 steps through π +
    /// 4 steps.
    /// </summary>
    static int FindShaoBeiWindow(float angle, float angleStep, int firstCenter, int windowCount)
    {
        for (int w = 0; w < windowCount; w++)
        {
            int center = firstCenter + w;
            // The open half-step bounds leave ample margin for the float drift of a caller's
            // accumulated angle, which is near a whole multiple of angleStep.
            if (angle > Mathf.PI + angleStep * (center - 0.5) && angle < Mathf.PI + angleStep * (center + 0.5))
                return w;
        }
        return -1;
    }

    /// <summary>
    /// Builds the same lathe as CreatMesh but without UVs. It pushes parts of bands 6 and 7 and of
    /// the top rim outward around angle π, multiplying each table offset by initMeshScale. Bands
    /// are picked by row index, so HRStep needs at least nine rows for both bands to exist.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Mesh CreatMeshShaoBei(int heightCount, float degStep, float[,] HRStep, bool isAroud = true, bool isTop = true, bool isBottom = true, float initMeshScale=1.0f)
    {
        float h, nextH, radius, nextRadius;
        float angle, angleStep;
        int vertexCount, aroudCount, qianCount, houCount;
        Vector3[] vertexs = null;
        int[] triangles = null;
        int index;
        Mesh mesh;

        angleStep = degStep * Mathf.PI / 180.0f;

        aroudCount = 0;
        qianCount = 0;
        houCount = 0;
        if (isAroud)
            aroudCount = (int)(360 / degStep) * 2 * 3 * (heightCount - 1);
        if (isTop)
            qianCount = ((int)(360 / degStep) - 1) * 3;
        if (isBottom)
            houCount = ((int)(360 / degStep) - 1) * 3;

        vertexCount = aroudCount + qianCount + houCount;
        vertexs = new Vector3[vertexCount];
        triangles = new int[vertexCount];

        index = 0;
        if (isAroud)
        {
            for (int i = 0; i < heightCount - 1; i++)
            {
                for (angle = 0; angle < Mathf.PI * 2 - 0.5f * angleStep; angle += angleStep)
                {
                    h = HRStep[i, 0];
                    nextH = HRStep[i + 1, 0];
                    radius = HRStep[i, 1];
                    nextRadius = HRStep[i + 1, 1];

                    // Only bands 6 and 7 look for a window; all other quads, and all quads outside
                    // the ten windows, take the plain branch that matches CreatMesh.
                    int window = (i == 6 || i == 7) ? FindShaoBeiWindow(angle, angleStep, -5, 10) : -1;
                    if (window < 0)
                    {
                        vertexs[index * 6] = new Vector3(Mathf.Cos(angle) * radius, h, Mathf.Sin(angle) * radius);
                        vertexs[index * 6 + 1] = new Vector3(Mathf.Cos(angle + angleStep) * radius, h, Mathf.Sin(angle + angleStep) * radius);
                        vertexs[index * 6 + 2] = new Vector3(Mathf.Cos(angle + angleStep) * nextRadius, nextH, Mathf.Sin(angle + angleStep) * nextRadius);
                        vertexs[index * 6 + 3] = new Vector3(Mathf.Cos(angle) * nextRadius, nextH, Mathf.Sin(angle) * nextRadius);
                        vertexs[index * 6 + 4] = new Vector3(Mathf.Cos(angle + angleStep) * nextRadius, nextH, Mathf.Sin(angle + angleStep) * nextRadius);
                        vertexs[index * 6 + 5] = new Vector3(Mathf.Cos(angle) * radius, h, Mathf.Sin(angle) * radius);
                    }
                    else
                    {
                        float[,] offsets = i == 6 ? shaoBeiLayer6Offsets : shaoBeiLayer7Offsets;
                        // The lower corners use the band's own radius plus columns 0 and 1, and
                        // the upper end corner uses the next row's radius plus column 2.
                        float r0 = radius + offsets[window, 0] * initMeshScale;
                        float r1 = radius + offsets[window, 1] * initMeshScale;
                        float r2 = nextRadius + offsets[window, 2] * initMeshScale;
                        vertexs[index * 6] = new Vector3(Mathf.Cos(angle) * r0, h, Mathf.Sin(angle) * r0);
                        vertexs[index * 6 + 1] = new Vector3(Mathf.Cos(angle + angleStep) * r1, h, Mathf.Sin(angle + angleStep) * r1);
                        vertexs[index * 6 + 2] = new Vector3(Mathf.Cos(angle + angleStep) * r2, nextH, Mathf.Sin(angle + angleStep) * r2);
                        // The upper-start corner copies slot 4 of the previous quad, which is that
                        // quad's upper-end corner at this same angle, so an offset written one
                        // quad earlier carries over. This reads backwards in the array, which
                        // works because the windows sit around π, far from the first quad.
                        vertexs[index * 6 + 3] = vertexs[index * 6 - 2];
                        vertexs[index * 6 + 4] = vertexs[index * 6 + 2];
                        vertexs[index * 6 + 5] = vertexs[index * 6];
                    }

                    triangles[index * 6] = index * 6 + 2;
                    triangles[index * 6 + 1] = index * 6 + 1;
                    triangles[index * 6 + 2] = index * 6;
                    triangles[index * 6 + 3] = index * 6 + 3;
                    triangles[index * 6 + 4] = index * 6 + 4;
                    triangles[index * 6 + 5] = index * 6 + 5;
                    index++;
                }
            }
            index *= 2;
        }

        // 下
        if (isBottom)
        {
            h = HRStep[0, 0];
            radius = HRStep[0, 1];
            for (angle = 0; angle < Mathf.PI * 2 - 1.5 * angleStep; angle += angleStep)
            {
                vertexs[index * 3] = new Vector3(Mathf.Cos(0) * radius, h, Mathf.Sin(0) * radius);
                vertexs[index * 3 + 1] = new Vector3(Mathf.Cos(angle + angleStep) * radius, h, Mathf.Sin(angle + angleStep) * radius);
                vertexs[index * 3 + 2] = new Vector3(Mathf.Cos(angle + 2f * angleStep) * radius, h, Mathf.Sin(angle + 2f * angleStep) * radius);

                triangles[index * 3] = index * 3;
                triangles[index * 3 + 1] = index * 3 + 1;
                triangles[index * 3 + 2] = index * 3 + 2;
                index++;
            }
        }

        // 上
        if (isTop)
        {
            h = HRStep[heightCount - 1, 0];
            radius = HRStep[heightCount - 1, 1];
            for (angle = 0; angle < Mathf.PI * 2 - 1.5 * angleStep; angle += angleStep)
            {
                // The cap uses eleven windows starting six steps before π; r1 and r2 are the radii
                // of the fan's second and third corners.
                int window = FindShaoBeiWindow(angle, angleStep, -6, 11);
                float r1 = radius, r2 = radius;
                if (window >= 0)
                {
                    r1 = radius + shaoBeiTopOffsets[window, 0] * initMeshScale;
                    r2 = radius + shaoBeiTopOffsets[window, 1] * initMeshScale;
                }
                // The fan apex at angle 0 keeps the plain radius, since it lies outside every
                // window.
                vertexs[index * 3] = new Vector3(Mathf.Cos(0) * radius, h, Mathf.Sin(0) * radius);
                vertexs[index * 3 + 1] = new Vector3(Mathf.Cos(angle + angleStep) * r1, h, Mathf.Sin(angle + angleStep) * r1);
                vertexs[index * 3 + 2] = new Vector3(Mathf.Cos(angle + 2f * angleStep) * r2, h, Mathf.Sin(angle + 2f * angleStep) * r2);

                triangles[index * 3] = index * 3;
                triangles[index * 3 + 1] = index * 3 + 2;
                triangles[index * 3 + 2] = index * 3 + 1;
                index++;
            }
        }

        mesh = new Mesh();
        mesh.Clear();
        mesh.vertices = vertexs;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        vertexs = null;
        triangles = null;

        return mesh;
    }

    /// <summary>
    /// Shifts each coordinate by wide × (value − 0.5), reading three consecutive entries of
    /// Lab3D.randomValue from randomIndex; callers advance randomIndex by 3 after each call.
    /// </summary>
    static Vector3 RandomOffset(Vector3 vertex, float wide, int randomIndex)
    {
        return new Vector3(vertex.x + wide * (Lab3D.randomValue[randomIndex] - 0.5f),
            vertex.y + wide * (Lab3D.randomValue[randomIndex + 1] - 0.5f),
            vertex.z + wide * (Lab3D.randomValue[randomIndex + 2] - 0.5f));
    }

    /// <summary>
    /// Builds a jittered surface into the caller's mesh, which must not be null. Rings run from the
    /// outer rim inward at spacing L, and each band holds angleCount quads. An optional bottom fan
    /// sits at the rim, and a final pass shifts corners at random while copying shared corners
    /// between neighbours. UVs stay zero for UpdateSolidMesh to fill, and coordinates stay in units
    /// scaled by 1/unit = 50.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreatSolidMesh(ref Mesh mesh, int HRCount, float[,] HRStep, float fHeight, float degStep, float randomWide, int randomIndex, bool isAroud, bool isTop, bool isBottom, float b2)
    {
        float a = 1.0f;
        float b = 1.0f;
        // With a = b = 1 the profile is the hyperbola y² − r²·c = 1, where c = 1/b2, so b2 must be
        // non-zero and a larger b2 widens the shape.
        float c = 1f / b2;
        float unit = 0.02f;
        float scale = 1f / unit;
        // Height and jitter width move to scaled units: fHeight = 0.02 gives height = 1.
        float height = fHeight * scale;
        float wide = randomWide * scale;
        float bottomY = -b;
        float edgeY = bottomY - height;
        // The rim sits where |y| = 1 + height, and solving the hyperbola there gives topR: height
        // = 1 and b2 = 1 give topR = √3 ≈ 1.732.
        float topR = Mathf.Sqrt((edgeY * edgeY / a - 1f) * b2);
        // Rings are 5% of topR apart but never closer than half the jitter width; for topR = 1.732
        // and a small wide, L = 0.0866.
        float L = topR * 0.05f;
        if (L < wide * 0.5f)
            L = wide * 0.5f;
        // The epsilon stops truncation from dropping a column when 360/degStep lands just below a
        // whole number in float.
        int angleCount = (int)(360f / degStep + 0.00001f);
        float angleStep = degStep * Mathf.Deg2Rad;
        // topH works out to 1 + height, so ring heights run from 0 at the rim up to height at the
        // axis.
        float topH = Mathf.Sqrt((1f + topR * topR * c) * a);
        // stHR columns are 0 height, 1 radius, 2 arc length from the innermost ring, and 3
        // circumference. There are floor((topR + L/2)/L) + 1 rows, which is floor(20.5) + 1 = 21
        // in the example.
        float[,] stHR = new float[(int)((topR + 0.5 * L) / L) + 1, 4];
        Vector3[] vertexs;
        Vector2[] uvs;
        int[] triangles;
        int index;

        int ringCount = 0;
        // Radii step down from topR and stop once below −L/2, so the last ring lies near the axis;
        // in the example r runs 1.732, 1.646, … to about 0 over 21 rings.
        for (float r = topR; r > -0.5 * L; r -= L)
        {
            stHR[ringCount, 1] = r;
            stHR[ringCount, 0] = -Mathf.Sqrt(1f + r * r * c) * a + topH;
            stHR[ringCount, 3] = 6.2831855f * stHR[ringCount, 1];
            ringCount++;
        }

        float length = 0f;
        // Walks from the innermost ring outward, summing straight distances between consecutive
        // profile points, so the last row keeps 0 and row 0 holds the full length.
        for (int i = ringCount - 2; i >= 0; i--)
        {
            length += Mathf.Sqrt((stHR[i + 1, 1] - stHR[i, 1]) * (stHR[i + 1, 1] - stHR[i, 1]) +
                (stHR[i + 1, 0] - stHR[i, 0]) * (stHR[i + 1, 0] - stHR[i, 0]));
            stHR[i, 2] = length;
        }

        int aroudCount = 0, houCount = 0;
        // 360.01 keeps a whole 360/degStep from truncating one short; the fan count still uses
        // 360/degStep − 1 triangles.
        if (isAroud)
            aroudCount = (int)(360.01f / degStep) * 2 * 3 * (ringCount - 1);
        if (isBottom)
            houCount = ((int)(360f / degStep) - 1) * 3;
        vertexs = new Vector3[aroudCount + houCount];
        uvs = new Vector2[aroudCount + houCount];
        triangles = new int[aroudCount + houCount];

        index = 0;
        if (isAroud)
        {
            // Sine and cosine of each column's start (A) and end (B) angle, indexed by column
            // instead of by an accumulating float angle.
            float[] sinA = new float[angleCount];
            float[] cosA = new float[angleCount];
            float[] sinB = new float[angleCount];
            float[] cosB = new float[angleCount];
            for (int i = 0; i < angleCount; i++)
            {
                sinA[i] = Mathf.Sin(i * angleStep);
                cosA[i] = Mathf.Cos(i * angleStep);
                sinB[i] = Mathf.Sin(i * angleStep + angleStep);
                cosB[i] = Mathf.Cos(i * angleStep + angleStep);
            }

            // Band i joins ring i to ring i+1, so band 0 follows the outer rim and the last band
            // reaches the axis.
            for (int i = 0; i < ringCount - 1; i++)
            {
                float h = stHR[i, 0];
                float nextH = stHR[i + 1, 0];
                float radius = stHR[i, 1];
                float nextRadius = stHR[i + 1, 1];
                for (int j = 0; j < angleCount; j++)
                {
                    vertexs[index * 6] = new Vector3(cosA[j] * radius, h, sinA[j] * radius);
                    vertexs[index * 6 + 1] = new Vector3(cosB[j] * radius, h, sinB[j] * radius);
                    vertexs[index * 6 + 2] = new Vector3(cosB[j] * nextRadius, nextH, sinB[j] * nextRadius);
                    vertexs[index * 6 + 3] = new Vector3(cosA[j] * nextRadius, nextH, sinA[j] * nextRadius);
                    vertexs[index * 6 + 4] = new Vector3(cosB[j] * nextRadius, nextH, sinB[j] * nextRadius);
                    vertexs[index * 6 + 5] = new Vector3(cosA[j] * radius, h, sinA[j] * radius);

                    triangles[index * 6] = index * 6 + 2;
                    triangles[index * 6 + 1] = index * 6 + 1;
                    triangles[index * 6 + 2] = index * 6;
                    triangles[index * 6 + 3] = index * 6 + 3;
                    triangles[index * 6 + 4] = index * 6 + 4;
                    triangles[index * 6 + 5] = index * 6 + 5;
                    index++;
                }
            }
            index *= 2;
        }

        //下
        if (isBottom)
        {
            // The bottom fan lies on ring 0, the rim at height 0, closing the wide end.
            float h = stHR[0, 0];
            float radius = stHR[0, 1];
            for (float angle = 0; angle < Mathf.PI * 2 - 1.5 * angleStep; angle += angleStep)
            {
                vertexs[index * 3] = new Vector3(Mathf.Cos(0) * radius, h, Mathf.Sin(0) * radius);
                vertexs[index * 3 + 1] = new Vector3(Mathf.Cos(angle + angleStep) * radius, h, Mathf.Sin(angle + angleStep) * radius);
                vertexs[index * 3 + 2] = new Vector3(Mathf.Cos(angle + 2f * angleStep) * radius, h, Mathf.Sin(angle + 2f * angleStep) * radius);

                triangles[index * 3] = index * 3;
                triangles[index * 3 + 1] = index * 3 + 1;
                triangles[index * 3 + 2] = index * 3 + 2;
                index++;
            }
        }

        // This jitter pass touches side quads only, and the bottom fan keeps the unshifted rim.
        // Each corner is either freshly offset or copied from a neighbour slot, as each branch
        // below lays out.
        for (int ring = 0; ring < ringCount - 1; ring++)
        {
            int step = 1;
            // When one column's arc (circumference / angleCount) is narrower than wide, only every
            // step-th column gets new upper corners. Circumference 10, angleCount 36 and wide 1
            // give step = 36 / 10 = 3. A circumference below wide truncates to 0, so step =
            // angleCount and only column 0 jitters.
            if (stHR[ring, 3] / angleCount < wide)
            {
                step = (int)(stHR[ring, 3] / wide);
                if (step != 0)
                    step = angleCount / step;
                else
                    step = angleCount;
            }

            int ringStart = ring * angleCount * 6;
            for (int j = 0; j < angleCount; j++)
            {
                int n = ringStart + j * 6;
                // n is 0 only for column 0 of ring 0, which has no earlier neighbour, so its four
                // distinct corners take independent offsets from twelve table entries.
                if (n == 0)
                {
                    vertexs[n] = RandomOffset(vertexs[n], wide, randomIndex);
                    randomIndex += 3;
                    vertexs[n + 1] = RandomOffset(vertexs[n + 1], wide, randomIndex);
                    randomIndex += 3;
                    vertexs[n + 2] = RandomOffset(vertexs[n + 2], wide, randomIndex);
                    randomIndex += 3;
                    vertexs[n + 3] = RandomOffset(vertexs[n + 3], wide, randomIndex);
                    randomIndex += 3;
                    vertexs[n + 4] = vertexs[n + 2];
                    vertexs[n + 5] = vertexs[n];
                }
                else if (n - ringStart == (angleCount - 1) * 6)
                {
                    // The last column closes the ring. Its start corners come from the previous
                    // quad's end corners. Its end corners come from this ring's first quad (slots
                    // 0 and 3), so the seam at 2π reuses the positions chosen at angle 0.
                    vertexs[n] = vertexs[n - 5];
                    vertexs[n + 1] = vertexs[ringStart];
                    vertexs[n + 2] = vertexs[ringStart + 3];
                    vertexs[n + 3] = vertexs[n - 2];
                    vertexs[n + 4] = vertexs[n + 2];
                    vertexs[n + 5] = vertexs[n];
                }
                else
                {
                    // On ring 0 the lower start copies the previous quad's lower end, and the
                    // lower end moves in x and z only, keeping the rim at height 0.
                    if (ring == 0)
                    {
                        vertexs[n] = vertexs[n - 5];
                        vertexs[n + 1] = new Vector3(vertexs[n + 1].x + wide * (Lab3D.randomValue[randomIndex] - 0.5f), vertexs[n + 1].y,
                            vertexs[n + 1].z + wide * (Lab3D.randomValue[randomIndex + 1] - 0.5f));
                        randomIndex += 2;
                    }
                    else
                    {
                        // On later rings both lower corners copy the upper corners (slots 3 and 2)
                        // of the same column one ring down.
                        vertexs[n] = vertexs[n - angleCount * 6 + 3];
                        vertexs[n + 1] = vertexs[n - angleCount * 6 + 2];
                    }

                    // In jittered columns the upper end gets a new offset and the upper start
                    // copies the previous quad's upper end. Column 0 has no previous quad in this
                    // ring, so its upper start is offset too.
                    if (j % step == 0)
                    {
                        vertexs[n + 2] = RandomOffset(vertexs[n + 2], wide, randomIndex);
                        randomIndex += 3;
                        if (j != 0)
                        {
                            vertexs[n + 3] = vertexs[n - 2];
                        }
                        else
                        {
                            vertexs[n + 3] = RandomOffset(vertexs[n + 3], wide, randomIndex);
                            randomIndex += 3;
                        }
                    }
                    else
                    {
                        // Between jittered columns both upper corners repeat the previous quad's,
                        // so a run of columns shares one upper edge.
                        vertexs[n + 2] = vertexs[n - 6 + 2];
                        vertexs[n + 3] = vertexs[n - 6 + 3];
                    }
                    vertexs[n + 4] = vertexs[n + 2];
                    vertexs[n + 5] = vertexs[n];
                }

                // The index wraps only between quads, so a quad starting at 2000 can read up to
                // six more entries.
                if (randomIndex > 2000)
                    randomIndex = 0;
            }
        }

        // Clearing first stops Unity from checking the new vertex array against the caller's old
        // triangles, which may index past it.
        mesh.Clear();
        mesh.vertices = vertexs;
        mesh.uv = uvs;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        vertexs = null;
        triangles = null;
    }

    /// <summary>
    /// Reshapes a mesh built by CreatSolidMesh with the same degStep. Each vertex of initMesh
    /// passes through LimitSolidMeshByHR, radial planar UVs are written, and the result is stored
    /// into mesh. bottomR returns topR converted back by unit. isBottom must match how initMesh was
    /// built, because the fan is read from the slots after the side quads.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateSolidMesh(ref float bottomR, ref Mesh mesh, Mesh initMesh, int HRCount, float[,] HRStep, float fInitHeight, float fHeight, float degStep, float randomWide, float UVSize, float fixedWide, bool isAroud, bool isTop, bool isBottom, float xPianYi, bool isQingDao, float b2, int iType)
    {
        // Unity's vertices, uv and triangles getters return copies, so initMesh itself is left as
        // it was and can feed the next update.
        Vector3[] vertexs = initMesh.vertices;
        Vector2[] uvs = initMesh.uv;
        int[] triangles = initMesh.triangles;
        int angleCount = (int)(360f / degStep + 0.00001f);
        float angleStep = degStep * Mathf.Deg2Rad;
        // Integer division drops the smaller fan block: 20 bands × 36 × 6 = 4320 side slots plus
        // 105 fan slots give 4425 / 216 = 20, plus 1 for 21 rings.
        int ringCount = initMesh.vertexCount / (angleCount * 6) + 1;
        float a = 1.0f;
        float b = 1.0f;
        float hx = 50f;
        float unit = 0.02f;
        // hx is 1/unit, so fHeight·hx + b is the rim's |y| from CreatSolidMesh and topR matches
        // its radius for the same fHeight and b2.
        float topR = Mathf.Sqrt(((fHeight * hx + b) * (fHeight * hx + b) / a - 1f) * b2);
        bottomR = topR * unit;
        bool inside = true;
        // The UV scale grows with the square root of the initial height: fInitHeight = 0.1 leaves
        // UVSize unchanged, and 0.4 doubles it.
        UVSize *= Mathf.Sqrt(fInitHeight * 10f);
        // uvR falls from (ringCount−1)/ringCount at the rim to 0 at the axis; with 21 rings, ring
        // 0 maps to 20/21 ≈ 0.952.
        float ringStep = 1f / ringCount;

        float[] sinA = new float[angleCount];
        float[] cosA = new float[angleCount];
        float[] sinB = new float[angleCount];
        float[] cosB = new float[angleCount];
        // The same columns at half the angle, so one full turn of the mesh maps to half a turn
        // around the UV centre.
        float[] halfSinA = new float[angleCount];
        float[] halfCosA = new float[angleCount];
        float[] halfSinB = new float[angleCount];
        float[] halfCosB = new float[angleCount];
        for (int i = 0; i < angleCount; i++)
        {
            sinA[i] = Mathf.Sin(i * angleStep);
            cosA[i] = Mathf.Cos(i * angleStep);
            sinB[i] = Mathf.Sin(i * angleStep + angleStep);
            cosB[i] = Mathf.Cos(i * angleStep + angleStep);
            halfSinA[i] = Mathf.Sin(i * angleStep * 0.5f);
            halfCosA[i] = Mathf.Cos(i * angleStep * 0.5f);
            halfSinB[i] = Mathf.Sin(i * angleStep * 0.5f + angleStep * 0.5f);
            halfCosB[i] = Mathf.Cos(i * angleStep * 0.5f + angleStep * 0.5f);
        }

        for (int ring = 0; ring < ringCount - 1; ring++)
        {
            float uvR = (ringCount - ring - 1) * ringStep;
            float nextUvR = (ringCount - ring - 2) * ringStep;
            for (int j = 0; j < angleCount; j++)
            {
                int index = ring * angleCount * 6 + j * 6;
                // &= does not short-circuit, so all six corners are limited. inside is never
                // reset, so after the first false result every later quad uses the full-angle
                // mapping.
                inside &= LimitSolidMeshByHR(ref vertexs[index], HRCount, HRStep, fInitHeight, fHeight, randomWide, fixedWide, topR, xPianYi, isQingDao, b2, iType);
                inside &= LimitSolidMeshByHR(ref vertexs[index + 1], HRCount, HRStep, fInitHeight, fHeight, randomWide, fixedWide, topR, xPianYi, isQingDao, b2, iType);
                inside &= LimitSolidMeshByHR(ref vertexs[index + 2], HRCount, HRStep, fInitHeight, fHeight, randomWide, fixedWide, topR, xPianYi, isQingDao, b2, iType);
                inside &= LimitSolidMeshByHR(ref vertexs[index + 3], HRCount, HRStep, fInitHeight, fHeight, randomWide, fixedWide, topR, xPianYi, isQingDao, b2, iType);
                inside &= LimitSolidMeshByHR(ref vertexs[index + 4], HRCount, HRStep, fInitHeight, fHeight, randomWide, fixedWide, topR, xPianYi, isQingDao, b2, iType);
                inside &= LimitSolidMeshByHR(ref vertexs[index + 5], HRCount, HRStep, fInitHeight, fHeight, randomWide, fixedWide, topR, xPianYi, isQingDao, b2, iType);

                // Both mappings place a corner at distance UVSize/2 × uvR from (0.5, 0.5); they
                // differ only in whether the angle is halved.
                if (inside)
                {
                    uvs[index] = new Vector2(0.5f + UVSize * 0.5f * uvR * halfCosA[j], 0.5f + UVSize * 0.5f * uvR * halfSinA[j]);
                    uvs[index + 1] = new Vector2(0.5f + UVSize * 0.5f * uvR * halfCosB[j], 0.5f + UVSize * 0.5f * uvR * halfSinB[j]);
                    uvs[index + 2] = new Vector2(0.5f + UVSize * 0.5f * nextUvR * halfCosB[j], 0.5f + UVSize * 0.5f * nextUvR * halfSinB[j]);
                    uvs[index + 3] = new Vector2(0.5f + UVSize * 0.5f * nextUvR * halfCosA[j], 0.5f + UVSize * 0.5f * nextUvR * halfSinA[j]);
                }
                else
                {
                    uvs[index] = new Vector2(0.5f + UVSize * 0.5f * uvR * cosA[j], 0.5f + UVSize * 0.5f * uvR * sinA[j]);
                    uvs[index + 1] = new Vector2(0.5f + UVSize * 0.5f * uvR * cosB[j], 0.5f + UVSize * 0.5f * uvR * sinB[j]);
                    uvs[index + 2] = new Vector2(0.5f + UVSize * 0.5f * nextUvR * cosB[j], 0.5f + UVSize * 0.5f * nextUvR * sinB[j]);
                    uvs[index + 3] = new Vector2(0.5f + UVSize * 0.5f * nextUvR * cosA[j], 0.5f + UVSize * 0.5f * nextUvR * sinA[j]);
                }
                // Slots 4 and 5 repeat slots 2 and 0, matching the vertex layout.
                uvs[index + 4] = uvs[index + 2];
                uvs[index + 5] = uvs[index];
            }
        }

        //下
        if (isBottom)
        {
            float angle = 0f;
            // The fan starts right after the side block and has angleCount − 1 triangles, as
            // CreatSolidMesh wrote it; its limit results do not touch inside.
            int index = (ringCount - 1) * angleCount * 6;
            for (int j = 0; j < angleCount - 1; j++)
            {
                LimitSolidMeshByHR(ref vertexs[index], HRCount, HRStep, fInitHeight, fHeight, randomWide, fixedWide, topR, xPianYi, isQingDao, b2, iType);
                LimitSolidMeshByHR(ref vertexs[index + 1], HRCount, HRStep, fInitHeight, fHeight, randomWide, fixedWide, topR, xPianYi, isQingDao, b2, iType);
                LimitSolidMeshByHR(ref vertexs[index + 2], HRCount, HRStep, fInitHeight, fHeight, randomWide, fixedWide, topR, xPianYi, isQingDao, b2, iType);

                float cos1 = Mathf.Cos(angle + angleStep);
                float cos2 = Mathf.Cos(angle + 2f * angleStep);
                float sin1 = Mathf.Sin(angle + angleStep);
                float sin2 = Mathf.Sin(angle + 2f * angleStep);
                // uvScale shrinks with √topR. The apex maps to angle 0 on a circle of radius
                // UVSize·uvScale, and the other corners step around that circle.
                float uvScale = 0.43f / Mathf.Sqrt(topR);

                uvs[index] = new Vector2(0.5f + UVSize * uvScale, 0.5f);
                uvs[index + 1] = new Vector2(0.5f + UVSize * uvScale * cos1, 0.5f + UVSize * uvScale * sin1);
                uvs[index + 2] = new Vector2(0.5f + UVSize * uvScale * cos2, 0.5f + UVSize * uvScale * sin2);
                index += 3;
                angle += angleStep;
            }
        }

        // Clearing drops the old triangles so the new arrays are accepted together.
        mesh.Clear();
        mesh.vertices = vertexs;
        mesh.uv = uvs;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        vertexs = null;
        triangles = null;
    }

    /// <summary>
    /// Stores a cut point in the Vector3 array passed as crossVertices and reports whether it was
    /// left out. Only the last stored point is compared, so repeats further back are kept. It
    /// returns true for a dropped point and also for the very first point, which is stored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool IsExistForCrossVertices(object crossVertices, ref int crossCount, Vector3 tmpCross)
    {
        Vector3[] vertices = (Vector3[])crossVertices;
        // Points with negative z are ignored; CreatCutMesh mirrors the kept ones to −z itself.
        if (tmpCross.z < 0f)
            return true;
        if (crossCount == 0)
        {
            vertices[crossCount++] = tmpCross;
            return true;
        }

        // A match in x and y within 1e-6 is dropped when its z is equal or lower, and replaces the
        // last point when its z is higher, keeping the highest z at that position.
        Vector3 last = vertices[crossCount - 1];
        bool sameXY = Mathf.Abs(last.x - tmpCross.x) < 0.000001f && Mathf.Abs(last.y - tmpCross.y) < 0.000001f;
        if (sameXY && (Mathf.Abs(last.z - tmpCross.z) < 0.000001f || tmpCross.z < last.z))
            return true;
        if (sameXY && tmpCross.z > last.z)
        {
            vertices[crossCount - 1] = tmpCross;
            return false;
        }
        vertices[crossCount++] = tmpCross;
        return false;
    }

    /// <summary>
    /// Selection sort of the first crossCount points by one component (0 = x, 1 = y), largest first
    /// when descending; quadratic in crossCount, and equal values may be reordered.
    /// </summary>
    static void SortCrossVertices(Vector3[] crossVertices, int crossCount, int axis, bool descending)
    {
        for (int i = 0; i < crossCount - 1; i++)
        {
            float best = crossVertices[i][axis];
            int bestId = i;
            for (int j = i + 1; j < crossCount; j++)
            {
                if (descending ? crossVertices[j][axis] > best : crossVertices[j][axis] < best)
                {
                    best = crossVertices[j][axis];
                    bestId = j;
                }
            }
            if (bestId != i)
            {
                Vector3 tmp = crossVertices[i];
                crossVertices[i] = crossVertices[bestId];
                crossVertices[bestId] = tmp;
            }
        }
    }

    /// <summary>
    /// Cuts initMesh with the plane through cutPlanePosition that contains the Z direction and
    /// makes angle cutPlaneDeg with the X axis; writes into mesh and returns it. Triangles on the
    /// dropped side vanish, kept ones are copied, and straddling ones are split. Edge crossings are
    /// sorted along the cut and joined into a closing strip. initMesh must have one vertex per
    /// triangle corner, since triangles are read in threes up to vertexCount.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Mesh CreatCutMesh(int iDirect, float cutPlaneDeg, Vector3 cutPlanePosition, Mesh initMesh, Mesh mesh)
    {
        float A, B, C, D; // Ax+By+Cz+D = 0
        // dis = slope·x − y + D (plus a negligible C·z) is positive below the line y = slope·x +
        // D; cutPlaneDeg = 0 at position y = 2 gives slope 0, D = 2 and dis = 2 − y.
        float slope = Mathf.Tan(cutPlaneDeg / 180f * Mathf.PI);
        A = slope;
        B = -1f;
        C = 1e-07f;
        D = cutPlanePosition.y - slope * cutPlanePosition.x;
        Vector3 planeNormal = new Vector3(A, B, C);

        // tan repeats every 180°, so 30° and −150° give the same line; flipping iDirect for angles
        // pointing left ties the kept side to the angle's direction, not just the slope.
        if ((cutPlaneDeg >= 90f && cutPlaneDeg < 180f) || (cutPlaneDeg > -180f && cutPlaneDeg <= -90f))
            iDirect = -iDirect;

        int vertexCount = initMesh.vertexCount;
        Vector3[] initVertexs = initMesh.vertices;
        int[] initTriangles = initMesh.triangles;
        // Each source triangle emits at most two, hence twice the source slots; each adds at most
        // two crossings, so crossVertices fits within vertexCount.
        Vector3[] vertexs = new Vector3[vertexCount * 2];
        int[] triangles = new int[vertexCount * 2];
        Vector3[] crossVertices = new Vector3[vertexCount];
        int crossCount = 0;
        int vertexId = 0;
        Vector3 crossP;

        #region 面与线段无交点则不绘制
        for (int i = 0; i < vertexCount; i += 3)
        {
            Vector3 tmpT = initVertexs[initTriangles[i]];
            Vector3 tmpV1 = initVertexs[initTriangles[i + 1]];
            Vector3 tmpV2 = initVertexs[initTriangles[i + 2]];
            // Signed plane values of the three corners; a triangle is kept where dis·iDirect > 0.
            float dis0 = tmpT.x * A + tmpT.y * B + tmpT.z * C + D;
            float dis1 = tmpV1.x * A + tmpV1.y * B + tmpV1.z * C + D;
            float dis2 = tmpV2.x * A + tmpV2.y * B + tmpV2.z * C + D;

            // All three corners are strictly on the dropped side, so nothing is written and
            // vertexId stays put.
            if (dis0 * iDirect < 0f && dis1 * iDirect < 0f && dis2 * iDirect < 0f)
                continue;

            // The triangle is copied first; the cases below overwrite the corners on the dropped
            // side.
            vertexs[vertexId] = tmpT;
            vertexs[vertexId + 1] = tmpV1;
            vertexs[vertexId + 2] = tmpV2;
            triangles[vertexId] = vertexId;
            triangles[vertexId + 1] = vertexId + 1;
            triangles[vertexId + 2] = vertexId + 2;

            // All three corners are strictly on the kept side, so the copy stands as is.
            if (dis0 * iDirect > 0f && dis1 * iDirect > 0f && dis2 * iDirect > 0f)
            {
                vertexId += 3;
                continue;
            }

            // Corner 0 dropped (a value of 0 fits either side). With Pab the crossing on edge a–b,
            // triangles (P02, V1, V2) and (P01, V1, P02) cover the kept quad. Every crossing also
            // goes to IsExistForCrossVertices to build the outline.
            if (dis0 * iDirect <= 0f && dis1 * iDirect >= 0f && dis2 * iDirect >= 0f)
            {
                crossP = Math3D.CrossPointOfLineAndPlane(tmpT, tmpV2 - tmpT, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId] = crossP;
                crossP = Math3D.CrossPointOfLineAndPlane(tmpT, tmpV1 - tmpT, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId + 3] = crossP;
                vertexs[vertexId + 4] = vertexs[vertexId + 1];
                vertexs[vertexId + 5] = vertexs[vertexId];
                triangles[vertexId + 3] = vertexId + 3;
                triangles[vertexId + 4] = vertexId + 4;
                triangles[vertexId + 5] = vertexId + 5;
                vertexId += 6;
            }
            else if (dis0 * iDirect >= 0f && dis1 * iDirect <= 0f && dis2 * iDirect <= 0f)
            {
                // Only corner 0 kept: corners 1 and 2 move to P01 and P02, leaving one smaller
                // triangle.
                crossP = Math3D.CrossPointOfLineAndPlane(tmpT, tmpV1 - tmpT, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId + 1] = crossP;
                crossP = Math3D.CrossPointOfLineAndPlane(tmpT, tmpV2 - tmpT, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId + 2] = crossP;
                vertexId += 3;
            }
            else if (dis2 * iDirect <= 0f && dis1 * iDirect >= 0f && dis0 * iDirect >= 0f)
            {
                // Corner 2 dropped: both calls start at V2, giving P12 and P02, and triangles (T,
                // V1, P12) and (T, P12, P02) cover the kept quad.
                crossP = Math3D.CrossPointOfLineAndPlane(tmpV2, tmpV2 - tmpV1, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId + 2] = crossP;
                crossP = Math3D.CrossPointOfLineAndPlane(tmpV2, tmpV2 - tmpT, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId + 3] = vertexs[vertexId];
                vertexs[vertexId + 4] = vertexs[vertexId + 2];
                vertexs[vertexId + 5] = crossP;
                triangles[vertexId + 3] = vertexId + 3;
                triangles[vertexId + 4] = vertexId + 4;
                triangles[vertexId + 5] = vertexId + 5;
                vertexId += 6;
            }
            else if (dis2 * iDirect >= 0f && dis1 * iDirect <= 0f && dis0 * iDirect <= 0f)
            {
                // Only corner 2 kept: corners 0 and 1 become P02 and P12.
                crossP = Math3D.CrossPointOfLineAndPlane(tmpV2, tmpV2 - tmpT, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId] = crossP;
                crossP = Math3D.CrossPointOfLineAndPlane(tmpV2, tmpV2 - tmpV1, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId + 1] = crossP;
                vertexId += 3;
            }
            else if (dis1 * iDirect <= 0f && dis0 * iDirect >= 0f && dis2 * iDirect >= 0f)
            {
                // Corner 1 dropped: triangles (T, P01, P12) and (T, P12, V2).
                crossP = Math3D.CrossPointOfLineAndPlane(tmpV1, tmpV1 - tmpT, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId + 1] = crossP;
                crossP = Math3D.CrossPointOfLineAndPlane(tmpV1, tmpV2 - tmpV1, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId + 2] = crossP;
                vertexs[vertexId + 3] = vertexs[vertexId];
                vertexs[vertexId + 4] = vertexs[vertexId + 2];
                vertexs[vertexId + 5] = tmpV2;
                triangles[vertexId + 3] = vertexId + 3;
                triangles[vertexId + 4] = vertexId + 4;
                triangles[vertexId + 5] = vertexId + 5;
                vertexId += 6;
            }
            else if (dis1 * iDirect >= 0f && dis0 * iDirect <= 0f && dis2 * iDirect <= 0f)
            {
                // Only corner 1 kept: corners 0 and 2 become P01 and P12.
                crossP = Math3D.CrossPointOfLineAndPlane(tmpV1, tmpV1 - tmpT, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId] = crossP;
                crossP = Math3D.CrossPointOfLineAndPlane(tmpV1, tmpV2 - tmpV1, cutPlanePosition, planeNormal);
                IsExistForCrossVertices(crossVertices, ref crossCount, crossP);
                vertexs[vertexId + 2] = crossP;
                vertexId += 3;
            }
            else
            {
                // Any other sign pattern keeps the copied triangle unchanged.
                vertexId += 3;
            }
        }
        #endregion

        // Crossings are ordered along the cut. Lines within 45° of horizontal sort by x, largest
        // first. Otherwise they sort by y, descending for 45°–90° and −135°–−90°, ascending for
        // 90°–135° and −90°–−45°.
        if (Mathf.Abs(cutPlaneDeg) <= 45f || (Mathf.Abs(cutPlaneDeg) > 135f && Mathf.Abs(cutPlaneDeg) < 180f))
            SortCrossVertices(crossVertices, crossCount, 0, true);
        else if ((cutPlaneDeg >= 0f && cutPlaneDeg < 90f) || (cutPlaneDeg > -180f && cutPlaneDeg <= -90f))
            SortCrossVertices(crossVertices, crossCount, 1, true);
        else
            SortCrossVertices(crossVertices, crossCount, 1, false);

        //构建一个切平面面片，实心，两面生成
        for (int i = 0; i < crossCount - 1; i++)
        {
            // Each neighbouring pair, both with z ≥ 0, becomes a quad reaching their mirror images
            // at −z, so the cut face spans both sides of z = 0.
            Vector3 p0 = crossVertices[i];
            Vector3 p1 = crossVertices[i + 1];
            vertexs[vertexId] = p0;
            vertexs[vertexId + 1] = new Vector3(p1.x, p1.y, -p1.z);
            vertexs[vertexId + 2] = new Vector3(p0.x, p0.y, -p0.z);
            vertexs[vertexId + 3] = p1;
            vertexs[vertexId + 4] = new Vector3(p1.x, p1.y, -p1.z);
            vertexs[vertexId + 5] = p0;
            // iDirect == 1 reverses both triangles; any other value keeps slot order.
            if (iDirect == 1)
            {
                triangles[vertexId] = vertexId + 2;
                triangles[vertexId + 1] = vertexId + 1;
                triangles[vertexId + 2] = vertexId;
                triangles[vertexId + 3] = vertexId + 5;
                triangles[vertexId + 4] = vertexId + 4;
                triangles[vertexId + 5] = vertexId + 3;
            }
            else
            {
                triangles[vertexId] = vertexId;
                triangles[vertexId + 1] = vertexId + 1;
                triangles[vertexId + 2] = vertexId + 2;
                triangles[vertexId + 3] = vertexId + 3;
                triangles[vertexId + 4] = vertexId + 4;
                triangles[vertexId + 5] = vertexId + 5;
            }
            vertexId += 6;
        }

        // Only the vertexId slots actually written are copied, so no unused zero vertices reach
        // the mesh.
        Vector3[] meshVertexs = new Vector3[vertexId];
        int[] meshTriangles = new int[vertexId];
        for (int i = 0; i < vertexId; i++)
        {
            meshVertexs[i] = vertexs[i];
            meshTriangles[i] = triangles[i];
        }

        // Clearing lets the smaller arrays replace whatever mesh held before.
        mesh.Clear();
        mesh.vertices = meshVertexs;
        mesh.triangles = meshTriangles;
        mesh.RecalculateNormals();
        vertexs = null;
        triangles = null;
        meshVertexs = null;
        meshTriangles = null;
        crossVertices = null;
        return mesh;
    }
}
