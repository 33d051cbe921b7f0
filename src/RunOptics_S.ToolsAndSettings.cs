/*
 * Sets the transform control mode and opens the settings dialog of the selected lab object.
 * SettingOptics looks up the object named by Lab3D.lastSelectedGmeObjName, reuses a dialog already
 * under the canvas or creates one from Resources, and then starts a coroutine. After a short
 * delay, that coroutine gives input fields a number keyboard when CameraMain_S.IsChange is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class RunOptics_S : MonoBehaviour
{
    /// <summary>
    /// The three setters only store a mode string in Lab3D.strTransFormControlType. RecoverSet
    /// picks among them using the same strings, "Move", "Rotate" and "Hand".
    /// </summary>
    public void SetToMove()
    {
        Lab3D.strTransFormControlType = "Move";
    }

    public void SetToRotate()
    {
        Lab3D.strTransFormControlType = "Rotate";
    }

    public void SetToHand()
    {
        Lab3D.strTransFormControlType = "Hand";
    }

    public void SettingOptics()
    {
        GameObject gmeSetting;
        GameObject gmeCanvas = GameObject.Find("_CanvasMain");
        string strSettingDialogName;
        // An empty name passes this test, and FindLabObjectByName then decides. The coroutine
        // below starts even when no object matches.
        if (Lab3D.lastSelectedGmeObjName != null)
        {
            if (Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) != null)
            {
                strSettingDialogName = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).settingDialogName;
                // An existing dialog is found by name prefix under the canvas, so repeated calls
                // reuse it instead of creating another.
                gmeSetting = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, strSettingDialogName);
                LabObject labObject = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
                // SendMessageUpwards calls OnOpenSetting on the object and its parents, before any
                // dialog is created.
                labObject.gmeObj.SendMessageUpwards("OnOpenSetting");

                if (gmeSetting == null)
                {
                    gmeSetting = Instantiate(Resources.Load(strSettingDialogName), Vector3.zero,
                        Quaternion.identity) as GameObject;
                    gmeSetting.transform.SetParent(gmeCanvas.transform);
                    gmeSetting.transform.localScale = new Vector3(
                        Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                        Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                        Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                    RectTransform rcTransform = gmeSetting.GetComponent<RectTransform>();
                    Rect rcCanvas = gmeCanvas.GetComponent<RectTransform>().rect;
                    // A new dialog is anchored half the canvas width to the left; with a 1920-wide
                    // canvas, x is -960.
                    rcTransform.anchoredPosition = new Vector2(-rcCanvas.width / 2, 0);
                }

                // In 3D or VR mode the dialog's local z is set to 0, keeping its local x and y.
                if (CameraMain_S.Is3D || CameraMain_S.IsVR)
                {
                    gmeSetting.transform.localPosition = new Vector3(gmeSetting.transform.localPosition.x,
                        gmeSetting.transform.localPosition.y, 0);
                }
            }
        }

        StartCoroutine(AddInputFieldMagnger());
    }

    IEnumerator AddInputFieldMagnger()
    {
        // The 0.1-second wait runs the scan after the dialog set up in SettingOptics is in the
        // scene.
        yield return new WaitForSeconds(0.1f);

        if (CameraMain_S.IsChange)
        {
            GameObject[] _GameObject = SceneManager.GetActiveScene().GetRootGameObjects();
            int i = 0;
            while (i < _GameObject.Length)
            {
                // Passing true includes inactive fields, so hidden dialogs are covered too. Every
                // field, whether or not it already had the component, is set to NumberKeyBoard.
                InputField[] _InputField = _GameObject[i].GetComponentsInChildren<InputField>(true);
                int j = 0;
                while (j < _InputField.Length)
                {
                    if (!_InputField[j].gameObject.GetComponent<InputFieldMagnger>())
                    {
                        _InputField[j].gameObject.AddComponent<InputFieldMagnger>();
                    }

                    _InputField[j].GetComponent<InputFieldMagnger>().keyType =
                        InputFieldMagnger.KeyBoardType.NumberKeyBoard;
                    j++;
                }

                i++;
            }
        }
    }
}
