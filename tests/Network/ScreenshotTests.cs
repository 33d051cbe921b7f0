// A student's screenshots reach the teacher: the list of them, then one image, over loopback TCP.
using System.IO;
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class ScreenshotTests
    {
        [Fact]
        public void TeacherListsAndFetchesAStudentsScreenshot()
        {
            string shots = Path.Combine(Path.GetTempPath(), "obrorio-shots-" + Path.GetRandomFileName());
            Directory.CreateDirectory(shots);
            File.WriteAllBytes(Path.Combine(shots, "Tablica20261214_0.png"), new byte[] { 137, 80, 78, 71, 1, 2, 3 });
            NetSDKManager.imagePath = shots;
            NetSDKManager.downloadPath = Path.Combine(shots, "teacher");
            try
            {
                // Choosing the student in the class list lists its screenshots.
                OBRORIO.UI.OBRORIO_UIState state = LogIn();
                state.CurSelectClient = OBRORIO_Server.ServerInfo.Cliens[2];
                Assert.True(RunUntil(() => state.UIThumb.Thumbs.Count == 1));
                Assert.Equal("Tablica20261214_0.png", state.UIThumb.Thumbs[0]);

                string name = null, path = null;
                bool isSource = false;
                OBRORIO_Server.StartLoadImage("127.0.0.1", "Tablica20261214_0.png", (n, p, s) => { name = n; path = p; isSource = s; });
                Assert.True(RunUntil(() => path != null));
                Assert.Equal("Tablica20261214_0.png", name);
                Assert.True(isSource);
                Assert.Equal(new byte[] { 137, 80, 78, 71, 1, 2, 3 }, File.ReadAllBytes(path));
            }
            finally
            {
                NetSDKManager.destroyNetworkThread();
                Directory.Delete(shots, true);
            }
        }
    }
}
