/*
 * Builds five copies of one prefab loaded from Resources, stacked as parallel lines beside
 * CubLine_0 and parented under Top_EMP_C. Each copy is placed and rotated in the same way, and its
 * TCControler is given a span from CubLine_0 to CubLine_6 and refreshed. Then its arrow child gets
 * its own color, and its point child is hidden, made non-clickable and stored in TopLine_C_End at
 * the same index as the line in TopLine_C.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// TopLine_C and TopLine_C_End must already hold at least five slots, because indices 0 to 4
    /// are written directly. CubLine_0, CubLine_1, CubLine_6 and Top_EMP_C must be assigned before
    /// the call.
    /// </summary>
    public void CreatTopLine_C()
    {
        TopLine_C[0] = Instantiate(Resources.Load(MyString.getString(_AnHe_S_Class._AnHe_S_)) as GameObject);
        // The x offset shrinks by 0.1 per copy, from 0.4 here to 0 for index 4, so the five lines
        // sit side by side. z is the midpoint of the two cubes, for example (2 + 4) / 2 = 3.
        TopLine_C[0].transform.localPosition = new Vector3(CubLine_0.transform.position.x + 0.4f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_C[0].transform.localEulerAngles = new Vector3(270, 90, 0);
        // The position above is set while the new object has no parent, so local equals world.
        // SetParent keeps that world placement by default, so setting the position after parenting
        // would place the line differently.
        TopLine_C[0].transform.SetParent(Top_EMP_C.transform);
        // Begin and end use the cubes' local x and y with z fixed at 0, so the span lies in a flat
        // plane. The end takes CubLine_6's x but CubLine_0's y, which keeps the line horizontal.
        TopLine_C[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_C[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        // Refresh is called only after both endpoints are set, so the line is rebuilt from the
        // final pair of values.
        TopLine_C[0].GetComponent<TCControler>().Refresh();
        // JianTou and AnglPoint are shared fields that each block overwrites. After the method
        // returns, they refer to the children of index 4.
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[0], MyString.getString(_AnHe_S_Class._AnHe_Stil));
        // Reading .material gives this renderer its own material instance, so each arrow's color
        // stays separate from the others. This one is set to red.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(MyString.getString(_AnHe_S_Class._Color), new Color(1, 0, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[0], MyString.getString(_AnHe_S_Class._AnHe__S_));
        // The point child stays in the hierarchy as a stored reference. Turning off its renderer
        // and collider hides it and stops it from being hit by raycasts.
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        TopLine_C_End[0] = AnglPoint;

        TopLine_C[1] = Instantiate(Resources.Load(MyString.getString(_AnHe_S_Class._AnHe_S_)) as GameObject);
        // Same steps as index 0, placed 0.1 closer to CubLine_0's x, with a magenta arrow.
        TopLine_C[1].transform.localPosition = new Vector3(CubLine_0.transform.position.x + 0.3f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_C[1].transform.localEulerAngles = new Vector3(270, 90, 0);
        TopLine_C[1].transform.SetParent(Top_EMP_C.transform);
        TopLine_C[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_C[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_C[1].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[1], MyString.getString(_AnHe_S_Class._AnHe_Stil));
        JianTou.GetComponent<MeshRenderer>().material.SetColor(MyString.getString(_AnHe_S_Class._Color), new Color(1, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[1], MyString.getString(_AnHe_S_Class._AnHe__S_));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        TopLine_C_End[1] = AnglPoint;


        TopLine_C[2] = Instantiate(Resources.Load(MyString.getString(_AnHe_S_Class._AnHe_S_)) as GameObject);
        // Index 2 sits at +0.2 with a blue arrow.
        TopLine_C[2].transform.localPosition = new Vector3(CubLine_0.transform.position.x + 0.2f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_C[2].transform.localEulerAngles = new Vector3(270, 90, 0);
        TopLine_C[2].transform.SetParent(Top_EMP_C.transform);
        TopLine_C[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_C[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_C[2].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[2], MyString.getString(_AnHe_S_Class._AnHe_Stil));
        JianTou.GetComponent<MeshRenderer>().material.SetColor(MyString.getString(_AnHe_S_Class._Color), new Color(0, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[2], MyString.getString(_AnHe_S_Class._AnHe__S_));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        TopLine_C_End[2] = AnglPoint;

        TopLine_C[3] = Instantiate(Resources.Load(MyString.getString(_AnHe_S_Class._AnHe_S_)) as GameObject);
        // Index 3 sits at +0.1 with a green arrow.
        TopLine_C[3].transform.localPosition = new Vector3(CubLine_0.transform.position.x + 0.1f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_C[3].transform.localEulerAngles = new Vector3(270, 90, 0);
        TopLine_C[3].transform.SetParent(Top_EMP_C.transform);
        TopLine_C[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_C[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_C[3].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[3], MyString.getString(_AnHe_S_Class._AnHe_Stil));
        JianTou.GetComponent<MeshRenderer>().material.SetColor(MyString.getString(_AnHe_S_Class._Color), new Color(0, 1, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[3], MyString.getString(_AnHe_S_Class._AnHe__S_));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        TopLine_C_End[3] = AnglPoint;

        TopLine_C[4] = Instantiate(Resources.Load(MyString.getString(_AnHe_S_Class._AnHe_S_)) as GameObject);
        // Index 4 has no x offset, so it lies exactly on CubLine_0's world x.
        TopLine_C[4].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_C[4].transform.localEulerAngles = new Vector3(270, 90, 0);
        TopLine_C[4].transform.SetParent(Top_EMP_C.transform);
        TopLine_C[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_C[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_C[4].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[4], MyString.getString(_AnHe_S_Class._AnHe_Stil));
        // A white arrow marks the innermost line.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(MyString.getString(_AnHe_S_Class._Color), new Color(1, 1, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[4], MyString.getString(_AnHe_S_Class._AnHe__S_));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // TopLine_C_End[i] always pairs with TopLine_C[i], so callers can index both arrays with
        // the same number.
        TopLine_C_End[4] = AnglPoint;
    }
}
