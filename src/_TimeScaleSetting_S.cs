/*
 * A dialog for editing the simulation time scale. Start shows the current value with two decimals
 * and focuses the field. OK accepts only a positive number. It stores the number, recomputes the
 * derived values and, when iPlayStation is 1 or 2, rescales the rigidbody motion of moving Newton
 * objects. It then refreshes the canvas time button and closes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TimeScaleSetting_S : MonoBehaviour
{
    public InputField InputFieldTimeScale;

    void Start()
    {
        InputFieldTimeScale.text = NewtonCommon.dTimeScale.ToString("F2");
        InputFieldTimeScale.ActivateInputField();
    }

    public void OnButtonOKClick()
    {
        double newTimeScale;
        if (!double.TryParse(InputFieldTimeScale.text, out newTimeScale))
        {
            Lab3D.ShowMessageBox("T3D", "<color=#ff0000>Incorrect input", 0, InputFieldTimeScale);
            return;
        }
        if (newTimeScale <= 0.0)
        {
            Lab3D.ShowMessageBox("T3D", "<color=#ff0000>Incorrect input", 0, InputFieldTimeScale);
            return;
        }
        NewtonCommon.dTimeScale = newTimeScale;
        // These are the same formulas the space-scale dialog uses, so both places must stay in
        // step.
        NewtonCommon.dFDTime_TS = ((1.0 / NewtonCommon.dScale) * NewtonCommon.dTimeScale) * NewtonCommon.dTimeScale;
        NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;
        if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            foreach (LabObject labObj in Lab3D.labObjs)
            {
                LabObjectNewton newtonObj = labObj as LabObjectNewton;
                if (newtonObj == null)
                {
                    continue;
                }
                // Only Newton objects whose name starts with "_MovingObject" have their
                // rigidbodies updated.
                if (!newtonObj.name.StartsWith("_MovingObject"))
                {
                    continue;
                }
                // Dividing by dScale/dTimeScale means v·dTimeScale/dScale. For example, vx 6 with
                // scale 2 and time scale 3 gives 6/(2/3) = 9.
                newtonObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3((float)(newtonObj.vx / NewtonCommon.d_dScale_dTimeScale), (float)(newtonObj.vy / NewtonCommon.d_dScale_dTimeScale), (float)(newtonObj.vz / NewtonCommon.d_dScale_dTimeScale));
                // Angular velocity is scaled by the time scale alone, so wx 1 with time scale 3
                // becomes 3.
                newtonObj.gmeObj.GetComponent<Rigidbody>().angularVelocity = new Vector3((float)(newtonObj.wx * NewtonCommon.dTimeScale), (float)(newtonObj.wy * NewtonCommon.dTimeScale), (float)(newtonObj.wz * NewtonCommon.dTimeScale));
            }
        }
        GameObject.Find("Canvas").GetComponent<Canvas_S>().RefreshButtonTime();
        Destroy(base.gameObject);
    }
}
