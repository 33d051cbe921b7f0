/*
 * Runs a three-step guided Unity exercise around a cube. buZhouNum holds the current step. Update
 * reads it every frame to drive highlights and, in step 3, the snapping of the cube onto a faded
 * target. The button handlers Rotation and OnClick move the step forward through BuZhouEr and
 * BuZhouSan, and each of those shows its own prompt through TiShiCtrl.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUETest : MonoBehaviour
{
    public Transform cube;
    public Transform cubeFade;
    public Button rotationButton;
    public Button releaseButton;
    public Button vrreleaseButton;

    public bool isRotation;
    HighlightingSystem.Highlighter cubeHighLighter;
    /// <summary>
    /// Current step: 0 until Start, then set to 1, 2 or 3 only by the BuZhou methods.
    /// </summary>
    int buZhouNum = 0;
    // Start is called before the first frame update
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.7f, -1.3f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.5f, 0);
        Lab3D.currentSceneName = "phy_zenvano_015";
        Lab3D.currentSceneTitleName = "phy_zenvano_016_title";
        Lab3D.currentSceneNotesName = "phy_zenvano_015_notes";
        Lab3D.titleNamePY = "高斯旋度定理(摄动)";
        // This must run before BuZhouYi, which writes to the highlighter.
        cubeHighLighter = cube.GetComponent<HighlightingSystem.Highlighter>();
        BuZhouYi();
        // GameObject.Find only returns active objects, so this throws if the target is already
        // inactive.
        GameObject.Find(ConvertData.ServicesUpLoadResults(78389)).SetActive(false);
        GameObject.Find("Buttons").gameObject.SetActive(false);
        GameObject.Find(ConvertData.ServicesUpLoadResults(224004)).gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.C))
        {
            Lab3D.isCameraInit = true;
        }

        if (isRotation)
        {
            // Turns 3 degrees per frame, so the speed depends on frame rate: 180 degrees per
            // second at 60 fps.
            cube.Rotate(Vector3.up, 3.0f, Space.World);
        }

        if (buZhouNum == 1)
        {
            _JDUIHighLightMgr_S.SetUIHighLight(rotationButton, _JDUIHighLightMgr_S.ChangeType.relative);
            if (cube.gameObject.layer == 8)//当手指点击的时候 显示高亮
            {
                cubeHighLighter.tween = false;
                cubeHighLighter.constant = true;
            }
            else
            {
                cubeHighLighter.tween = true;
                cubeHighLighter.constant = false;
            }
        }
        else if (buZhouNum == 2)
        {
            _JDUIHighLightMgr_S.SetUIHighLight(new object[] { releaseButton, vrreleaseButton }, _JDUIHighLightMgr_S.ChangeType.relative);
        }
        else if (buZhouNum == 3)
        {
            Vector3 recordGap = cube.position - cubeFade.position;
            // Snaps only once the mouse is released and the gap is under 0.1; with a gap of 0.05
            // the positions become equal, so the block below is skipped and the target stays
            // hidden.
            if (recordGap.magnitude < 0.1f && Lab3D.mouseState == 0)
            {
                cube.position = cubeFade.position;
                cubeFade.gameObject.SetActive(false);
                cubeHighLighter.tween = false;
                cubeHighLighter.constant = false;
            }

            // If the cube is dragged away again after a snap, the target shows again and the
            // highlight comes back.
            if (cube.position != cubeFade.position)
            {
                cubeFade.gameObject.SetActive(true);
                if (cube.gameObject.layer == 8)//当手指点击的时候 显示高亮
                {
                    cubeHighLighter.tween = false;
                    cubeHighLighter.constant = true;
                }
                else
                {
                    cubeHighLighter.tween = true;
                    cubeHighLighter.constant = false;
                }
            }
        }
    }

    public void OnClick()
    {
        Debug.Log("点击按钮,转动");
        // Clicks in any other step only log.
        if (buZhouNum == 2)
        {
            BuZhouSan();
            _JDUIHighLightMgr_S.CloseUIHighLight();
        }
    }

    public void Rotation()
    {
        // Toggles on every call, but only a call made in step 1 advances to step 2.
        isRotation = !isRotation;
        if (buZhouNum == 1)
        {
            BuZhouEr();
        }
    }
    public void Restart()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(ConvertData.ServicesUpLoadResults(314410));
    }

    void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(ConvertData.ServicesUpLoadResults(232707), ConvertData.ServicesUpLoadResults(78355));
        buZhouNum = 1;
        cubeHighLighter.tween = true;
    }

    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(ConvertData.ServicesUpLoadResults(313213), ConvertData.ServicesUpLoadResults(78434));
        buZhouNum = 2;
        cubeHighLighter.tween = false;
        cubeHighLighter.constant = false;
    }

    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(ConvertData.ServicesUpLoadResults(313275), ConvertData.ServicesUpLoadResults(78606));
        buZhouNum = 3;
        cubeFade.gameObject.SetActive(true);
        cubeHighLighter.tween = true;
        // Clearing layer 8 starts step 3 with a pulsing highlight instead of a steady one.
        cube.gameObject.layer = 0;
    }
}
