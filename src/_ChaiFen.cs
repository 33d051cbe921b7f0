/*
 * Toggles a model between an assembled layout and a split-apart layout, animating parts with
 * iTween and recolouring Button_ChaiFen to show the state. Awake gathers the direct children whose
 * names lack a BJ prefix, and Start records their starting poses, the poses of the childs array
 * and the positions of objects named BJ_0, BJ_1 and so on. The static Cf moves the gathered parts
 * between their start poses and those BJ positions. ChaiFenFun moves childs between firstPos and
 * endPos. Both flip the shared flags isFen and isChaifen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _ChaiFen : MonoBehaviour
{

    /// <summary>
    /// These are static and shared by every instance, and Awake clears them, so the last instance
    /// to wake owns their contents.
    /// </summary>
    public static List<Vector3> bujianpos = new List<Vector3>();
    public static List<Vector3> bujianros = new List<Vector3>();

    public static List<GameObject> Playgme = new List<GameObject>();
    public int PartCount =0;
    public static int num = 0;
    public Vector3[] endPos; 

    private static Vector3[] mbpos;
    public static bool isFen = false;

    public static GameObject g;
    public GameObject[] childs;
    private Vector3[] firstPos;
    private Vector3[] firstRota;

    public bool IsChangeChild_c = true;
    private int count; 
    public static bool isChaifen;
    
    void Awake()
    {
        bujianpos.Clear();
        bujianros.Clear();
        Playgme.Clear();
      
        // Only direct children are visited. Children named with BJ are left out, and Start looks
        // up objects named BJ_k as the split targets.
        foreach (Transform child in this.transform)
        {
            if (!child.name.StartsWith("BJ"))
                Playgme.Add(child.gameObject);
            
        }
        PartCount = Playgme.Count;

    }


    void Start()
    {
      
    
        //记录初始坐标
        num = PartCount;
        // childs and endPos come from the Inspector, and ChaiFenFun needs endPos to have at least
        // childs.Length entries.
        count = childs.Length;

        mbpos = new Vector3[PartCount];
        g = this.gameObject;

        int i = 0;
        int j = 0;

        foreach (var part in Playgme)
        {
            bujianros.Add(part.transform.eulerAngles);//记录零件的起始角度
        }
        bujianpos.Clear();
        for (i = 0; i < PartCount; i++)
        {
            bujianpos.Add(Playgme[i].transform.position);//记录零件的起始位置
        }

        // Both flags start true, so the first call to either toggle takes its split-apart branch.
        isFen = true;
        firstPos = new Vector3[count];
        firstRota = new Vector3[count];
        for (j = 0; j < count; j++)
        {
            firstPos[j] = childs[j].transform.position;//记录IO的起始位置
            firstRota[j] = childs[j].transform.eulerAngles;//记录IO的起始角度
        }


        isChaifen = true;


        for (int k = 0; k < PartCount; k++)
        {
            // If no object named BJ_k exists, mbpos[k] stays Vector3.zero, and that part moves to
            // the origin when split.
            if (GameObject.Find("BJ_" + k.ToString()))
            {
                mbpos[k] = GameObject.Find("BJ_" + k.ToString()).transform.position;
            }
        }
    }

    void Update()
    {
      
    }

    public static void Cf()
    {
        //拆分控制
        int i = 0;
       
        UnityEngine.UI.ColorBlock buttonColors;

        if (isFen == false)
        {
            // GetChild(i) and Playgme[i] are treated as the same part, which holds only when the
            // non-BJ children come first in the hierarchy.
            for (i = 0; i < num; i++)
            {
                g.transform.GetChild(i).tag = "Switch";//设置策分后的每个部件的tag

                Lab3D.UpdatePlayerAndPlayerControl();

                iTween.RotateTo(g, new Vector3(0, 90, 0), 0.2f);
                iTween.MoveTo(g, iTween.Hash("position", Vector3.zero, "time", 0.2f, "easeType", iTween.EaseType.easeInOutCubic));//物体复位

                // The rotation snaps back at once, while the position animates over 0.5 seconds.
                g.transform.GetChild(i).transform.eulerAngles = bujianros[i]; //拆分之后每个部件朝向还原

                iTween.MoveTo(Playgme[i], iTween.Hash("position", bujianpos[i], "time", 0.5f, "easeType", iTween.EaseType.easeInOutCubic));//零件返回初始的位置
            }

            //拆分效果按钮的颜色恢复为正常状态
            buttonColors = GameObject.Find("PanelChaifen/Panel_Bazi/Button_ChaiFen").GetComponent<Button>().colors;
            // Grey, about 0.79 on each channel, marks the assembled state, and the orange set in
            // the other branch marks the split state.
            buttonColors.normalColor = new Color(201 / 255f, 201 / 255f, 201 / 255f, 1);
            GameObject.Find("PanelChaifen/Panel_Bazi/Button_ChaiFen").GetComponent<Button>().colors = buttonColors;

            isFen = true;
            isChaifen = true;

        }
        else
        {
            for (i = 0; i < num; i++)
            {
                g.transform.GetChild(i).tag = "room";//设置正常检测光线碰撞的tag

                Lab3D.UpdatePlayerAndPlayerControl();

                iTween.RotateTo(g, new Vector3(0, 90, 0), 0.2f);
                iTween.MoveTo(g, iTween.Hash("position", Vector3.zero, "time", 0.2f, "easeType", iTween.EaseType.easeInOutCubic));//物体复位

                //播放特效 移动到拆分显示位置
                iTween.MoveTo(Playgme[i], iTween.Hash("position", mbpos[i], "time", 0.5f, "easeType", iTween.EaseType.easeInOutCubic));
            }

            buttonColors = GameObject.Find("PanelChaifen/Panel_Bazi/Button_ChaiFen").GetComponent<Button>().colors;
            buttonColors.normalColor = new Color(241 / 255f, 143 / 255f, 55 / 255f, 1);
            GameObject.Find("PanelChaifen/Panel_Bazi/Button_ChaiFen").GetComponent<Button>().colors = buttonColors;

            // Clearing both flags keeps ChaiFenFun in step, so its next call assembles.
            isFen = false;
            isChaifen = false;

        }

    }



    public void ChaiFenFun()
     {

        int i = 0;
        UnityEngine.UI.ColorBlock buttonColors;

        this.gameObject.tag = "Switch";
        if (isChaifen == true)
        {
            //拆分之后的零件的方向
            for (i = 0; i < count; i++)
            {
                gameObject.transform.GetChild(i).tag = "room";//设置正常检测光线碰撞的tag
                iTween.MoveTo(childs[i], endPos[i], 0.5f);  //改变拆分之后的每个部件的位置
                // Rotation targets firstRota in both branches, so childs end at their start angles
                // either way, and only their position differs.
                iTween.RotateTo(childs[i], firstRota[i], 0.5f);

            }

            Lab3D.UpdatePlayerAndPlayerControl();

            UnityEngine.UI.Button chaiFenButton = GameObject.Find("PanelChaifen/Panel_Bazi/Button_ChaiFen").GetComponent<Button>();
            buttonColors = chaiFenButton.colors;
            buttonColors.normalColor = new Color(241 / 255f, 143 / 255f, 55 / 255f, 1);
            chaiFenButton.colors = buttonColors;

            isChaifen = false;
            isFen = false;

        }
        else
        {
            this.gameObject.tag = "Switch";
            for (i = 0; i < count; i++)
            {
                gameObject.transform.GetChild(i).tag = "Switch";//设置策分后的每个部件的tag
                iTween.MoveTo(childs[i], iTween.Hash("position", firstPos[i], "time", 0.5f, "easeType", iTween.EaseType.easeInOutCubic));
                iTween.RotateTo(childs[i], firstRota[i], 0.5f);
                
            }

            Lab3D.UpdatePlayerAndPlayerControl();

            //拆分效果按钮的颜色恢复为正常状态
            buttonColors = GameObject.Find("PanelChaifen/Panel_Bazi/Button_ChaiFen").GetComponent<Button>().colors;
            buttonColors.normalColor = new Color(201 / 255f, 201 / 255f, 201 / 255f, 1);
            GameObject.Find("PanelChaifen/Panel_Bazi/Button_ChaiFen").GetComponent<Button>().colors = buttonColors;

            // Both flags go back to true, so the next call from either toggle splits again.
            isChaifen = true;
            isFen = true;
        }

    }
    

}
