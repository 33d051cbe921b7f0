using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The per-experiment data controllers: an input check (DataCtrl, the micrometer lab's fixed-scale reading) and a table (DataCtrl088, the critical-angle lab).</summary>
    [Collection("Unity")]
    public class DataCtrlTests
    {
        [Fact]
        public void FixedScaleReadingMustLieOnTheScale()
        {
            Engine.Reset();
            GameObject go = new GameObject("DataCtrl");
            go.SetActive(false);                          // checked on its own, outside the lab scene
            DataCtrl data = go.AddComponent<DataCtrl>();
            InputField field = new GameObject("Reading").AddComponent<InputField>();

            foreach (string ok in new[] { "0", "12.5", "25" })
            {
                field.text = ok;
                Assert.True(data.Check_GDKD_Around(field), ok);
            }
            foreach (string wrong in new[] { "", "-0.5", "25.5" })
            {
                field.text = wrong;
                Assert.False(data.Check_GDKD_Around(field), wrong);
            }
        }

        [Fact]
        public void TableFillsRowByRowAndADeletedRowIsRefilledFirst()
        {
            Engine.Reset();
            GameObject scene = new GameObject("scene");
            scene.SetActive(false);                       // the lab scene's own Awake/Start find what is not here
            Instance088 lab = Instance088.instance = scene.AddComponent<Instance088>();
            lab.phygao088 = scene.AddComponent<phy_zenvano_088>();
            lab.phygao088.JGB_Open_Slider = new GameObject("Laser").AddComponent<Slider>();
            lab.phygao088.JGB_Open_Slider.value = 1;      // the laser is on
            lab.GuangxXian = scene.AddComponent<GuangXianCtrl088>();
            DataCtrl088 table = scene.AddComponent<DataCtrl088>();
            List<InputField> Column() => Enumerable.Range(0, 3).Select(i => new GameObject("Cell").AddComponent<InputField>()).ToList();
            table.List_LinJieAngle_Sin = Column();
            table.List_ZheSheLv = Column();
            table.List_ZheSheLv_DS = Column();
            table.ListImage = Enumerable.Range(0, 3).Select(i => new GameObject("Row").AddComponent<ImageCtrl>()).ToList();
            table.ListImage.ForEach(row => row.currImage = row.gameObject.AddComponent<Image>());
            string Rows() => string.Join(" | ", Enumerable.Range(0, 3).Select(i =>
                table.List_LinJieAngle_Sin[i].text + "," + table.List_ZheSheLv[i].text + "," + table.List_ZheSheLv_DS[i].text));

            lab.GuangxXian.Angle = 41.81f; lab.GuangxXian.N = 1.5f;
            table.DataCollection();
            lab.GuangxXian.Angle = 37.5f; lab.GuangxXian.N = 1.64f;
            table.DataCollection();
            Assert.Equal("41.8,1.500,0.666667 | 37.5,1.640,0.609756 | ,,", Rows());

            lab.RecordDeletIndex = 0;                     // the first row chosen and deleted
            table.DeletBtn();
            Assert.Equal(-1, lab.RecordDeletIndex);
            lab.GuangxXian.Angle = 24.4f; lab.GuangxXian.N = 2.42f;
            table.DataCollection();
            Assert.Equal("24.4,2.420,0.413223 | 37.5,1.640,0.609756 | ,,", Rows());

            table.ClearBtn();
            table.DataCollection();
            Assert.Equal("24.4,2.420,0.413223 | ,, | ,,", Rows());
        }
    }
}
