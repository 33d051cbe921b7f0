using System.IO;
using UnityEngine;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The electric lab's shared settings as a .tle file carries them (ElectricsCommon.Save/Load).</summary>
    [Collection("Unity")]
    public class ElectricsSettingsTests
    {
        [Fact]
        public void SettingsSavedAreTheSettingsLoaded()
        {
            ElectricsCommon.discoveryNotes.Init();
            ElectricsCommon.discoveryNotes.strTitle = "Ohm";
            ElectricsCommon.colWire = new Color(0.1f, 0.2f, 0.3f, 0.4f);
            ElectricsCommon.fWidthWire = 3.5f;
            ElectricsCommon.iDirectIShowType = 1;
            ElectricsCommon.strBackgroundType = "sky";
            var stream = new MemoryStream();
            ElectricsCommon.Save(new BinaryWriter(stream));

            ElectricsCommon.colWire = Color.black;
            ElectricsCommon.fWidthWire = 1f;
            ElectricsCommon.iDirectIShowType = 0;
            ElectricsCommon.strBackgroundType = "";
            ElectricsCommon.discoveryNotes.strTitle = "";
            stream.Position = 0;
            ElectricsCommon.Load(new BinaryReader(stream));

            Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 0.4f), ElectricsCommon.colWire);
            Assert.Equal(3.5f, ElectricsCommon.fWidthWire);
            Assert.Equal(1, ElectricsCommon.iDirectIShowType);
            Assert.Equal("sky", ElectricsCommon.strBackgroundType);
            Assert.Equal("Ohm", ElectricsCommon.discoveryNotes.strTitle);
            Assert.Equal(stream.Length, stream.Position);
        }
    }
}
