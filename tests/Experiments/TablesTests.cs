using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments
{
    // The data tables of experiments outside the twenty that BeforeStart opens.
    [Collection("Unity")]
    public class TablesTests
    {
        // phy_zenvano_009, Hooke's law: recording n hung weights writes the force 0.5·n and the
        // stretch of the hung spring (1 per weight for the original, 1.6 for the clone); the
        // length cell (15 + n, or 10 + 1.6·n) is written only with the ruler at its exact height.
        [Fact]
        public void SpringTableRecordsForceAndStretchPerWeight()
        {
            phy_zenvano_009_BiaoGeData table = Rig.Controller<phy_zenvano_009_BiaoGeData>();
            table.enabled = false;
            table.panelBody = new GameObject("table").transform;
            for (int row = 0; row < 6; row++)
            {
                Transform r = Rig.Child(table.panelBody, "row" + row);
                for (int col = 0; col < 8; col++)
                    Rig.Child(Rig.Child(r, "C" + col), "field").gameObject.AddComponent<InputField>();
            }
            phy_zenvano_009_BiaoGeData.l0Text = new GameObject("l0").AddComponent<InputField>().transform;
            phy_zenvano_009_BiaoGeData.mydata = new phy_zenvano_009_BiaoGeData.myData[3][];
            for (int s = 0; s < 3; s++)
            {
                phy_zenvano_009_BiaoGeData.mydata[s] = new phy_zenvano_009_BiaoGeData.myData[7];
                for (int i = 0; i < 7; i++) phy_zenvano_009_BiaoGeData.mydata[s][i] = new phy_zenvano_009_BiaoGeData.myData();
            }
            phy_zenvano_009_BiaoGeData.dataNum = 2;   // the third series: no curve to redraw
            phy_zenvano_009 lab = new GameObject("lab").AddComponent<phy_zenvano_009>();
            lab.enabled = false;
            phy_zenvano_009.instance = lab;
            lab.gangchi = new GameObject("ruler").transform;
            lab.gangchi.position = new Vector3(0, 0.3984f, 0);
            phy_zenvano_009_HangUp hook = new GameObject("hook").AddComponent<phy_zenvano_009_HangUp>();
            hook.enabled = false;
            phy_zenvano_009_HangUp.instance = hook;
            hook.hangTra = new GameObject("GouMa(2002)").transform;
            string Cell(int row, int n) => table.panelBody.GetChild(row).GetChild(n + 1).GetChild(0).GetComponent<InputField>().text;

            phy_zenvano_009_GouMa.hangGouMaNum = 2;
            table.OnClickRecordButton();
            Assert.Equal("1", Cell(3, 2));
            Assert.Equal("17", Cell(4, 2));
            Assert.Equal("2", Cell(5, 2));
            Assert.Equal(1f, phy_zenvano_009_BiaoGeData.mydata[2][2].F);
            Assert.Equal(2f, phy_zenvano_009_BiaoGeData.mydata[2][2].x);

            hook.hangTra.name = "GouMa(2002)(Clone)";      // the clone's ruler height is not met
            phy_zenvano_009_GouMa.hangGouMaNum = 3;
            table.OnClickRecordButton();
            Assert.Equal("1.5", Cell(3, 3));
            Assert.Equal("", Cell(4, 3));
            Assert.Equal((1.6f * 3).ToString(), Cell(5, 3));
            Assert.Equal(1.6f * 3, phy_zenvano_009_BiaoGeData.mydata[2][3].x);
        }
    }
}
