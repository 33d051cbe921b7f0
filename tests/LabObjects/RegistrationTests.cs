using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.LabObjects.ElectricsRig;

namespace Tests.LabObjects
{
    /// <summary>
    /// A lab object registers itself in Awake (its LabObject in Lab3D.labObjs, kept on the desk by
    /// its limits), and what it keeps in its saved state goes through LabObject's Save and Load.
    /// </summary>
    [Collection("Unity")]
    public class RegistrationTests
    {
        [Fact]
        public void DeviceRegistersInAwakeKeptOnTheDeskAndItsSavedStateLoadsBack()
        {
            NewScene();
            Lab3D.labScene.desktopMin = new Vector3(-1f, 0f, -2f);
            Lab3D.labScene.desktopMax = new Vector3(1f, 0.5f, 2f);
            var resistor = Device<_DianZu_DingZhi_S>("DianZu_DingZhi_S", 2, (go, r) => go.AddComponent<TranslateControler>());
            Saved(resistor, 7.5f, 2f);
            Engine.Run(3);

            Lab3D.LabObject labObj = resistor.labObj;
            Assert.Contains(labObj, Lab3D.labObjs);
            Assert.Equal(resistor.gameObject.name, labObj.name);
            Assert.StartsWith("DianZu_DingZhi_S", labObj.name);
            Assert.Equal(2, labObj.limitPXType);                          // x kept between the desk's ends
            Assert.Equal(new Vector3(-1f, 0f, -2f), labObj.limitMinPosition);
            Assert.Equal(7.5f, resistor.cells[0].value);                  // the saved resistance is in the circuit

            resistor.transform.position = new Vector3(5f, 0.2f, 0f);      // dragged off the desk
            Engine.Run(1);
            Assert.Equal(1f, resistor.transform.position.x, 4);

            var stream = new MemoryStream();
            labObj.Save(new BinaryWriter(stream));
            stream.Position = 0;
            var loaded = new Lab3D.LabObject();
            loaded.Load(new BinaryReader(stream));
            Assert.Equal(labObj.name, loaded.name);
            Assert.Equal(labObj.floatDates, loaded.floatDates);
            Assert.Equal(labObj.intDates, loaded.intDates);
        }
    }
}
