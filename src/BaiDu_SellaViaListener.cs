/*
 * Drives a pause prompt on a VRXPauseBase on the same object. Each frame it sets the prompt's
 * question according to whether the camera is in VR mode. On VRX notifications it shows or hides
 * the Stopimage child of UI_root and raises or clears Lab3D's modal level.
 */
using Baidu.VR;
using UnityEngine;

public class BaiDu_SellaViaListener : MonoBehaviour
{
    private GameObject StopImage;
    private VRXPauseBase vrxPause;
    // Use this for initialization
    void Start()
    {
        vrxPause = GetComponent<VRXPauseBase>();
        DestroyImmediate(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // The text is rewritten every frame, so it follows changes to VR mode without needing any
        // event.
        if (CameraMain_S.IsVR)
        {
            vrxPause.Text = "是否开启菜单？";

        }
        else
        {
            vrxPause.Text = "是否继续浏览模型？";
        }
    }

    private void OnActionNotify(VRXNotify notify, uint taskid)
    {

        switch (notify)
        {
            case VRXNotify.VRXNotifyOk:
                if (Time.timeScale > 0)
                {
                    VRXExecParam execparam = Singleton2<VRX>.Instance.ExecParam;
                    string sceneName = execparam.param;
                }
                break;
            case VRXNotify.VRXNotifyStart:
                {
                    GameObject gameObject = GameObject.Find("UI_root");
                    StopImage = Lab3D.GetChildGameObjectByName(gameObject, "Stopimage");
                    // Start and Leave mirror each other: each finds the image again, then sets
                    // visibility and modal level together, 1 while shown and 0 when hidden.
                    StopImage.SetActive(true);
                    Lab3D.iShowModalLevel = 1;
                }
                break;
            case VRXNotify.VRXNotifyLeave:
                {
                    GameObject gameObject = GameObject.Find("UI_root");
                    StopImage = Lab3D.GetChildGameObjectByName(gameObject, "Stopimage");
                    StopImage.SetActive(false);
                    Lab3D.iShowModalLevel = 0;
                }
                break;
        }
    }
}
