/*
 * Sets up scene-wide UI helpers. Awake finds CameraMain_EL and makes sure it carries the highlight
 * manager and a HighlightingRenderer. Start puts a mask panel under WorldCanvas and attaches click
 * and highlight components to every Button and Highlighter under the scene roots, inactive ones
 * included. Update hides the mask once the camera's isMengTaiQiing and isFirstUpdate flags have
 * both cleared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using HighlightingSystem;

public class _JDUIMgr_S : MonoBehaviour {

    GameObject gmeCanvas;
    GameObject gmeCanvasPanelMask;//用于隔离射线的背景板

    public static CameraMain_S cameraMain_S;

	// Use this for initialization
	void Awake () {

        //给主摄像机挂载高亮渲染器，便于高亮系统能正常工作
        cameraMain_S = GameObject.Find("CameraMain_EL").GetComponent<CameraMain_S>();
        // Each component is checked before it is added, so an existing one on the camera is not
        // duplicated.
        if (!cameraMain_S.GetComponent<_JDUIHighLightMgr_S>())
        {
            cameraMain_S.gameObject.AddComponent<_JDUIHighLightMgr_S>();
        }
        if (!cameraMain_S.GetComponent<HighlightingRenderer>())
        {
            cameraMain_S.gameObject.AddComponent<HighlightingRenderer>();
        }
    }

    // Use this for initialization
   void Start() {

        #region 挂载管理器

        gmeCanvas = GameObject.Find("WorldCanvas");
        if (gmeCanvas)
        {
            gmeCanvasPanelMask = Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/GmeCanvasPanelMask"), gmeCanvas.transform);

            gmeCanvasPanelMask.transform.parent = gmeCanvas.transform;//逻辑层次相同
            // Forces unit scale relative to the canvas, so copying the canvas sizeDelta below
            // makes the mask cover the canvas exactly.
            gmeCanvasPanelMask.transform.localScale = Vector3.one;

            //同步遮罩
            gmeCanvasPanelMask.GetComponent<RectTransform>().sizeDelta = gmeCanvas.GetComponent<RectTransform>().sizeDelta;
        }

        //获取当前场景所有的根节点
        Scene activeScene = SceneManager.GetActiveScene();
        GameObject[] rootObjects = activeScene.GetRootGameObjects();
        for (int i = 0; i < rootObjects.Length; i++)
        {
            Button[] buttonList = rootObjects[i].GetComponentsInChildren<Button>(true);
            Highlighter[] highLighters = rootObjects[i].GetComponentsInChildren<Highlighter>(true);

            //给Button挂载点击缩放组件
            for(int j = 0; j < buttonList.Length; j++)
            {
                buttonList[j].gameObject.AddComponent<_JDUIButtonDown>();
                // Buttons whose direct parent is named ResearchLib get navigation switched off.
                // Navigation is a struct, so it is copied, edited and assigned back.
                if (buttonList[j].transform.parent.name == "ResearchLib")
                {
                    Navigation navigation = buttonList[j].navigation;
                    navigation.mode = Navigation.Mode.None;
                    buttonList[j].navigation = navigation;
                }
            }

            //给高亮物体挂载管理器
            for(int j = 0; j < highLighters.Length; j++)
            {
                highLighters[j].gameObject.AddComponent<_JDObjHighLightMgr_S>();
            }
        }

        #endregion

    }

	// Update is called once per frame
	void Update () {
        // The mask stays active while either camera flag is set. After that it is deactivated each
        // frame, and if WorldCanvas was not found the null check skips it.
        if (cameraMain_S.isMengTaiQiing)
        {
            return;
        }

        if (cameraMain_S.isFirstUpdate)
        {
            return;
        }

        if (gmeCanvasPanelMask)
        {
            gmeCanvasPanelMask.SetActive(false);
        }
    }
}
