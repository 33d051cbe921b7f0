using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabObjects
{
    /// <summary>
    /// A lab object's property panel: SetPropertyPanel fills Lab3D.propertySets with its rows, the
    /// property form lets them be edited, and ApplyPropertyPanel (the message the form sends on
    /// Apply) writes the edited rows back into the object's data.
    /// </summary>
    [Collection("Unity")]
    public class PropertyPanelTests
    {
        [Fact]
        public void SpringPanelRowsGoBackIntoTheSpringOnApply()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            Lab3D.propertySets.Clear();
            NewtonCommon.dScale = 1;
            MotionTests.MainCamera();
            GameObject go = MotionTests.Spring(Vector3.zero).gameObject;
            ElectricsRig.ThrowScriptErrors();
            LabObjectNewton labObj = (LabObjectNewton)Lab3D.labObjs.Last();
            Assert.Equal(501, labObj.iNewtonType);                 // a spring to a fixed point

            go.SendMessage("SetPropertyPanel");
            Assert.Equal(labObj.showName, Lab3D.propertySets[1].strProperty);
            Assert.Equal(10.0, Lab3D.propertySets[2].dProperty);     // k
            Lab3D.propertySets[2].dProperty = 25;                    // as the form writes an edit
            Lab3D.propertySets[4].strProperty = Lab3D.propertySets[4].dropdownLists[2];
            Lab3D.propertySets[11].fProperty = 0.25f;

            go.SendMessage("ApplyPropertyPanel");

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(25.0, labObj.dNewtonDatas[0]);
            Assert.Equal(2, labObj.intDates[0]);                     // the third mode
            Assert.Equal(0.75f, labObj.floatDates[1], 5);            // the panel shows its complement
        }

        /// <summary>A row prefab of the property form (Properties/name) with its named parts.</summary>
        static GameObject Row(GameObject prefabs, string name, params string[] parts)
        {
            GameObject row = ElectricsRig.Child(prefabs, name);
            foreach (string part in parts)
            {
                GameObject go = ElectricsRig.Child(row, part);
                if (part == "InputField") go.AddComponent<InputField>();
                else if (part == "Dropdown") go.AddComponent<Dropdown>();
                else if (part == "Slider_Range") go.AddComponent<Slider>();
                else if (part == "Image_Color") go.AddComponent<Image>();
                else go.AddComponent<Text>();
            }
            UnityEngine.StandIn.Assets.Add("Properties/" + name, row);
            return row;
        }

        /// <summary>
        /// The spring's property form prefab (PanelPropertyTanHuang, the spring's settingDialogName) and the row
        /// prefabs it fills itself with, under an inactive holder.
        /// </summary>
        internal static _CommonPropertySetting_S SpringForm(GameObject prefabs)
        {
            Row(prefabs, "PropertyLabel", "Text_Name", "Text_Center");
            Row(prefabs, "PropertyLine");
            Row(prefabs, "PropertyContent_STR", "Text_Input", "Text_Name", "Text_End", "Text_Placeholder", "InputField");
            Row(prefabs, "PropertyDropDown", "Text_Name", "Text_End", "Dropdown");
            Row(prefabs, "PropertyRange_FLT", "Text_Name", "Text_Value", "Slider_Range").AddComponent<_CommonPropertySetting_Slider>();
            Row(prefabs, "PropertyColor", "Text_Name", "Image_Color").AddComponent<_CommonPropertySetting_Color>();
            GameObject formObj = ElectricsRig.Child(prefabs, "PanelPropertyTanHuang");
            formObj.AddComponent<RectTransform>();
            var form = formObj.AddComponent<_CommonPropertySetting_S>();
            form.gmeContent = ElectricsRig.Child(formObj, "Content");
            form.gmeContent.AddComponent<RectTransform>();
            form.gmeTextTitle = ElectricsRig.Child(formObj, "Title");
            form.gmeTextTitle.AddComponent<Text>();
            form.gmeButtonInit = ElectricsRig.Child(formObj, "ButtonInit");
            form.gmeButtonBL = ElectricsRig.Child(formObj, "ButtonBL");
            UnityEngine.StandIn.Assets.Add("PanelPropertyTanHuang", formObj);
            return form;
        }

        [Fact]
        public void SpringFormTakesWhatIsTypedAndClosesOnOk()
        {
            LabProgram.Init();
            MotionTests.Ball();                                      // its variables are in the program's list
            MotionTests.MainCamera();
            GameObject spring = MotionTests.Spring(Vector3.zero).gameObject;
            LabObjectNewton labObj = (LabObjectNewton)Lab3D.labObjs.Last();
            Engine.Run(1);
            Lab3D.lastSelectedGmeObjName = labObj.name;              // as selecting it does
            spring.SendMessage("SetPropertyPanel");
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            var form = Object.Instantiate(SpringForm(prefabs));      // as the spring opens its form
            GameObject formObj = form.gameObject;
            Engine.Run(1);

            form.gmeContent.transform.GetChild(2).Find("InputField").GetComponent<InputField>().text = "25";   // k
            form.OnButtonOkClick();
            Engine.Run(1);

            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(25.0, labObj.dNewtonDatas[0]);
            Assert.False(formObj);                                   // closed
        }

        // A number row that may be left empty (the DC bell's rated current) takes its own typed
        // value on Apply.
        [Fact]
        public void NumberRowThatMayBeEmptyTakesItsTypedValue()
        {
            Engine.Reset();
            Lab3D.propertySets.Clear();
            Lab3D.propertySets.Add(new PropertySet { strName = "R:", strType = "FLT", fProperty = 10f, isStrCannotEmpty = true });
            Lab3D.propertySets.Add(new PropertySet { strName = "I:", strType = "FLT", fProperty = 0.5f });
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            var form = Object.Instantiate(SpringForm(prefabs));
            form.labObj = new LabObjectOptics { showName = "Bell" };
            Engine.Run(1);

            form.gmeContent.transform.GetChild(1).Find("InputField").GetComponent<InputField>().text = "0.8";
            Assert.True(form.OnApply());

            Assert.Equal(10f, Lab3D.propertySets[0].fProperty);
            Assert.Equal(0.8f, Lab3D.propertySets[1].fProperty);
        }

        [Fact]
        public void ResistorPanelsNewResistanceGoesIntoTheCircuitOnApply()
        {
            ElectricsRig.NewScene();
            Lab3D.propertySets.Clear();
            var cell = ElectricsRig.Cell(3f, 0f);
            var resistor = ElectricsRig.Resistor(3f);
            ElectricsRig.Wire(cell, 0, resistor, 0);
            ElectricsRig.Wire(resistor, 1, cell, 1);
            Engine.Run(5);
            Assert.Equal(1f, System.Math.Abs(resistor.cells[0].i), 3);

            resistor.SendMessage("SetPropertyPanel");
            Assert.Equal(3f, Lab3D.propertySets[1].fProperty);        // its resistance
            Lab3D.propertySets[1].fProperty = 6f;
            resistor.SendMessage("ApplyPropertyPanel");
            Engine.Run(5);

            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(0.5f, System.Math.Abs(resistor.cells[0].i), 3);
            Assert.Equal(6f, resistor.labObj.floatDates[0]);          // and into what is saved
        }
    }
}
