// The teacher's UI: the main menu's blank-screen and screenshot toggles follow the permission mask
// and the blank screen, and the photo panel's buttons show the save steps.
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using OBRORIO.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class TeacherUITests
    {
        [Fact]
        public void MainMenuFollowsPermissionsAndTheBlankScreen()
        {
            Reset();
            SceneManager.LoadScene(OBRORIO_ID._Loading);
            Engine.Frame();
            OBRORIO_UIMain main = null;
            OBRORIO_UIState state = TeacherUI(ui =>
            {
                main = Add<OBRORIO_UIMain>(ui, OBRORIO_UIScript.UI_Main);
                GameObject menu = Add<OBRORIO_UITweener>(main.gameObject, OBRORIO_Path.UI_Main_Menu_Main).gameObject;
                Add<OBRORIO_Toggle>(menu, OBRORIO_Path.UI_Main_Menu_Main_BlankScreen);
                Add<OBRORIO_Toggle>(menu, OBRORIO_Path.UI_Main_Menu_Main_Screenshot);
                Add<OBRORIO_UIRecord>(ui, OBRORIO_UIScript.UI_Record);
            });
            Object.DontDestroyOnLoad(state.transform.root.gameObject);
            StartIEM(OBRORIO_Utility.UserType.Server);
            try
            {
                // Outside a lesson both toggles are off.
                Assert.True(RunUntil(() => !main.UI_BlankScreen.Interactable));
                Assert.False(main.UI_Screenshot.Interactable);

                // In a lesson, the roster's mask (455) grants the blank screen but not screenshots.
                SceneManager.LoadScene("phy_zenvano_001");
                Assert.True(RunUntil(() => main.UI_BlankScreen.Interactable));
                Assert.False(main.UI_Screenshot.Interactable);

                main.OpenBlankScreen();
                Assert.True(OBRORIO_Server.ServerInfo.IsBlankScreen);
                Assert.True(main.UI_BlankScreen.IsOpen);
                main.CloseBlankScreen();
                Assert.False(main.UI_BlankScreen.IsOpen);
            }
            finally
            {
                OBRORIO_Server.ServerInfo.IsBlankScreen = false;
                NetSDKManager.destroyNetworkThread();
            }
        }

        [Fact]
        public void PhotoButtonsShowTheSaveStepsAndTheImageCount()
        {
            Reset();
            var go = new GameObject("Photo");
            GameObject saveCancel = At(go, OBRORIO_Path.UI_Photo_Buttons_SaveCancel);
            GameObject reminder = At(go, OBRORIO_Path.UI_Photo_Buttons_SaveReminder);
            Text info = Add<Text>(reminder, "Info");
            GameObject disabled = At(go, OBRORIO_Path.UI_Photo_Buttons_DisabledBtn);
            Text count = Add<Text>(go, OBRORIO_Path.UI_Photo_Buttons_ImageReminder);
            var buttons = go.AddComponent<OBRORIO_UIPhotoButtons>();

            buttons.UpdataCurret(3, 10);
            Assert.Equal("3/10", count.text);
            buttons.ShowSaveCancel();
            Assert.True(saveCancel.activeSelf && disabled.activeSelf);
            buttons.ShowSaveReminder("Saved");
            Assert.False(saveCancel.activeSelf);
            Assert.Equal("Saved", info.text);
            Assert.True(reminder.activeSelf);
            // The message closes after WaitTimeCloseReminder seconds and the other buttons unlock.
            Engine.RunFor(buttons.WaitTimeCloseReminder + 0.5f);
            Assert.False(reminder.activeSelf);
            Assert.False(disabled.activeSelf);
        }

        [Fact]
        public void AShownMenuHidesAgain()
        {
            Reset();
            var menu = new GameObject("Menu");
            var tween = menu.AddComponent<CydaLin.Tween.Tweener>();
            tween.duration = 0.1f;
            tween.enabled = false;
            var tweener = menu.AddComponent<OBRORIO_UITweener>();
            Engine.Frame();

            tweener.SetActive(true);
            Engine.Run(20);
            Assert.True(menu.activeSelf);
            // Hiding plays the show backwards and puts the menu away at its beginning.
            tweener.SetActive(false);
            Engine.Run(20);
            Assert.False(menu.activeSelf);
        }

        [Fact]
        public void ClickingTheTopStarLowersTheLessonsRating()
        {
            Reset();
            var register = new GameObject("Register").AddComponent<OBRORIO_UIClassRegister>();
            var row = new GameObject("Stars");
            row.transform.SetParent(register.transform);
            var stars = new OBRORIO_Toggle[5];
            for (int i = 0; i < stars.Length; i++)
                stars[i] = Add<OBRORIO_Toggle>(row, "Star" + i);
            Engine.Frame();
            row.AddComponent<OBRORIO_UIClassroomEffect>();   // its register is found in the parents
            Engine.Frame();                                    // every star starts lit

            var press = new UnityEngine.EventSystems.PointerEventData(null);
            stars[4].OnPointerDown(press);
            stars[4].OnPointerUp(press);
            stars[4].OnPointerClick(press);
            Assert.Equal(4, register.StarCount);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
