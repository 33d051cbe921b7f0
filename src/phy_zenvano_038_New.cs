/*
 * Runs one lab scene in which two objects, leftCiTie and rightCiTie, are toggled in and out of a
 * centre area, and a cube's material and a child of shiYiTu reflect which of them are in. Each
 * frame, Update reads the shared Lab3D and ShowLine state to move the objects and update isLeftIn,
 * isRightIn and the visible child of shiYiTu. The trigger input and the button handlers then
 * choose the cube material. That material advances buZhouNum from 1 to 3 through BuZhouEr and
 * BuZhouSan. Every screen control has a VR twin, and each handler sets both texts.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;


public class phy_zenvano_038_New : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public phy_zenvano_038_New()
    {
    }
    /// <summary>
    /// Set in Start to the latest instance, so a reloaded scene replaces it.
    /// </summary>
    public static phy_zenvano_038_New instance;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Transform shiYiTu;
    public Transform leftCiTie;
    public Transform rightCiTie;
    public MeshRenderer changeCubeMeshRenderer;
    public Material normal1;
    public Material one1;
    public Material twoYi1;
    public Material twoTong1;
    /// <summary>
    /// Together with isRightIn, tracks which objects are at the centre and selects both the shiYiTu
    /// child and the cube material.
    /// </summary>
    public bool isLeftIn;
    public bool isRightIn;
    public bool isChangeDir;
    public Text showButtonText;
    public Text vrshowButtonText;
    /// <summary>
    /// The current step, which only moves forward: 1, then 2, then 3. Only reloading the scene
    /// resets it.
    /// </summary>
    public int buZhouNum;
    public Text restartText;
    public Text vrrestartText;
    public Text shakeBtnTx;
    public Text vrshakeBtnTx;
    public Text changeBtnTx;
    public Text vrchangeBtnTx;
    public Text clickBtnTx;
    public Text vrclickBtnTx;
    /// <summary>
    /// Each label and its VR twin read the same key, so both canvases always show the same wording.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
      
        showButtonText.text = Lab3D.languagesDic["展示实验图"];
        restartText.text = Lab3D.languagesDic["重新开始"];
        vrclickBtnTx.text = Lab3D.languagesDic["点击"];
        shakeBtnTx.text = Lab3D.languagesDic["晃动"];
        changeBtnTx.text = Lab3D.languagesDic["旋转180度"];
        vrrestartText.text = Lab3D.languagesDic["重新开始"];
        vrshakeBtnTx.text = Lab3D.languagesDic["晃动"];
        vrchangeBtnTx.text = Lab3D.languagesDic["旋转180度"];
        clickBtnTx.text = Lab3D.languagesDic["点击"];
        vrshowButtonText.text = Lab3D.languagesDic["展示实验图"];
    }
    // Start is called before the first frame update
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // The two Find calls need objects named exactly "Canvas" and "VRCanvas", each with a
        // "mask/BTN" child that has a Button.
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("mask/BTN").GetComponent<Button>();
        vragainButton = vrcanvas.Find("mask/BTN").GetComponent<Button>();
        Lab3D.currentSceneName = "Phy_zenvano_038_New";
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.68f, -1.15f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.43f, 0f);
        Lab3D.titleNamePY = "ci_li_xian";
        Lab3D.currentSceneTitleName = "磁力线";
        Lab3D.currentSceneNotesName = "磁力线";
        // BuZhouYi reads from languagesDic just as ChangeLanguage does, and it sets buZhouNum to 1
        // before the first Update compares it.
        BuZhouYi();
        ChangeLanguage();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RestartScene()
    {
        // Reloading rebuilds the scene, which resets every flag, position and step.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Phy_zenvano_038_New");
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        if (Lab3D.mouseState == 1)
        {
            // A layer of 8 marks the object that was picked. The else-if means only one object
            // toggles per frame, and the layer is cleared at once so the same click can't toggle
            // it again.
            if (leftCiTie.gameObject.layer == 8)
            {
                leftCiTie.gameObject.layer = 0;
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;
                if (isLeftIn)
                {
                    if (isRightIn)
                    {
                        // If the left object leaves while the right one is in, the right one moves
                        // from 0.2 back to the centre at x = 0, and the left one moves to x =
                        // -0.7.
                        rightCiTie.position = new Vector3(0f, 0.01f, 0f);
                    }
                    leftCiTie.position = new Vector3(-0.7f, 0.01f, 0f);
                    isLeftIn = false;
                }
                else
                {
                    if (isRightIn)
                    {
                        // If the left object enters while the right one is in, the two share the
                        // centre at x = -0.2 and x = 0.2. Otherwise the left object takes x = 0
                        // alone.
                        leftCiTie.position = new Vector3(-0.2f, 0.01f, 0f);
                        rightCiTie.position = new Vector3(0.2f, 0.01f, 0f);
                    }
                    else
                    {
                        leftCiTie.position = new Vector3(0f, 0.01f, 0f);
                    }
                    isLeftIn = true;
                }
            }
            else if (rightCiTie.gameObject.layer == 8)
            {
                rightCiTie.gameObject.layer = 0;
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;
                if (isRightIn)
                {
                    if (isLeftIn)
                    {
                        // This mirrors the left branch: the remaining left object re-centres, and
                        // the right one returns to x = 0.7.
                        leftCiTie.position = new Vector3(0f, 0.01f, 0f);
                    }
                    rightCiTie.position = new Vector3(0.7f, 0.01f, 0f);
                    isRightIn = false;
                }
                else
                {
                    if (isLeftIn)
                    {
                        rightCiTie.position = new Vector3(0.2f, 0.01f, 0f);
                        leftCiTie.position = new Vector3(-0.2f, 0.01f, 0f);
                    }
                    else
                    {
                        rightCiTie.position = new Vector3(0f, 0.01f, 0f);
                    }
                    isRightIn = true;
                }
            }
        }
        else
        {
            // While mouseState isn't 1, both layers are cleared every frame, so a layer of 8 set
            // earlier can't act later.
            leftCiTie.gameObject.layer = 0;
            rightCiTie.gameObject.layer = 0;
        }

        // This runs on every frame that the condition holds, so the material is reapplied
        // continuously rather than once.
        if (ShowLine.IsTriggerEnter && ShowLine.ObjInHandforTrigger.name == "10")
        {
            OnClickClickButton();
        }

        // Index mapping: left only is 0, right only is 1, both unflipped is 2, both flipped is 3,
        // and neither is -1, which hides every child.
        if (isLeftIn)
        {
            if (isRightIn)
            {
                if (isChangeDir)
                {
                    ChangeShiYiTu(3);
                }
                else
                {
                    ChangeShiYiTu(2);
                }
            }
            else
            {
                ChangeShiYiTu(0);
            }
        }
        else if (isRightIn)
        {
            ChangeShiYiTu(1);
        }
        else
        {
            ChangeShiYiTu(-1);
        }

        // The shared material's name begins with its source material's name, so the check uses
        // StartsWith. Step 2 starts once the single-magnet pattern shows during step 1, and step 3
        // starts once the two-magnet unflipped pattern shows during step 2.
        if (changeCubeMeshRenderer.sharedMaterial.name.StartsWith(this.one1.name) && buZhouNum == 1)
        {
            BuZhouEr();
        }
        else if (changeCubeMeshRenderer.sharedMaterial.name.StartsWith(this.twoYi1.name) && buZhouNum == 2)
        {
            BuZhouSan();
        }
    }
    /// <summary>
    /// Hides every child and then shows child n. shiYiTu therefore needs at least four children for
    /// the indices Update passes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeShiYiTu(int n)
    {
        for (int i = 0; i < shiYiTu.childCount; i++)
        {
            shiYiTu.GetChild(i).gameObject.SetActive(false);
        }
        if (n >= 0)
        {
            shiYiTu.GetChild(n).gameObject.SetActive(true);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickClickButton()
    {
        // This uses the same four cases as Update's ChangeShiYiTu mapping, so the material and the
        // shown child stay consistent.
        if (isLeftIn && isRightIn)
        {
            if (isChangeDir)
            {
                changeCubeMeshRenderer.material = twoTong1;
            }
            else
            {
                changeCubeMeshRenderer.material = twoYi1;
            }
        }
        else if (isLeftIn || isRightIn)
        {
            changeCubeMeshRenderer.material = one1;
        }
        else
        {
            changeCubeMeshRenderer.material = normal1;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickChangeButton()
    {
        // Only leftCiTie turns, by 180 degrees about Y. Two presses return it to its first
        // orientation and restore isChangeDir.
        isChangeDir = !isChangeDir;
        leftCiTie.localEulerAngles = leftCiTie.localEulerAngles + new Vector3(0f, 180f, 0f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickShowButton()
    {
        // The label describes the action the next press will take. It is chosen from the
        // visibility before the toggle below.
        if (shiYiTu.gameObject.activeSelf)
        {
            showButtonText.text = Lab3D.languagesDic["展示实验图"];
            vrshowButtonText.text = Lab3D.languagesDic["展示实验图"];
        }
        else
        {
            showButtonText.text = Lab3D.languagesDic["关闭实验图"];
            vrshowButtonText.text = Lab3D.languagesDic["关闭实验图"];
        }
        shiYiTu.gameObject.SetActive(!shiYiTu.gameObject.activeSelf);
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickShakeButton()
    {
        // The cube goes back to normal1. buZhouNum isn't changed, so a completed step stays
        // completed.
        changeCubeMeshRenderer.material = normal1;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouYi()
    {
        // Each step method shows its message and then records its number, which Update checks so
        // that each step starts only once.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第1步"], Lab3D.languagesDic["将手柄靠近磁铁，用手柄点击磁铁，将磁铁拿在手里"]);
        buZhouNum = 1;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第2步"], Lab3D.languagesDic["根据试一试的提示，手握磁铁，摆出正确的手势"]);
        buZhouNum = 2;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第3步"], Lab3D.languagesDic["开始实验，观察易拉罐中铁屑排列方式是否如猜想一致？记录猜想是否一致（如：一致或不一致）"]);
        buZhouNum = 3;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {
    }
}
