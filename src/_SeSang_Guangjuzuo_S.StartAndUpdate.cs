/*
 * At start, prepares the lab object's data, then adds six display variables to the shared
 * LabProgram.BLs list: x, y, z positions in mm and rx, ry, rz rotations in degrees, each with its
 * current value set to its initial value. Each frame it handles running and pause data, switches
 * the position limit types when the main camera's projection changes, then applies the Lab3D
 * position and velocity fixes.
 */
using UnityEngine;

public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    private void Start()
    {
        LabProgram.BL item = default(LabProgram.BL);
        // This runs first so that labObj's fields are ready before they are read into the entries.
        this.PreparObjDatasForRun();
        // The item variable is reused, but each BL is a fresh instance, so the entries added to
        // BLs stay separate.
        item = new LabProgram.BL();
        item.name = this.labObj.showName + "左右：";
        item.strType = string.Empty;
        item.strNote = " 单位：mm";
        item.strInitValue = this.labObj.x.ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);
        item = new LabProgram.BL();
        item.name = this.labObj.showName + "高低：";
        item.strType = string.Empty;
        item.strNote = " 单位：mm";
        item.strInitValue = this.labObj.y.ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);
        item = new LabProgram.BL();
        item.name = this.labObj.showName + "前后：";
        item.strType = string.Empty;
        item.strNote = " 单位：mm";
        item.strInitValue = this.labObj.z.ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);
        item = new LabProgram.BL();
        item.name = this.labObj.showName + "俯仰：";
        item.strType = string.Empty;
        item.strNote = " 单位：度";
        item.strInitValue = this.labObj.rx.ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);
        item = new LabProgram.BL();
        item.name = this.labObj.showName + "水平：";
        item.strType = string.Empty;
        item.strNote = " 单位：度";
        item.strInitValue = this.labObj.ry.ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);
        item = new LabProgram.BL();
        item.name = this.labObj.showName + "横滚：";
        item.strType = string.Empty;
        item.strNote = " 单位：度";
        item.strInitValue = this.labObj.rz.ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);
    }

    private void Update()
    {
        this.DealObjDatasInUpdate_RuningAndPause();
        // When the camera is in perspective and Is3D is set, the limit types become 2 and the
        // flags flip. This keeps the branch from running again until the camera goes orthographic.
        if (!Camera.main.orthographic && this.Is3D)
        {
            this.labObj.limitPXType = 2;
            this.labObj.limitPYType = 2;
            this.labObj.limitPZType = 2;
            this.Is3D = false;
            this.Is2D = true;
        }
        else if (Camera.main.orthographic && this.Is2D)
        {
            // When the camera is orthographic after a perspective phase, the limit types return to
            // 0.
            this.labObj.limitPXType = 0;
            this.labObj.limitPYType = 0;
            this.labObj.limitPZType = 0;
            this.Is3D = true;
            this.Is2D = false;
        }
        // The fixes run after any limit type change made in the same frame.
        Lab3D.FixPosition(this.labObj);
        Lab3D.FixVelocity(this.labObj);
    }
}
