/*
 * Prepares a lab object when the scene starts and publishes its tunable values as a list of named
 * text records. Start first sets a selection order from the game object's name and makes sure two
 * data lists each hold at least one entry. It then applies the material, sets up the point light
 * for "Light" objects and runs PreparObjDatasForRun. The BL records are built only after that
 * call, so each one captures the labObj values as they stand once run preparation is done. Last,
 * the body renderer, 3D text and point light are switched on or off to match isVisible.
 */
using UnityEngine;
using UnityEngine.UI;
using static LabProgram;

using System.Runtime.CompilerServices;
#pragma warning disable CC0012


public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Start is virtual so subclasses can replace it, and NoInlining stops the JIT from folding its
    /// body into callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Start() { 

        // One variable is reused for every record, but it gets a fresh BL from new() before each
        // block; without that, every Add would put the same object in the list again and the later
        // writes would overwrite the earlier records.
        BL data;
        Light oLight;

        // Contains is an ordinal, case-sensitive substring test, so "god_" can appear anywhere in
        // the name: "my_god_ball" gets order 2, while "God_ball" gets 0.
        if (this.gameObject.name.Contains("god_"))
        {
            labObj.iSelectOrder = 2;
        }
        else
        {
            labObj.iSelectOrder = 0;
        }

        // Guarantees the list has at least one entry by seeding a single false; a list that
        // already has entries is left as it is.
        if (labObj.boolDates.Count == 0)
        {
            labObj.boolDates.Add(false);
        }

        // Same guarantee for this list, seeded with 1.0 only when it is empty.
        if (labObj.dNewtonDatas0.Count == 0)
        {
            labObj.dNewtonDatas0.Add(1d);
        }

        // The material is applied before the light block and before run preparation, so both of
        // those see the object's material already set.
        SetMaterial();

        if (labObj.type == "Light")
        {
            // Looks up the child named exactly "PointLight" and takes its Light component; this
            // happens only for objects whose type string is exactly "Light".
            oLight = Lab3D.GetChildGameObjectByName(this.gameObject, "PointLight").GetComponent<Light>();

            oLight.color = labObj.colEmission;
            // The emission level is scaled by 8 and cast to float for Unity, for example a level
            // of 0.5 gives an intensity of 4.
            oLight.intensity = (float)(labObj.fEmissionLevel * 8);
        }

        // Must run before the records below, because each record copies a labObj field at the
        // moment it is built.
        PreparObjDatasForRun();

        // Every record follows the same pattern: the name is showName, then a marker character,
        // then a label; strInitValue is the field's text; strValue starts equal to it. Keeping
        // strInitValue separate preserves the starting value once strValue is edited.
        data = new();
        data.name = labObj.showName + "庭Mass";
        data.strType = string.Empty;
        // The parameterless ToString is used, so numeric values are formatted with the current
        // culture's number format.
        data.strInitValue = labObj.dMass.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Change the dM of the object by setting this value in Kg";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕Density";
        data.strType = string.Empty;
        data.strInitValue = labObj.dR.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Change the dR of the object by setting this value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "庭Ereflectivity";
        data.strType = string.Empty;
        data.strInitValue = labObj.dE.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Emissivity coeficient";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕dTXXS";
        data.strType = string.Empty;
        data.strInitValue = labObj.dTXXS.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "dTXXS value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕dJFC";
        data.strType = string.Empty;
        data.strInitValue = labObj.dJFC.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "dJFC value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕dDFC";
        data.strType = string.Empty;
        data.strInitValue = labObj.dDFC.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "dDFC value";
        BLs.Add(data);

        data = new();
        // The x, y and z records hold the starting coordinates as text.
        data.name = labObj.showName + "廕x";
        data.strType = string.Empty;
        data.strInitValue = labObj.x.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "X coordinate";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕y";
        data.strType = string.Empty;
        data.strInitValue = labObj.y.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Y coordinate";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕z";
        data.strType = string.Empty;
        data.strInitValue = labObj.z.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Z coordinate";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕R";
        data.strType = string.Empty;
        data.strInitValue = labObj.pR.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Sets R value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕pFYJ";
        data.strType = string.Empty;
        data.strInitValue = labObj.pFYJ.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "pFYJ value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕pFWJ";
        data.strType = string.Empty;
        data.strInitValue = labObj.pFWJ.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "pFWJ value";
        BLs.Add(data);

        data = new();
        // px, py and pz read the same x, y and z fields as the coordinate records above, so both
        // sets start with identical text.
        data.name = labObj.showName + "廕px";
        data.strType = string.Empty;
        data.strInitValue = labObj.x.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "X position";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕py";
        data.strType = string.Empty;
        data.strInitValue = labObj.y.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Y position";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕pz";
        data.strType = string.Empty;
        data.strInitValue = labObj.z.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Z position";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕vx";
        data.strType = string.Empty;
        data.strInitValue = labObj.vx.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Assing a new velocity in X axis (in m/s)";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕vy";
        data.strType = string.Empty;
        data.strInitValue = labObj.vy.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Assing a new velocity in Y axis (in m/s)";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕vz";
        data.strType = string.Empty;
        data.strInitValue = labObj.vz.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Assing a new velocity in Z axis (in m/s)";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕vR";
        data.strType = string.Empty;
        data.strInitValue = labObj.vR.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "vR value";
        BLs.Add(data);

        data = new();
        // The label pairs vy with FYJ, but the value comes from vFYJ, not vy. Per its note, the
        // value is added to vy.
        data.name = labObj.showName + "庭vy_FYJ";
        data.strType = string.Empty;
        data.strInitValue = labObj.vFYJ.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Assing a new velocity in Y axis in non-Unity coordinates. This is the algebric addition to vy";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "庭vx_FWJ";
        data.strType = string.Empty;
        data.strInitValue = labObj.vFWJ.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Assing a new velocity in X axis in non-Unity coordinates. This is the algebric addition to vx";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕ax";
        // From ax through dE, the records are tagged with type "Double". All earlier records, and
        // the two switch records after dE, keep an empty type.
        data.strType = "Double";
        data.strInitValue = labObj.ax.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Assing a new acceleration in X axis (in m/s)";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "庭ay";
        data.strType = "Double";
        data.strInitValue = labObj.ay.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Assing a new acceleration in Y axis (in m/s)";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "庭az";
        data.strType = "Double";
        data.strInitValue = labObj.az.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Assing a new acceleration in Z axis (in m/s)";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕aR";
        data.strType = "Double";
        data.strInitValue = labObj.aR.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "aR value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕aFYJ";
        data.strType = "Double";
        data.strInitValue = labObj.aFYJ.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "aFYJ value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕aFWJ";
        data.strType = "Double";
        data.strInitValue = labObj.aFWJ.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "aFWJ value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕mvx";
        data.strType = "Double";
        data.strInitValue = labObj.mvx.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "mvx value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕mvy";
        data.strType = "Double";
        data.strInitValue = labObj.mvy.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "mvy value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕mvz";
        data.strType = "Double";
        data.strInitValue = labObj.mvz.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "mvz value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕mvR";
        data.strType = "Double";
        data.strInitValue = labObj.mvR.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "mvR value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕mvFYJ";
        data.strType = "Double";
        data.strInitValue = labObj.mvFYJ.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "mvFYJ value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕mvFWJ";
        data.strType = "Double";
        data.strInitValue = labObj.mvFWJ.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "mvFWJ value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕dEp";
        data.strType = "Double";
        data.strInitValue = labObj.dEp.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "dEp value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕dEk";
        data.strType = "Double";
        data.strInitValue = labObj.dEk.ToString();
        data.strValue = data.strInitValue;
        data.strNote = "dEk value";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕dE";
        data.strType = "Double";
        // This value is not a stored field. It is computed once here from dEk plus dEp, for
        // example 3 and 2 give "5", so it does not follow later changes to either value.
        data.strInitValue = (labObj.dEk + labObj.dEp).ToString();
        data.strValue = data.strInitValue;
        data.strNote = "Sum of dEk and dEp";
        BLs.Add(data);

        data = new();
        data.name = labObj.showName + "廕EnableSwitch";
        data.strType = string.Empty;
        // The bool is encoded as "1" or "0", which fits the note's non-zero rule for the switch.
        data.strInitValue = labObj.isEnable ? "1" : "0";
        data.strValue = data.strInitValue;
        data.strNote = "Set this to non-zero to to enable/disable interaction with the object at runtime";
        BLs.Add(data);

        data = new();
        // Visibility uses the same "1" or "0" encoding as the enable switch.
        data.name = labObj.showName + "庭VisibilitySwitch";
        data.strType = string.Empty;
        data.strInitValue = labObj.isVisible ? "1" : "0";
        data.strValue = data.strInitValue;
        data.strNote = "Set this to non-zero to switch visibility of the object";
        BLs.Add(data);

        // The 3D text's active state stands in for the current visibility, so work is done only
        // when it differs from isVisible. For example, a visible object whose text is inactive is
        // switched on, while a visible object whose text is already active is left untouched,
        // including its body renderer.
        if (labObj.isVisible)
        {
            if (!gme3DText.activeSelf)
            {
                gmeBody.GetComponent<MeshRenderer>().enabled = true;
                gme3DText.SetActive(true);
                gmePointLight.SetActive(true);
            }
        }
        else if (gme3DText.activeSelf)
        {
            // The hidden branch turns off the mesh renderer, the 3D text and the point light
            // together, mirroring the visible branch in reverse.
            gmeBody.GetComponent<MeshRenderer>().enabled = false;
            gme3DText.SetActive(false);
            gmePointLight.SetActive(false);
        }

    }
}
