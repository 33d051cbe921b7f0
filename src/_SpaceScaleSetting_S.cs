/*
 * A dialog for editing the 3D space scale. Start puts the current scale into the input field and
 * focuses it. The OK button checks that the text is a positive number, keeps it in a field and
 * destroys the dialog. OnDestroy then writes the kept value into the shared NewtonCommon state and
 * rebuilds the "Coordinate" object, depending on iNewState. If the dialog is destroyed without a
 * valid OK, the value read in Start is applied again.
 */
using UnityEngine;
using UnityEngine.UI;

public class _SpaceScaleSetting_S : MonoBehaviour
{
    private const string ScaleChangedMessage = "OnScaleChanged";

    public InputField InputField3DScale;
    private double dScale;

    void Start()
    {
        // Keeps the current scale so that OnDestroy has a value even when OK is never accepted.
        dScale = NewtonCommon.labCoordinate3D.dScale;
        InputField3DScale.text = NewtonCommon.labCoordinate3D.dScale.ToString();
        InputField3DScale.ActivateInputField();
    }

    public void OnButtonOKClick()
    {
        double newScale;
        if (!double.TryParse(InputField3DScale.text, out newScale))
        {
            Lab3D.ShowMessageBox("T3D", "<color=#ff0000>Incorrect input", 0, InputField3DScale);
            return;
        }
        // Zero and negative values are rejected because the scale is a divisor when dFDTime_TS is
        // computed in OnDestroy.
        if (newScale <= 0.0)
        {
            Lab3D.ShowMessageBox("T3D", "<color=#ff0000>Incorrect input", 0, InputField3DScale);
            return;
        }
        // The value is only kept here; Destroy triggers OnDestroy, which applies it.
        dScale = newScale;
        Destroy(base.gameObject);
    }

    public void OnDestroy()
    {
        // State 0 is the first setup and moves to state 1. State 2 also hides the cube and may
        // notify objects. Any other state changes nothing.
        if (NewtonCommon.iNewState == 0)
        {
            NewtonCommon.iNewState = 1;
            NewtonCommon.labCoordinate3D.dScale = this.dScale;
            NewtonCommon.dScale = this.dScale;
            GameObject coordinate = GameObject.Find("Coordinate");
            if (coordinate != null)
            {
                // DestroyImmediate removes the old object at once, so two objects named
                // "Coordinate" never exist together.
                GameObject.DestroyImmediate(coordinate);
            }
            coordinate = Instantiate(Resources.Load("Prefabs/3D/_Meter1"), Vector3.zero, Quaternion.identity) as GameObject;
            coordinate.name = "Coordinate";
            NewtonCommon.gmeCoordinate = coordinate;
            // For example, a scale of 2 and a time scale of 3 give (1/2)·3·3 = 4.5, and 2/3 ≈
            // 0.667 for d_dScale_dTimeScale.
            NewtonCommon.dFDTime_TS = ((1.0 / NewtonCommon.dScale) * NewtonCommon.dTimeScale) * NewtonCommon.dTimeScale;
            NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;
        }
        else if (NewtonCommon.iNewState == 2)
        {
            NewtonCommon.labCoordinate3D.dScale = this.dScale;
            NewtonCommon.dScale = this.dScale;
            GameObject coordinate = GameObject.Find("Coordinate");
            if (coordinate != null)
            {
                GameObject.DestroyImmediate(coordinate);
            }
            coordinate = Instantiate(Resources.Load("Prefabs/3D/_Meter1"), Vector3.zero, Quaternion.identity) as GameObject;
            coordinate.name = "Coordinate";
            coordinate.GetComponent<_Coordinate_S>().gmeCube.SetActive(false);
            NewtonCommon.gmeCoordinate = coordinate;
            NewtonCommon.dFDTime_TS = ((1.0 / NewtonCommon.dScale) * NewtonCommon.dTimeScale) * NewtonCommon.dTimeScale;
            NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;
            // Objects are told about the new scale only when iPlayStation is 0. Non-Newton objects
            // are skipped, and OnScaleChanged is sent to each Newton object's GameObject.
            if (Lab3D.iPlayStation == 0)
            {
                foreach (LabObject labObj in Lab3D.labObjs)
                {
                    LabObjectNewton newtonObj = labObj as LabObjectNewton;
                    if (newtonObj == null)
                    {
                        continue;
                    }
                    labObj.gmeObj.SendMessage(ScaleChangedMessage);
                }
            }
        }
    }
}
