using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The lab's lock (Lab3D.isUnlocked): only an activation text made for this moment opens it.</summary>
    [Collection("Unity")]
    public class LockTests
    {
        // Twelve numbers after a three-letter key: they decode to text that is not the current time.
        const string WrongText = "key/48/48/48/48/48/48/48/48/48/48/48/48";

        [Fact]
        public void WrongActivationTextLeavesTheLabLocked()
        {
            Engine.Reset();
            Lab3D.Init();
            Assert.False(Lab3D.isUnlocked);

            Lab3D.FunAA(WrongText);
            Assert.False(Lab3D.isUnlocked);

            GameObject camera = new GameObject("Camera");
            Lab3D.FunAW(WrongText, camera.AddComponent<Camera>());
            Assert.False(Lab3D.isUnlocked);
        }
    }
}
