/*
 * Rebuilds six flat face meshes and one closed box mesh from eight corner markers, CubLine_0 to
 * CubLine_7, and fits a BoxCollider to each. CreatMesh reads each marker's world position and
 * converts it into this object's local space. It writes the result both into a MeshVertices_ field
 * array and into a fresh vertex array for that part's mesh. The collider code treats markers 0–3
 * and 4–7 as the two x sides, {0,1,6,7} and {2,3,4,5} as the two y sides, and even and odd indices
 * as the two z sides. Markers are read only when CreatMesh runs, so meshes and colliders follow a
 * moved marker only after another call.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// Each of the seven blocks repeats one pattern: set vertices, then triangles, then the
    /// collider's center and size. Vertices must be set before triangles, because a triangle may
    /// only index vertices the mesh already has, and these indices reach 7. Every MeshVertices_
    /// array must already hold at least eight elements, or the indexed assignments throw. Reading
    /// .mesh gives each MeshFilter its own mesh instance rather than editing a shared asset.
    /// </summary>
    public void CreatMesh()
    {
        {
            // Indices 4 to 7 repeat the points at 0 to 3, so the face has four distinct points
            // stored twice; the shared triangle table below expects eight entries.
            Lift.GetComponent<MeshFilter>().mesh.vertices = new Vector3[]
            {
            MeshVertices_0 [0] = this.transform.InverseTransformPoint(CubLine_0.transform.position),
            MeshVertices_0 [1] = this.transform.InverseTransformPoint(CubLine_1.transform.position),
            MeshVertices_0 [2] = this.transform.InverseTransformPoint(CubLine_2.transform.position),
            MeshVertices_0 [3] = this.transform.InverseTransformPoint(CubLine_3.transform.position),
            MeshVertices_0 [4] = this.transform.InverseTransformPoint(CubLine_0.transform.position),
            MeshVertices_0 [5] = this.transform.InverseTransformPoint(CubLine_1.transform.position),
            MeshVertices_0 [6] = this.transform.InverseTransformPoint(CubLine_2.transform.position),
            MeshVertices_0 [7] = this.transform.InverseTransformPoint(CubLine_3.transform.position),
            };

            // The table is laid out as a box over eight corners, but with 4–7 equal to 0–3 most
            // triangles collapse, for example 0,1,5 reads as 0,1,1 and has no area. Only the first
            // and fifth rows span the quad; the fifth, 5,6,4 and 5,7,6, reads as 1,2,0 and 1,3,2,
            // the same points split along the other diagonal.
            Lift.GetComponent<MeshFilter>().mesh.triangles = new int[]
            {
              0, 3, 1,      0, 2, 3,
              0, 1, 5,      0, 5, 4,
              2, 7, 3,      2, 6, 7,
              2, 0, 4,      2, 4, 6,
              5, 6, 4,      5, 7, 6,
              5, 1, 3,      5, 3, 7
            };

            float LiftY;
            float LiftZ;
            // Sums of two markers' local coordinates, halved below to give midpoints. Example:
            // CubLine_0 at y 2 and CubLine_2 at y 0 give LiftY 2 and a center y of 1.
            LiftY = CubLine_0.transform.localPosition.y + (CubLine_2.transform.localPosition.y);
            LiftZ = CubLine_0.transform.localPosition.z + (CubLine_1.transform.localPosition.z);

            // The x center comes from marker 0 alone, and the size of 0 on x below keeps this
            // collider flat at that x.
            Lift.GetComponent<BoxCollider>().center = new Vector3(CubLine_0.transform.localPosition.x, LiftY / 2, LiftZ / 2);
            // Height is the world distance from marker 0 to marker 2, while depth is fixed at 0.4
            // rather than measured from markers 0 and 1, whose z values only set the center.
            Lift.GetComponent<BoxCollider>().size = new Vector3(0, Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position), 0.4f);
        }

        {
            // Same layout as Lift, built from markers 4 to 7, the other x side.
            Right.GetComponent<MeshFilter>().mesh.vertices = new Vector3[]
            {
            MeshVertices_1 [0] = this.transform.InverseTransformPoint(CubLine_4.transform.position),
            MeshVertices_1 [1] = this.transform.InverseTransformPoint(CubLine_5.transform.position),
            MeshVertices_1 [2] = this.transform.InverseTransformPoint(CubLine_6.transform.position),
            MeshVertices_1 [3] = this.transform.InverseTransformPoint(CubLine_7.transform.position),
            MeshVertices_1 [4] = this.transform.InverseTransformPoint(CubLine_4.transform.position),
            MeshVertices_1 [5] = this.transform.InverseTransformPoint(CubLine_5.transform.position),
            MeshVertices_1 [6] = this.transform.InverseTransformPoint(CubLine_6.transform.position),
            MeshVertices_1 [7] = this.transform.InverseTransformPoint(CubLine_7.transform.position),
            };
            Right.GetComponent<MeshFilter>().mesh.triangles = new int[]
            {
              0, 3, 1,      0, 2, 3,
              0, 1, 5,      0, 5, 4,
              2, 7, 3,      2, 6, 7,
              2, 0, 4,      2, 4, 6,
              5, 6, 4,      5, 7, 6,
              5, 1, 3,      5, 3, 7
            };

            float RightY;
            float RightZ;

            // The y midpoint pairs markers 4 and 6, the z midpoint pairs 6 and 7, and marker 6
            // alone supplies the x center below.
            RightY = CubLine_4.transform.localPosition.y + (CubLine_6.transform.localPosition.y);
            RightZ = CubLine_6.transform.localPosition.z + (CubLine_7.transform.localPosition.z);

            Right.GetComponent<BoxCollider>().center = new Vector3(CubLine_6.transform.localPosition.x, RightY / 2, RightZ / 2);
            // As with Lift, the collider is flat on x and has the fixed depth 0.4 on z.
            Right.GetComponent<BoxCollider>().size = new Vector3(0, Vector3.Distance(CubLine_6.transform.position, CubLine_4.transform.position), 0.4f);
        }

        {
            // Uses markers 1, 7, 3 and 5, the odd ones, which the z midpoint code places on one z
            // side.
            Hou.GetComponent<MeshFilter>().mesh.vertices = new Vector3[]
            {
            MeshVertices_2 [0] = this.transform.InverseTransformPoint(CubLine_1.transform.position),
            MeshVertices_2 [1] = this.transform.InverseTransformPoint(CubLine_7.transform.position),
            MeshVertices_2 [2] = this.transform.InverseTransformPoint(CubLine_3.transform.position),
            MeshVertices_2 [3] = this.transform.InverseTransformPoint(CubLine_5.transform.position),
            MeshVertices_2 [4] = this.transform.InverseTransformPoint(CubLine_1.transform.position),
            MeshVertices_2 [5] = this.transform.InverseTransformPoint(CubLine_7.transform.position),
            MeshVertices_2 [6] = this.transform.InverseTransformPoint(CubLine_3.transform.position),
            MeshVertices_2 [7] = this.transform.InverseTransformPoint(CubLine_5.transform.position),
            };
            Hou.GetComponent<MeshFilter>().mesh.triangles = new int[]
            {
              0, 3, 1,      0, 2, 3,
              0, 1, 5,      0, 5, 4,
              2, 7, 3,      2, 6, 7,
              2, 0, 4,      2, 4, 6,
              5, 6, 4,      5, 7, 6,
              5, 1, 3,      5, 3, 7
            };

            float HouX;
            float HouY;

            // Midpoints across x from markers 2 and 4 and across y from 0 and 2; z is taken from
            // marker 2 alone, and the size below is 0 on z.
            HouX = CubLine_2.transform.localPosition.x + (CubLine_4.transform.localPosition.x);
            HouY = CubLine_0.transform.localPosition.y + (CubLine_2.transform.localPosition.y);

            Hou.GetComponent<BoxCollider>().center = new Vector3(HouX / 2, HouY / 2, CubLine_2.transform.localPosition.z);
            Hou.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_2.transform.position, CubLine_4.transform.position), Vector3.Distance(CubLine_2.transform.position, CubLine_0.transform.position), 0);
        }


        {
            // Uses markers 6, 0, 4 and 2, the even ones, forming the other z side.
            Qian.GetComponent<MeshFilter>().mesh.vertices = new Vector3[]
            {
            MeshVertices_3 [0] = this.transform.InverseTransformPoint(CubLine_6.transform.position),
            MeshVertices_3 [1] = this.transform.InverseTransformPoint(CubLine_0.transform.position),
            MeshVertices_3 [2] = this.transform.InverseTransformPoint(CubLine_4.transform.position),
            MeshVertices_3 [3] = this.transform.InverseTransformPoint(CubLine_2.transform.position),
            MeshVertices_3 [4] = this.transform.InverseTransformPoint(CubLine_6.transform.position),
            MeshVertices_3 [5] = this.transform.InverseTransformPoint(CubLine_0.transform.position),
            MeshVertices_3 [6] = this.transform.InverseTransformPoint(CubLine_4.transform.position),
            MeshVertices_3 [7] = this.transform.InverseTransformPoint(CubLine_2.transform.position),
            };
            Qian.GetComponent<MeshFilter>().mesh.triangles = new int[]
            {
              0, 3, 1,      0, 2, 3,
              0, 1, 5,      0, 5, 4,
              2, 7, 3,      2, 6, 7,
              2, 0, 4,      2, 4, 6,
              5, 6, 4,      5, 7, 6,
              5, 1, 3,      5, 3, 7
            };

            float QianX;
            float QianY;

            // Midpoints from markers 5 and 3 on x and 3 and 1 on y; z comes from marker 3, and the
            // collider is flat on z.
            QianX = CubLine_5.transform.localPosition.x + (CubLine_3.transform.localPosition.x);
            QianY = CubLine_3.transform.localPosition.y + (CubLine_1.transform.localPosition.y);

            Qian.GetComponent<BoxCollider>().center = new Vector3(QianX / 2, QianY / 2, CubLine_3.transform.localPosition.z);
            Qian.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_3.transform.position, CubLine_5.transform.position), Vector3.Distance(CubLine_3.transform.position, CubLine_1.transform.position), 0);
        }

        {
            // Uses markers 6, 7, 0 and 1, the y side shared by that group.
            Top.GetComponent<MeshFilter>().mesh.vertices = new Vector3[]
            {
            MeshVertices_4 [0] = this.transform.InverseTransformPoint(CubLine_6.transform.position),
            MeshVertices_4 [1] = this.transform.InverseTransformPoint(CubLine_7.transform.position),
            MeshVertices_4 [2] = this.transform.InverseTransformPoint(CubLine_0.transform.position),
            MeshVertices_4 [3] = this.transform.InverseTransformPoint(CubLine_1.transform.position),
            MeshVertices_4 [4] = this.transform.InverseTransformPoint(CubLine_6.transform.position),
            MeshVertices_4 [5] = this.transform.InverseTransformPoint(CubLine_7.transform.position),
            MeshVertices_4 [6] = this.transform.InverseTransformPoint(CubLine_0.transform.position),
            MeshVertices_4 [7] = this.transform.InverseTransformPoint(CubLine_1.transform.position),
            };
            Top.GetComponent<MeshFilter>().mesh.triangles = new int[]
            {
              0, 3, 1,      0, 2, 3,
              0, 1, 5,      0, 5, 4,
              2, 7, 3,      2, 6, 7,
              2, 0, 4,      2, 4, 6,
              5, 6, 4,      5, 7, 6,
              5, 1, 3,      5, 3, 7
            };

            float TopX;
            float TopZ;

            TopX = CubLine_1.transform.localPosition.x + (CubLine_7.transform.localPosition.x);
            TopZ = CubLine_1.transform.localPosition.z + (CubLine_0.transform.localPosition.z);

            // The collider is flat on y at marker 1's height and spans the 1–7 distance on x and
            // the 1–0 distance on z.
            Top.GetComponent<BoxCollider>().center = new Vector3(TopX / 2, CubLine_1.transform.localPosition.y, TopZ / 2);
            Top.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position), 0, Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position));
        }

        {
            // Uses markers 2 to 5, the remaining y side.
            Down.GetComponent<MeshFilter>().mesh.vertices = new Vector3[]
            {
            MeshVertices_5 [0] = this.transform.InverseTransformPoint(CubLine_2.transform.position),
            MeshVertices_5 [1] = this.transform.InverseTransformPoint(CubLine_3.transform.position),
            MeshVertices_5 [2] = this.transform.InverseTransformPoint(CubLine_4.transform.position),
            MeshVertices_5 [3] = this.transform.InverseTransformPoint(CubLine_5.transform.position),
            MeshVertices_5 [4] = this.transform.InverseTransformPoint(CubLine_2.transform.position),
            MeshVertices_5 [5] = this.transform.InverseTransformPoint(CubLine_3.transform.position),
            MeshVertices_5 [6] = this.transform.InverseTransformPoint(CubLine_4.transform.position),
            MeshVertices_5 [7] = this.transform.InverseTransformPoint(CubLine_5.transform.position),
            };
            Down.GetComponent<MeshFilter>().mesh.triangles = new int[]
            {
              0, 3, 1,      0, 2, 3,
              0, 1, 5,      0, 5, 4,
              2, 7, 3,      2, 6, 7,
              2, 0, 4,      2, 4, 6,
              5, 6, 4,      5, 7, 6,
              5, 1, 3,      5, 3, 7
            };

            float DownX;
            float DownZ;

            DownX = CubLine_4.transform.localPosition.x + (CubLine_2.transform.localPosition.x);
            DownZ = CubLine_4.transform.localPosition.z + (CubLine_5.transform.localPosition.z);

            // Flat on y at marker 4's height, spanning the 4–2 distance on x and the 4–5 distance
            // on z.
            Down.GetComponent<BoxCollider>().center = new Vector3(DownX / 2, CubLine_4.transform.localPosition.y, DownZ / 2);
            Down.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_4.transform.position, CubLine_2.transform.position), 0, Vector3.Distance(CubLine_4.transform.position, CubLine_5.transform.position));
        }

        {
            // Unlike the face meshes, all eight markers are distinct here, so this mesh encloses a
            // full box.
            ForSelect.GetComponent<MeshFilter>().mesh.vertices = new Vector3[]
            {
            MeshVertices_Select [0] = this.transform.InverseTransformPoint(CubLine_0.transform.position),
            MeshVertices_Select [1] = this.transform.InverseTransformPoint(CubLine_1.transform.position),
            MeshVertices_Select [2] = this.transform.InverseTransformPoint(CubLine_2.transform.position),
            MeshVertices_Select [3] = this.transform.InverseTransformPoint(CubLine_3.transform.position),
            MeshVertices_Select [4] = this.transform.InverseTransformPoint(CubLine_4.transform.position),
            MeshVertices_Select [5] = this.transform.InverseTransformPoint(CubLine_5.transform.position),
            MeshVertices_Select [6] = this.transform.InverseTransformPoint(CubLine_6.transform.position),
            MeshVertices_Select [7] = this.transform.InverseTransformPoint(CubLine_7.transform.position),
            };
            // Twelve triangles, two per side, one row for each group of four named in the file's
            // opening comment: row one covers 0–3, row two the even corners, row three 0,1,6,7,
            // row four 2–5, row five 4–7 and row six the odd corners.
            ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[]
            {
              0, 3, 1,      0, 2, 3,
              0, 4, 2,      0, 6, 4,
              0, 1, 7,      0, 7, 6,
              2, 5, 3,      2, 4, 5,
              5, 4, 6,      5, 6, 7,
              5, 7, 1,      5, 1, 3
            };

            float SelectX;
            float SelectY;
            float SelectZ;
            // Extents along x, y and z come from the pairs 0–6, 0–2 and 0–1. The added 0.001 keeps
            // every axis above zero, so a distance of 2.0 becomes 2.001 and a distance of 0 still
            // gives 0.001.
            SelectX = Vector3.Distance(CubLine_0.transform.position, CubLine_6.transform.position) + 0.001f;
            SelectY = Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position) + 0.001f;
            SelectZ = Vector3.Distance(CubLine_0.transform.position, CubLine_1.transform.position) + 0.001f;
            // The center is the midpoint of those same three pairs, one pair per axis, taken in
            // local coordinates.
            ForSelect.GetComponent<BoxCollider>().center = new Vector3((CubLine_0.transform.localPosition.x + CubLine_6.transform.localPosition.x) / 2, (CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y) / 2, (CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z) / 2);
            ForSelect.GetComponent<BoxCollider>().size = new Vector3(SelectX, SelectY, SelectZ);
        }
    }
}
