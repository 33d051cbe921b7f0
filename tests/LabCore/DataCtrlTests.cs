using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>A per-experiment data controller's input check (DataCtrl, the micrometer lab's fixed-scale reading).</summary>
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
    }
}
