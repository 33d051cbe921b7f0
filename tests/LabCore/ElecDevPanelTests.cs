using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The electric device's property panel (ElecDevPropertyPanel_S) and the switch-state texts (ElecDevKaiGuanHelper).</summary>
    [Collection("Unity")]
    public class ElecDevPanelTests
    {
        static GameObject Templet<T>(string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            go.AddComponent<T>();
            return go;
        }

        static ElecDevPropertyPanel_S Panel()
        {
            Engine.Reset();
            GameObject panel = new GameObject("PropertyPanel");
            for (int i = 0; i < 2; i++) new GameObject("Fixed" + i).transform.SetParent(panel.transform);
            GameObject title = new GameObject("Text_Title");
            title.AddComponent<Text>();
            title.transform.SetParent(panel.transform);
            ElecDevPropertyPanel_S script = panel.AddComponent<ElecDevPropertyPanel_S>();
            script.TempletText = Templet<Text>("TempletText");
            script.TempletInputField = Templet<InputField>("TempletInputField");
            script.TempletToggle = Templet<Toggle>("TempletToggle");
            script.TempletSlider = Templet<Slider>("TempletSlider");
            script.TempletDropdown = Templet<Dropdown>("TempletDropdown");
            script.TempletButton = Templet<Button>("TempletButton");
            new GameObject("Caption").AddComponent<Text>().transform.SetParent(script.TempletButton.transform);
            return script;
        }

        [Fact]
        public void PanelRowsEditTheDeviceProperties()
        {
            ElecDevPropertyPanel_S panel = Panel();
            var resistance = new ElecPropertyItemInputFloat(10f, 0f, false, 100f, true) { Name = "R", Editable = true };
            var closed = new ElecPropertyItemToggle(false) { Name = "Closed", Editable = true };
            var reset = new ElecOperationItem { Caption = "Reset", IsEnable = true };
            int resets = 0;
            reset.OnAction += () => resets++;
            var model = new ElectricsDevicePropertyPanel { Title = "Rheostat" };
            model.AddPropertyItems(resistance, closed);
            model.OperationItems.Add(reset);

            panel.SetViewModel(model);

            Assert.Equal("Rheostat", panel.transform.Find("Text_Title").GetComponent<Text>().text);
            InputField field = panel.GetComponentsInChildren<InputField>().Single();
            Assert.Equal("10", field.text);
            field.onEndEdit.Invoke("25");
            Assert.Equal(25f, resistance.Value);
            field.onEndEdit.Invoke("abc");               // not a number: the field shows the value again
            Assert.Equal("25", field.text);
            field.onEndEdit.Invoke("150");               // outside 0..100: the value is kept
            Assert.Equal(25f, resistance.Value);
            Assert.Equal("25", field.text);

            Toggle toggle = panel.GetComponentsInChildren<Toggle>().Single();
            toggle.isOn = true;
            Assert.True(closed.Value);
            closed.Value = false;
            Assert.False(toggle.isOn);

            panel.GetComponentsInChildren<Button>().Single().onClick.Invoke();
            Assert.Equal(1, resets);
            Assert.Equal(new[] { "R", "Closed" }, panel.GetComponentsInChildren<Text>().Select(t => t.text).Where(t => t == "R" || t == "Closed").ToArray());
        }

        [Fact]
        public void SwitchStatesAndTheirTextsMatch()
        {
            string[] isolator = ElecDevKaiGuanHelper.GetStateTextDZ();
            for (int i = 0; i < isolator.Length; i++)
            {
                Assert.Equal(isolator[i], ElecDevKaiGuanHelper.GetStateTextDZ(i));
                Assert.Equal(i, ElecDevKaiGuanHelper.GetStateDZ(isolator[i]));
            }
            string[] scissors = ElecDevKaiGuanHelper.GetStateTextSZ();
            for (int i = 0; i < scissors.Length; i++)
            {
                Assert.Equal(i, ElecDevKaiGuanHelper.GetStateSZ(ElecDevKaiGuanHelper.GetStateTextSZ(i)));
            }
            string[] bands = ElecDevKaiGuanHelper.GetStateTextBoDuan();
            for (int i = 0; i < bands.Length; i++)
            {
                Assert.Equal(i, ElecDevKaiGuanHelper.GetStateBoDuan(ElecDevKaiGuanHelper.GetStateTextBoDuan(i)));
            }
            Assert.Equal(1, ElecDevKaiGuanHelper.GetStateDZ("unknown"));
        }
    }
}
