/*
 * Builds five right-side top line objects from the TopLine prefab, each placed beside CubLine_0 at
 * a fixed x step, rotated, parented under Top_EMP_R, and given line endpoints taken from CubLine_0
 * and CubLine_6. Every block follows the same order: instantiate, set position and rotation while
 * unparented, reparent, set the TCControler endpoints and call Refresh, then look up two children
 * by name prefix. The first child gets a distinct color per index. The second child is hidden, has
 * its sphere collider turned off, and is stored in TopLine_R_Star. TopLine_R and TopLine_R_Star
 * must already hold at least five slots, and the CubLine and Top_EMP_R references must be assigned
 * before the call.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// The attribute stops the JIT from inlining this method into its callers, which is why
    /// System.Runtime.CompilerServices is imported.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreatTopLine_R()
    {
        // Loading by path needs the prefab under a Resources folder, and the cast yields null if
        // the loaded asset is not a GameObject.
        this.TopLine_R[0] = Instantiate(Resources.Load("VoxelDes/FaliHandStal/TopLine")) as GameObject;
        // Z is the midpoint of the two cubes: CubLine_0 at z 2 and CubLine_1 at z 4 gives 3. For
        // this first line, x and y match CubLine_0 exactly.
        this.TopLine_R[0].transform.position = new Vector3(this.CubLine_0.transform.position.x, this.CubLine_0.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
        this.TopLine_R[0].transform.localEulerAngles = new Vector3(90f, 90f, 0f);
        // SetParent keeps the world pose by default, so the position and rotation set above become
        // local values under Top_EMP_R. Setting them after parenting would instead place the line
        // relative to that parent.
        this.TopLine_R[0].transform.SetParent(this.Top_EMP_R.transform);
        // Endpoints use the cubes' local coordinates with z forced to 0. Both endpoints use
        // CubLine_0's y, so the segment runs only along local x, from CubLine_0 to CubLine_6.
        this.TopLine_R[0].GetComponent<TCControler>().lineBegin = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        this.TopLine_R[0].GetComponent<TCControler>().lineEnd = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        // Refresh is called only after both endpoints are set, so it sees the final pair.
        this.TopLine_R[0].GetComponent<TCControler>().Refresh();
        // The child is found by name prefix, and that prefix comes from two nested
        // TCHelper.DecryptString calls. JianTou is overwritten by each later block, so after the
        // method it points at the child of TopLine_R[4].
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[0], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257445.0, "\a0\u0005\u0013Gh}\a\a\u0012_Hls\0\u00010 ")));
        // Index 0 is tinted pure red (1,0,0,1), and the property name also comes from
        // TCHelper.DecryptString. Reading .material gives this renderer its own material instance,
        // so the tint does not spread to other lines that share the prefab material.
        this.JianTou.GetComponent<MeshRenderer>().material.SetColor(TCHelper.DecryptString(16257473.0, "5,-6Oaa}\n;<js\a"), new Color(1f, 0f, 0f, 1f));
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[0], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257449.0, "\a0\u0005\u0013Gjp\a\u0012Tjpn\0\u0012")));
        // This child stays in the hierarchy but is invisible and has no active sphere collider, so
        // raycasts and physics ignore it until something re-enables them.
        this.AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        this.AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // A per-index reference is kept here because AnglPoint itself is reused by every block.
        this.TopLine_R_Star[0] = this.AnglPoint;

        this.TopLine_R[1] = Instantiate(Resources.Load("VoxelDes/FaliHandStal/TopLine")) as GameObject;
        // The object is still unparented here, so localPosition equals world position. The only
        // change from index 0 is x shifted by 0.1.
        this.TopLine_R[1].transform.localPosition = new Vector3(this.CubLine_0.transform.position.x + 0.1f, this.CubLine_0.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
        this.TopLine_R[1].transform.localEulerAngles = new Vector3(90f, 90f, 0f);
        this.TopLine_R[1].transform.SetParent(this.Top_EMP_R.transform);
        this.TopLine_R[1].GetComponent<TCControler>().lineBegin = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        this.TopLine_R[1].GetComponent<TCControler>().lineEnd = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        this.TopLine_R[1].GetComponent<TCControler>().Refresh();
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[1], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257445.0, "\a0\u0005\u0013Gh}\a\a\u0012_Hls\0\u00010 ")));
        // Magenta (1,0,1,1) for index 1.
        this.JianTou.GetComponent<MeshRenderer>().material.SetColor(TCHelper.DecryptString(16257473.0, "5,-6Oaa}\n;<js\a"), new Color(1f, 0f, 1f, 1f));
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[1], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257449.0, "\a0\u0005\u0013Gjp\a\u0012Tjpn\0\u0012")));
        this.AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        this.AnglPoint.GetComponent<SphereCollider>().enabled = false;
        this.TopLine_R_Star[1] = this.AnglPoint;

        this.TopLine_R[2] = Instantiate(Resources.Load("VoxelDes/FaliHandStal/TopLine")) as GameObject;
        // The x offset grows by 0.1 per index, from 0 at index 0 to 0.4 at index 4.
        this.TopLine_R[2].transform.localPosition = new Vector3(this.CubLine_0.transform.position.x + 0.2f, this.CubLine_0.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
        this.TopLine_R[2].transform.localEulerAngles = new Vector3(90f, 90f, 0f);
        this.TopLine_R[2].transform.SetParent(this.Top_EMP_R.transform);
        this.TopLine_R[2].GetComponent<TCControler>().lineBegin = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        this.TopLine_R[2].GetComponent<TCControler>().lineEnd = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        this.TopLine_R[2].GetComponent<TCControler>().Refresh();
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[2], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257445.0, "\a0\u0005\u0013Gh}\a\a\u0012_Hls\0\u00010 ")));
        // Blue (0,0,1,1) for index 2.
        this.JianTou.GetComponent<MeshRenderer>().material.SetColor(TCHelper.DecryptString(16257473.0, "5,-6Oaa}\n;<js\a"), new Color(0f, 0f, 1f, 1f));
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[2], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257449.0, "\a0\u0005\u0013Gjp\a\u0012Tjpn\0\u0012")));
        this.AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        this.AnglPoint.GetComponent<SphereCollider>().enabled = false;
        this.TopLine_R_Star[2] = this.AnglPoint;

        this.TopLine_R[3] = Instantiate(Resources.Load("VoxelDes/FaliHandStal/TopLine")) as GameObject;
        // Placement matches the other blocks but is spelled out through a temporary: x is
        // CubLine_0's x plus 0.3, y is CubLine_0's y, and z is the midpoint with CubLine_1.
        Vector3 worldPosition3 = this.CubLine_0.transform.position;
        float lineX3 = worldPosition3.x + 0.3f;
        worldPosition3 = this.CubLine_0.transform.position;
        float lineY3 = worldPosition3.y;
        worldPosition3 = this.CubLine_0.transform.position;
        float cubLine0Z3 = worldPosition3.z;
        worldPosition3 = this.CubLine_1.transform.position;
        this.TopLine_R[3].transform.localPosition = new Vector3(lineX3, lineY3, (cubLine0Z3 + worldPosition3.z) / 2f);
        this.TopLine_R[3].transform.localEulerAngles = new Vector3(90f, 90f, 0f);
        this.TopLine_R[3].transform.SetParent(this.Top_EMP_R.transform);
        this.TopLine_R[3].GetComponent<TCControler>().lineBegin = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        this.TopLine_R[3].GetComponent<TCControler>().lineEnd = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        this.TopLine_R[3].GetComponent<TCControler>().Refresh();
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[3], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257445.0, "\a0\u0005\u0013Gh}\a\a\u0012_Hls\0\u00010 ")));
        // Green (0,1,0,1) for index 3.
        this.JianTou.GetComponent<MeshRenderer>().material.SetColor(TCHelper.DecryptString(16257473.0, "5,-6Oaa}\n;<js\a"), new Color(0f, 1f, 0f, 1f));
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[3], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257449.0, "\a0\u0005\u0013Gjp\a\u0012Tjpn\0\u0012")));
        this.AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        this.AnglPoint.GetComponent<SphereCollider>().enabled = false;
        this.TopLine_R_Star[3] = this.AnglPoint;

        this.TopLine_R[4] = Instantiate(Resources.Load("VoxelDes/FaliHandStal/TopLine")) as GameObject;
        // The last line sits 0.4 to the right of CubLine_0 in world x.
        Vector3 worldPosition4 = this.CubLine_0.transform.position;
        float lineX4 = worldPosition4.x + 0.4f;
        worldPosition4 = this.CubLine_0.transform.position;
        float lineY4 = worldPosition4.y;
        worldPosition4 = this.CubLine_0.transform.position;
        float cubLine0Z4 = worldPosition4.z;
        worldPosition4 = this.CubLine_1.transform.position;
        this.TopLine_R[4].transform.localPosition = new Vector3(lineX4, lineY4, (cubLine0Z4 + worldPosition4.z) / 2f);
        this.TopLine_R[4].transform.localEulerAngles = new Vector3(90f, 90f, 0f);
        this.TopLine_R[4].transform.SetParent(this.Top_EMP_R.transform);
        this.TopLine_R[4].GetComponent<TCControler>().lineBegin = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        this.TopLine_R[4].GetComponent<TCControler>().lineEnd = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0f);
        this.TopLine_R[4].GetComponent<TCControler>().Refresh();
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[4], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257445.0, "\a0\u0005\u0013Gh}\a\a\u0012_Hls\0\u00010 ")));
        // White (1,1,1,1) for index 4.
        this.JianTou.GetComponent<MeshRenderer>().material.SetColor(TCHelper.DecryptString(16257473.0, "5,-6Oaa}\n;<js\a"), new Color(1f, 1f, 1f, 1f));
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_R[4], TCHelper.DecryptString(16256902.0, TCHelper.DecryptString(16257449.0, "\a0\u0005\u0013Gjp\a\u0012Tjpn\0\u0012")));
        this.AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        this.AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // After this store, slots 0 through 4 of TopLine_R_Star each hold their own line's hidden
        // child. The method never clears or destroys earlier lines, so calling it again creates
        // five more objects and overwrites the array slots.
        this.TopLine_R_Star[4] = this.AnglPoint;
    }
}
