/*
 * Sets up a curve panel's axes, labels and colour palette at start, then adds one velocity-time
 * curve per recording run. FixedUpdate advances startTime only while iRecordState is 1. Once
 * startTime passes 10 seconds it calls phy_zenvano_010.BuZhouEr; if the record button then shows
 * the finish text, it restores the start text, sets the state back to 2 and adds the next curve.
 * The static curveNum indexes both the curve list and the palette, and the clear button resets it
 * together with the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class phy_zenvano_010_DataSetting : MonoBehaviour
{

    public static phy_zenvano_010_DataSetting instance;

    public phy_zenvano_010_PanelCurveObject_S panelSetting;

   /// <summary>
   /// Static, so every instance shares it; it holds the index the next created curve will use.
   /// </summary>
   public static int curveNum;

    public float startTime;

    /// <summary>
    /// Palette indexed by curveNum; entries 0 to 7 are filled, one for each of the eight curves the
    /// recording path can create.
    /// </summary>
    Color[] color;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        startTime = 0;
        panelSetting.labObjCurve.fScaleX = 1f;
        panelSetting.labObjCurve.fScaleY = 0.5f;
        panelSetting.labObjCurve.fScalePixelX = 20f;
        panelSetting.labObjCurve.fScalePixelY = 20f;
        panelSetting.labObjCurve.fCenterX = -102f;
        panelSetting.labObjCurve.fCenterY = -45f;
        panelSetting.labObjCurve.strX = "X";
        panelSetting.labObjCurve.strY = "V/(m*s-1)";
        panelSetting.labObjCurve.iRecordState = 2;
        color = new Color[10];
        color[0] = new Color(0, 200f/255, 0);
        color[1] = new Color(200f / 255, 0, 0);
        color[2] = new Color(0, 0, 230f / 255);
        color[3] = new Color(1.0f, 102f / 255, 1.0f);
        color[4] = new Color(0, 200f / 255, 200f / 255);
        color[5] = new Color(220f / 255, 220f / 255, 0);
        color[6] = new Color(150f / 255, 0, 170f / 255);
        color[7] = new Color(255f / 255, 170f / 255, 0);
        curveNum = 0;
        CreateCurve();
        
    }
    //生成曲线数据：颜色，线形等
    public void CreateCurve()
    {
        // After the eighth curve, FixedUpdate raises curveNum to 9, and this guard then stops any
        // further curves.
        if (curveNum > 8)
            return;
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[curveNum].strDrawType = "Line";
        panelSetting.labObjCurve.curves[curveNum].strDataSourceType = "EveryObject";
        panelSetting.labObjCurve.curves[curveNum].strNameX = "t/s";
        panelSetting.labObjCurve.curves[curveNum].strNameY = "V/(m*s-1)";
        // The label number is one-based: with curveNum 0 the name ends in 1.
        panelSetting.labObjCurve.curves[curveNum].strShowName = Lab3D.languagesDic["DataCurve"] + (curveNum + 1);
        panelSetting.labObjCurve.curves[curveNum].colFront = color[curveNum];
        curveNum++;
      
    }

    /// <summary>
    /// 清除曲线所有数据
    /// </summary>
    public void DataClearButtonOnClick()
    {
        curveNum = 0;//每点击一次，重置下一条线条 为 1
        // The list must be emptied before CreateCurve, because curves are addressed by curveNum,
        // which was just set back to 0.
        panelSetting.labObjCurve.curves.RemoveRange(0, panelSetting.labObjCurve.curves.Count);
        CreateCurve();
        panelSetting.OnButtonRefreshClick();
        // The timer, button text and record state are reset only when a run has already finished.
        if (phy_zenvano_010.instance.startRecordText.text == Lab3D.languagesDic["finishRecordText"])
        {
            instance.startTime = 0;
            phy_zenvano_010.instance.startRecordText.text = Lab3D.languagesDic["startRecordText"];
            instance.panelSetting.labObjCurve.iRecordState = 2;
        }
    }
    /// <summary>
    /// 点击按钮重置
    /// </summary>
    /// <returns></returns>
    /// 
    IEnumerator ReFreshClick()
    {
        yield return new WaitForSeconds(0.3f);
        panelSetting.ReFreshCurveList();
    }
    private void FixedUpdate()
    {
        if (panelSetting.labObjCurve.iRecordState==1)
        {
            startTime += Time.fixedDeltaTime;
            // Example: with a 0.02 s fixed step, the 10 second limit is passed after about 500
            // steps.
            if(startTime > 10)
            {
                phy_zenvano_010.BuZhouEr();
                if (phy_zenvano_010.instance.startRecordText.text == Lab3D.languagesDic["finishRecordText"])
                {
                    phy_zenvano_010.instance.startRecordText.text = Lab3D.languagesDic["startRecordText"];
                    startTime = 0;
                    panelSetting.labObjCurve.iRecordState = 2;
                    // Trace: after the eighth curve curveNum is 8, so it is raised to 9 instead of
                    // adding a curve, and later CreateCurve calls do nothing.
                    if (curveNum<8)
                    {
                        CreateCurve();
                    }
                    else if(curveNum==8)
                    {
                        curveNum += 1;
                    }
                    panelSetting.ReFreshCurveList();
                }
            }
        }
       
    }
}
