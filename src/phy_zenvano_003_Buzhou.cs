/*
 * Drives a five-stage step guide. Each frame it sends the current stage's pair of localized
 * strings to TiShiCtrl, then moves to the next stage once that stage's condition in shared state
 * holds. Stages only move forward, and stage five has no exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_003_Buzhou : MonoBehaviour {

    public Buzhou buzhou;

    public enum Buzhou//枚举名称（类型）  
    {
        one, two, three, four,five
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Buzhou bu;
        bu = buzhou;
        switch (bu)
        {
            case Buzhou.one:
                BuzhouOne();
                // Needs the next flag and at least three recorded points. With exactly two points
                // the guide stays on stage one.
                if (phy_zenvano_003.instance.isNext && phy_zenvano_003.instance.points.Count > 2)
                {
                    buzhou = Buzhou.two;
                }
                break;
            case Buzhou.two:
                BuzhouTwo();
                if (phy_zenvano_003.instance.isdepend)
                {
                    buzhou = Buzhou.three;
                }
                break;
            case Buzhou.three:
                {
                    BuzhouThree();
                    bool hasEmpty = false;
                    // Checks the first ten cells under this fixed chain of child indices, and any
                    // blank one keeps the guide here. The table's hierarchy must keep this shape,
                    // or GetChild fails on an out-of-range index.
                    for (int j = 0; j < 10; j++)
                    {
                        if (phy_zenvano_003_BiaoGeData.instance.BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(j).GetChild(0).GetComponent<InputField>().text == string.Empty)
                        {
                            hasEmpty = true;
                            break;
                        }
                    }
                    if (!hasEmpty)
                    {
                        buzhou = Buzhou.four;
                    }
                }
                break;
            case Buzhou.four:
                BuzhouFour();
                // Only the first entry of isNihes on the curve panel is checked.
                if (phy_zenvano_003_PanelCurveObject_S.instance.isNihes[0])
                {
                    buzhou = Buzhou.five;
                }
                break;
            case Buzhou.five:
                BuzhouFive();
                break;
        }

    }

    public void BuzhouOne()
    {
        // The step methods run from Update on every frame of their stage, not only on entry, so
        // the hint is re-sent continuously.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["1232"], Lab3D.languagesDic["1233"]);
    }

    public void BuzhouTwo()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["1234"], Lab3D.languagesDic["1235"]);
    }

    public void BuzhouThree()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["1236"], Lab3D.languagesDic["1237"]);
    }

    public void BuzhouFour()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["1238"], Lab3D.languagesDic["1239"]);
    }

    public void BuzhouFive()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["1240"], Lab3D.languagesDic["1241"]);
    }

}
