/*
 * Sets the lab scene's camera position, look-at point and title strings on start, then drives a
 * dropper from the keyboard: E squeezes out dotNum drops with Fun and LastFun as callbacks, and Q
 * draws liquid in with LastFun.
 */
using UnityEngine;

public class phy_zenvano_Test : MonoBehaviour
{
    public Garteria_JiaoTouDiGuan diGuan;

    public float yeMianSpeed;
    public float shuiDiSpeed;

    public int dotNum;

    public bool isMove;
    public bool isXi;

    public float[] time;
    
    private void Start()
    {
      
        Lab3D.labScene.initCameraPosition1 = new Vector3(0,0.71f,-1.1f);
        Lab3D.titleNamePY = "CloudsLab_ShuiDiYaSuoShiYan";
        // Overrides any value set in the Inspector, so each squeeze asks for one drop.
        dotNum = 1;
        Lab3D.currentSceneTitleName = "气液区域加压法";
        Lab3D.currentSceneName = "phy_zenvano_106";
        Lab3D.labScene.iniTCamrea(Camera.main, 1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.47f, 0);
        Lab3D.currentSceneNotesName = "云雾实验室、气液区域加压法";
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.E))
        {
            isMove = !isMove;
        }

        if (Input.GetKeyUp(KeyCode.Q))
            isXi = !isXi;

        if (isMove)
        {
            diGuan.JiYaDiGuan(dotNum, Vector3.zero, Fun,LastFun);
            // Cleared right after the call so one E press squeezes once instead of once per frame.
            isMove = false;
        }

        if (isXi)
        {
            isXi = false;
            diGuan.DiGuanXiYe(LastFun);
        }

    }

    public void Fun()
    {
    }

    public void LastFun()
    {
        print(1);
    }
}
