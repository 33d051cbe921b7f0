using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The lab's main menu (_CanvasMain_S): home, quit and the camera lock.</summary>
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
    }
}
