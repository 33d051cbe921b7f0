/*
 * Builds and animates a row of colored cubes, plus the box2 and SanLeng objects and two lights,
 * all shaped by the x position of SanLengJingObj. Start sets up the camera and scene, derives the
 * start z and spacing from that x, and calls CreateCube to fill ListCube. It then shows the first
 * step message and sets the labels. While Lab3D.mouseState is 1 and SanLengJingObj is on a given
 * layer, Update recomputes the same geometry every frame. AddSanLengJing switches between two
 * display states, using AddText's current text as the state. Its first press also runs
 * CheckIsStart.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class phy_zenvano_096 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 CubeLocalScale;
    /// <summary>
    /// Cubes in creation order; a cube's index i fixes its z offset as CubePosZ - DelePerTime * i
    /// in Update and AddSanLengJing.
    /// </summary>
    public List<GameObject> ListCube;
    public GameObject CubePerfab;
    public GameObject CubeParent;
    public GameObject SanLengJingObj;
    public GameObject SanLengJingModel;
    public GameObject GuangPingObj;
    public GameObject box2;
    public GameObject box22;
    public GameObject SanLeng;
    public UnityEngine.GameObject LightSpotCubeInGuangPing;
    public UnityEngine.Light Directionallight;
    /// <summary>
    /// Color channels 0–255 carried between the loops of CreateCube; each loop keeps the values the
    /// previous loop left.
    /// </summary>
    private float r;
    private float g;
    private float b;
    private float a;
    /// <summary>
    /// Running z for CreateCube, which lowers it by DelePerTime after each cube; other methods
    /// reset it from SanLengJingObj's x.
    /// </summary>
    private float CubePosZ;
    private float DelePerTime;
    public UnityEngine.UI.Text AddText;
    public UnityEngine.UI.Text AddTextVR;
    /// <summary>
    /// Checked by AddSanLengJing, which calls BuZhouEr whenever this is false.
    /// </summary>
    private bool BuZhouTwo;
    public phy_zenvano_DianXueVRMove _DianXueVRMove;
    public bool IsStart = false;

    //对SpotLight属性进行设置
    public Light gmeSpotLight;

    //实验重做相关
    public UnityEngine.UI.Text restartText;
    public UnityEngine.UI.Text vrrestartText;

	//语言切换方法
	public void ChangeLanguage(){
		// Both labels for the same action are set in pairs, here and in AddSanLengJing, so they
		// always show the same entry.
		restartText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
		vrrestartText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
		AddText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280510)];
		AddTextVR.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280510)];
	}

    private void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.43f, -1.26f);
        // This replaces the value set on the line above, so the camera starts from (0.0465, 0.37,
        // -1.07).
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0465f, 0.37f, -1.07f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0465f, 0.26f, 0);
		Lab3D.labScene.backGroundColor1 = new Color (80 / 255.0f, 80 / 255.0f, 80 / 255.0f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190060)).GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_zenvano_096";
		Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280528);
		Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280544);
		Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280630);

        CubePerfab.GetComponent<Renderer>().material.EnableKeyword(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226316));
        // (x + 0.2) / 0.55 maps x from -0.2..0.35 onto 0..1. At x = 0.35 this gives z = -0.03 and
        // spacing 0.001. At x = -0.2 it gives z = -0.23 and spacing about 0.0092.
        CubePosZ = ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * 0.2f - 0.23f;
        DelePerTime = 0.001f + (0.35f - SanLengJingObj.transform.position.x) / 67;
		// Cube height grows as x falls: 0.004 at x = 0.35 and 0.059 at x = -0.2.
		CubeLocalScale = new Vector3 (0.041f, 0.004f + (0.35f - SanLengJingObj.transform.position.x)/10, 0.000001f);

        Directionallight.intensity = ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f);
		box2.transform.localScale = new Vector3 (0.15f, 48.3f, 2.7f);
        SanLeng.transform.position = new Vector3(SanLengJingObj.transform.position.x+0.0427f, 0.1951f, 0.0067f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 0.0148f);
		// SanLeng shrinks as x rises, from (2.37, 1.77) at x = -0.2 to (0.285, 0.17) at x = 0.35.
		SanLeng.transform.localScale = new Vector3(2.37f - ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * (2.37f-0.285f), 1.77f - ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * (1.77f-0.17f), SanLeng.transform.localScale.z);

		// Must follow the CubePosZ, DelePerTime and CubeLocalScale setup above, since CreateCube
		// reads all three.
		CreateCube ();
        // CheckIsStart uses this component, so it has to be found before any button press.
        _DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove>();
        BuZhouYi();
        ChangeLanguage();
	}

	/// <summary>
	/// Reused in Update and AddSanLengJing to read and rewrite one cube's color at a time.
	/// </summary>
	private Material tmpMaterial;

    private void Update()
    {
        //激光筒亮的时候，光屏亮
        if (Lab3D.mouseState == 1)
        {
            if (SanLengJingObj.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190436)))
            {
                for (int i = 0; i < ListCube.Count; i++)
                {
                    CubePosZ = ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * 0.2f - 0.23f;
                    DelePerTime = 0.001f + (0.35f - SanLengJingObj.transform.position.x) / 67;
                    // Uses the same spacing as CreateCube, so the strip keeps its order while it
                    // stretches or shrinks.
                    ListCube[i].transform.position = new Vector3(0.467f, 0.195f, CubePosZ - DelePerTime * i);
                    ListCube[i].transform.localScale = new Vector3(0.041f, 0.004f + (0.35f - SanLengJingObj.transform.position.x) / 10, 0.000001f);
                    // Renderer.material gives each cube its own material instance, so this alpha
                    // change touches only that cube.
                    tmpMaterial = ListCube[i].GetComponent<Renderer>().material;
                    // Keeps the RGB and replaces only alpha. At x = 0.35 alpha is 1. At x = -0.2
                    // it is (255 - 220) / 255 ≈ 0.137.
                    tmpMaterial.color = new Color (tmpMaterial.color.r,tmpMaterial.color.g,tmpMaterial.color.b,(255-(0.35f-SanLengJingObj.transform.position.x)*400)/255);
                }

                // SanLengJingModel is inactive only after AddSanLengJing's first branch, so box2
                // and the directional light track x only in that state.
                if (SanLengJingModel.activeSelf == false)
                {
                    // Height runs from 1.8 at x = -0.2 to 38.5 at x = 0.35.
                    box2.transform.localScale = new Vector3(0.15f, (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 36.7f + 1.8f, 2.7f);

                    //光屏上的扩散光强变化（红底部分）
                    Directionallight.intensity = ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * 1.5f;
                }

                SanLeng.transform.position = new Vector3(SanLengJingObj.transform.position.x + 0.0427f, 0.1951f, 0.0067f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 0.0148f);
                SanLeng.transform.localScale = new Vector3(2.37f - ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * (2.37f - 0.285f), 1.77f - ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * (1.77f - 0.17f), SanLeng.transform.localScale.z);

                //光屏上的白色小光斑变化
                gmeSpotLight.intensity = (((SanLengJingObj.transform.localPosition.x+0.2f)/0.55f));
            }
        }
	}

    //光束的生成
    void CreateCube()
    {
        // Adds 26 cubes in total (6 + 5 + 5 + 5 + 5), all at x 0.467 and y 0.195, each DelePerTime
        // further along -z.
        GameObject cube = null;
        r = 255;

        //第一个颜色饱和度很大的光
        for (int i = 0; i < 6; i++)
        {
            // g steps 0, 51 … 255 with r at 255, giving red through yellow. b keeps whatever value
            // it already holds.
            g = 51 * i;

            cube = GameObject.Instantiate(CubePerfab);
            cube.transform.parent = CubeParent.transform;
            cube.transform.position = new Vector3(0.467f, 0.195f, CubePosZ);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosZ -= DelePerTime;
            ListCube.Add(cube);
        }

        //第二个颜色饱和度变化的光
        for (int i = 0; i < 5; i++)
        {
            // r falls 204 … 0 with g at 255, giving yellow to green.
            r = 255 - 51 * (i + 1);

            cube = GameObject.Instantiate(CubePerfab);
            cube.transform.parent = CubeParent.transform;
            cube.transform.position = new Vector3(0.467f, 0.195f, CubePosZ);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosZ -= DelePerTime;
            ListCube.Add(cube);
        }

        //第三个颜色饱和度很大的光
        for (int i = 0; i < 5; i++)
        {
            // b rises 51 … 255, giving green to cyan.
            b = 51 * (i + 1);

            cube = GameObject.Instantiate(CubePerfab);
            cube.transform.parent = CubeParent.transform;
            cube.transform.position = new Vector3(0.467f, 0.195f, CubePosZ);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosZ -= DelePerTime;
            ListCube.Add(cube);
        }

        //第四个颜色饱和度变化的光
        for (int i = 0; i < 5; i++)
        {
            // g falls 204 … 0, giving cyan to blue.
            g = 255 - 51 * (i + 1);

            cube = GameObject.Instantiate(CubePerfab);
            cube.transform.parent = CubeParent.transform;
            cube.transform.position = new Vector3(0.467f, 0.195f, CubePosZ);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosZ -= DelePerTime;
            ListCube.Add(cube);
        }

        //第五个颜色饱和度很大的光
        for (int i = 0; i < 5; i++)
        {
            // r rises 51 … 255 with b at 255, giving blue to magenta.
            r = 51 * (i + 1);

            cube = GameObject.Instantiate(CubePerfab);
            cube.transform.parent = CubeParent.transform;
            cube.transform.position = new Vector3(0.467f, 0.195f, CubePosZ);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosZ -= DelePerTime;
            ListCube.Add(cube);
        }
    }

    //按下按钮以后开启出射方法
    public void AddSanLengJing()
    {
        if (!IsStart)
        {
            CheckIsStart();
        }

        if (!BuZhouTwo)
        {
            BuZhouEr();
        }

        // The label text doubles as the on/off state. ChangeLanguage writes this same entry, so
        // calling it sends the next press into this branch.
        if (AddText.text == Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280510)])
        {
            // Shows the beam objects, hides the model and the screen spot, and repeats the
            // geometry from Update. The layout is then correct at once, even if Update's
            // conditions are not met.
            SanLengJingObj.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280646)).gameObject.SetActive(true);
            SanLengJingModel.SetActive(false);
            LightSpotCubeInGuangPing.SetActive(false);
            box2.SetActive(true);
            box22.SetActive(true);
            SanLeng.SetActive(true);

            for (int i = 0; i < ListCube.Count; i++)
            {
                ListCube[i].SetActive(true);
                CubePosZ = ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * 0.2f - 0.23f;
                DelePerTime = 0.001f + (0.35f - SanLengJingObj.transform.position.x) / 67;
                ListCube[i].transform.position = new Vector3(0.467f, 0.195f, CubePosZ - DelePerTime * i);
                ListCube[i].transform.localScale = new Vector3 (0.041f ,0.004f + (0.35f - SanLengJingObj.transform.position.x)/10, 0.000001f);
                tmpMaterial = ListCube[i].GetComponent<Renderer>().material;
                tmpMaterial.color = new Color (tmpMaterial.color.r,tmpMaterial.color.g,tmpMaterial.color.b,(255-(0.35f-SanLengJingObj.transform.position.x)*400)/255);
            }

            box2.transform.localScale = new Vector3(0.15f, (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 36.7f + 1.8f, 2.7f);
            SanLeng.transform.position = new Vector3(SanLengJingObj.transform.position.x + 0.0427f, 0.1951f, 0.0067f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 0.0148f);
            SanLeng.transform.localScale = new Vector3(2.37f - ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * (2.37f - 0.285f), 1.77f - ((SanLengJingObj.transform.position.x + 0.2f) / 0.55f) * (1.77f - 0.17f), SanLeng.transform.localScale.z);

            AddText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280672)];
            AddTextVR.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280672)];
        }
        else
        {
            SanLengJingObj.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280646)).gameObject.SetActive(false);
            SanLengJingModel.SetActive(true);
            LightSpotCubeInGuangPing.SetActive(true);
            box2.SetActive(false);
            box22.SetActive(false);
            SanLeng.SetActive(false);

            // Hides all cubes without moving them; the next press re-places them.
            for (int j = 0; j < ListCube.Count; j++)
            {
                ListCube[j].SetActive(false);
            }

            AddText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280510)];
            AddTextVR.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(280510)];
        }
    }

    //启动实验：停止移动控制，未被移动过的物体复位到初始位置
    public void CheckIsStart ()
	{
        // IsStart is set before any check, so this method runs at most once through
        // AddSanLengJing.
        IsStart = true;
        _DianXueVRMove.enabled = false;

        // Only the first entry's tag decides whether every entry is reset.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190494))
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114698);
                // resetPosList and resetRotList are indexed like moveObjs, so each must have at
                // least as many entries.
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    // moveCp[j] is snapped to moveFollow[j], so both arrays need matching lengths.
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }


    /// <summary>
    /// Sends two language-table entries for the first step to TiShiCtrl.instance; BuZhouEr does the
    /// same with two other entries.
    /// </summary>
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226604)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226614)]);
    }
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226628)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226638)]);
    }

}
