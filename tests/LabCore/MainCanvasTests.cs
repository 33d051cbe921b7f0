using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The lab's main menu (_CanvasMain_S): home, quit, the camera lock, its hints, the display modes and the screenshot.</summary>
    [Collection("Unity")]
    public class MainCanvasTests
    {
        static _CanvasMain_S MainCanvas()
        {
            Engine.Reset();
            Lab3D.Init();
            CameraMain_S.IsChange = false;
            GameObject canvas = new GameObject("CanvasMain");
            _CanvasMain_S main = canvas.AddComponent<_CanvasMain_S>();
            main.isModuleOpened = true;                  // as the end of its Start leaves it
            return main;
        }

        /// <summary>The canvas as the lab scene holds it, started: its hints, logo, display-mode panel and the camera.</summary>
        internal static _CanvasMain_S StartedCanvas()
        {
            Engine.Reset();
            Lab3D.Init();
            CameraMain_S.IsChange = false;
            CameraMain_S.Is3D = false;
            CameraMain_S.IsVR = false;
            new GameObject("CameraMain", typeof(Camera)).AddComponent<CameraMain_S>();
            new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster));   // the lab's UI canvas
            GameObject canvas = new GameObject("CanvasMain", typeof(RectTransform));
            canvas.SetActive(false);
            _CanvasMain_S main = canvas.AddComponent<_CanvasMain_S>();
            GameObject Hint(string name)
            {
                GameObject hint = new GameObject(name);
                new GameObject("Text").AddComponent<Text>().transform.SetParent(hint.transform);
                return hint;
            }
            main.gmeHintHome = Hint("HintHome");
            main.gmeHintInitCamera = Hint("HintInitCamera");
            main.gmeHintInitBlackboard = Hint("HintInitBlackboard");
            main.gmeHintLockCamera = Hint("HintLockCamera");
            main.gmeHint3D_VR = Hint("Hint3D_VR");
            main.gmeHintScreenCapture = Hint("HintScreenCapture");
            main.gmeHintScreenRecord = Hint("HintScreenRecord");
            main.gmeHintAbout = Hint("HintAbout");
            main.gmeHintQuit = Hint("HintQuit");
            main.gmeHintMain = Hint("HintMain");
            main.gmeHint3D = Hint("Hint3D");
            main.gmeHintVR = Hint("HintVR");
            main.gmeHintDrawingBoard = Hint("HintDrawingBoard");
            main.gmeImageLogoDemo = new GameObject("LogoDemo", typeof(RectTransform));
            main.gmeImageLogoDemo.AddComponent<Image>().sprite = Sprite.Create(new Texture2D(120, 40), new Rect(0, 0, 120, 40), Vector2.zero);
            main.gmeImageLogoZenvoBex = new GameObject("LogoZenvoBex");
            main.BiaoDian = new GameObject("BiaoDian");
            new GameObject("模型设置窗口").transform.SetParent(canvas.transform);
            canvas.SetActive(true);
            Engine.Run(1);
            return main;
        }

        static Button ButtonWithSprite(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            Button button = go.AddComponent<Button>();
            go.AddComponent<Image>().sprite = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
            return button;
        }

        [Fact]
        public void HomeLeavesTheLabForTheStartMenu()
        {
            _CanvasMain_S main = MainCanvas();
            Lab3D.labObjs.Add(new Lab3D.LabObject { name = "cart", gmeObj = new GameObject("cart") });

            main.OnHomeClick();
            Engine.Run(1);

            Assert.Empty(Lab3D.labObjs);
            Assert.Equal("StartMenu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void QuitResetsTheKeptScreenSettingsAndAsksToQuit()
        {
            _CanvasMain_S main = MainCanvas();
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("LED", 7);
            PlayerPrefs.SetInt("SUOPING", 5);

            CameraMain_S.IsChange = true;                // while the display mode changes: nothing
            main.Quit();
            Assert.False(Engine.QuitRequested);
            Assert.Equal(7, PlayerPrefs.GetInt("LED"));

            CameraMain_S.IsChange = false;
            main.Quit();
            Assert.True(Engine.QuitRequested);
            Assert.Equal(0, PlayerPrefs.GetInt("LED"));
            Assert.Equal(900, PlayerPrefs.GetInt("SUOPING"));
            Assert.False(PlayerPrefs.HasKey("LEDCACHE"));   // not there before, not made
        }

        [Fact]
        public void CameraLockTogglesWithItsButtonPicture()
        {
            _CanvasMain_S main = MainCanvas();
            Button lockButton = ButtonWithSprite(main.gameObject, "缩放锁定按钮");
            Button unlocked = ButtonWithSprite(main.gameObject, "缩放解锁按钮");
            Button locked = ButtonWithSprite(main.gameObject, "锁定按钮");

            main.OnCameraLockClick();
            Assert.True(Lab3D.isCameraLocked);
            Assert.Same(locked.GetComponent<Image>().sprite, lockButton.GetComponent<Image>().sprite);

            main.OnCameraLockClick();
            Assert.False(Lab3D.isCameraLocked);
            Assert.Same(unlocked.GetComponent<Image>().sprite, lockButton.GetComponent<Image>().sprite);
            Assert.False(Engine.QuitRequested);
        }

        [Fact]
        public void StartGivesEachHintItsTextAndAPointerAtRestShowsIt()
        {
            _CanvasMain_S main = StartedCanvas();
            Assert.Empty(Engine.Exceptions);
            Assert.Equal("CanvasMain_S", main.name);
            Assert.Equal(new Vector2(120, 40), main.gmeImageLogoDemo.GetComponent<RectTransform>().sizeDelta);
            Assert.Equal("截屏", main.gmeHintScreenCapture.GetComponentInChildren<Text>(true).text);
            Assert.Equal("打开绘图板", main.gmeHintDrawingBoard.GetComponentInChildren<Text>(true).text);

            main.OnButtonHomeEnter();
            Engine.RunFor(0.4f);
            Assert.False(main.gmeHintHome.activeSelf);               // not yet half a second
            Engine.RunFor(0.2f);
            Assert.True(main.gmeHintHome.activeSelf);
            Assert.Equal("返回初始菜单", main.gmeHintHome.GetComponentInChildren<Text>().text);
            main.OnButtonHomeExit();
            Assert.False(main.gmeHintHome.activeSelf);
        }

        [Fact]
        public void HeadsetChoiceTakesTheCameraToHeadsetModeAndDesktopChoicePutsItsOrderBack()
        {
            _CanvasMain_S main = StartedCanvas();
            Camera camera = GameObject.Find("CameraMain").GetComponent<Camera>();
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            GameObject Prefab(string path, GameObject parent)
            {
                GameObject go = new GameObject(Path.GetFileName(path), typeof(Camera));
                go.transform.SetParent(parent.transform);
                UnityEngine.StandIn.Assets.Add(path, go);
                return go;
            }
            Prefab("UI_Cameral", prefabs);
            Prefab("MainCamera_S", prefabs);
            Prefab("LeftEyeAnchor", Prefab("System/VR_Head", prefabs));
            GameObject panel = main.gmePanelShowModels;
            GameObject events = new GameObject("EventSystem", typeof(StandaloneInputModule));

            main.OnShowModelSettingClick();
            Assert.True(panel.activeSelf);
            main.SetShowModel_VR();
            Assert.False(panel.activeSelf);
            Engine.Run(1);                                            // the headset rig comes a frame later
            Assert.Empty(Engine.Exceptions);
            Assert.True(events.GetComponent<VRInputModule>().enabled);
            Assert.False(events.GetComponent<StandaloneInputModule>().enabled);
            Assert.True(CameraMain_S.IsVR);
            Assert.Equal("IPTN3D", Lab3D.showModel);
            Assert.Equal(-2f, camera.depth);                          // the headset eye draws over it
            Assert.Equal(1f, ShowLine.VR_Head.GetComponent<Camera>().depth);
            Assert.Equal(RenderMode.WorldSpace, GameObject.Find("Canvas").GetComponent<Canvas>().renderMode);

            main.SetShowModel_Normal();
            Assert.Equal("IPTNLab-IPTN3D", Lab3D.showModel);
            Assert.Equal(2f, camera.depth);
            Assert.Equal(-1f, ShowLine.VR_Head.GetComponent<Camera>().depth);

            LabSaveLoadTests.MessageBox();
            Lab3D.isVREnabled = false;                                // the mixed mode needs 3D and VR
            main.OnShowModelSettingClick();
            main.SetShowModel_MixA();
            Assert.Equal("IPTNLab-IPTN3D", Lab3D.showModel);
            Assert.False(panel.activeSelf);
            Assert.Equal("当前模式不支持4.3-3_5F状态下的模式切换", LabSaveLoadTests.Message());
        }

        [Fact]
        public void ScreenCaptureSavesAPictureToTheChosenFile()
        {
            _CanvasMain_S main = StartedCanvas();
            string file = Path.Combine(Path.GetTempPath(), "capture-" + Guid.NewGuid().ToString("N") + ".jpg");
            try
            {
                main.OnScreenCaptureClick();                          // no file chosen: nothing saved
                Engine.Run(2);
                Assert.False(File.Exists(file));

                Environment.SetEnvironmentVariable(WinDll.Setting, file);
                main.OnScreenCaptureClick();
                Engine.Run(2);
                byte[] png = File.ReadAllBytes(file);
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
                Assert.Equal(-3000000f, Lab3D.mouseX);                // the pointer moved off so no hint is in the picture
                Assert.Empty(Engine.Exceptions);
            }
            finally
            {
                Environment.SetEnvironmentVariable(WinDll.Setting, null);
                File.Delete(file);
            }
        }
    }
}
