/*
 * Takes a screenshot when the camera manager reports a double click, if the client and the
 * screenshot UI both allow it, and passes the texture to the effect manager. Update watches for a
 * change of active scene and rebinds the handler.
 */
using OBRORIO.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBRORIO
{
    /// <summary>
    /// 截图组件：提供截图方法
    /// </summary>
    public class OBRORIO_C_Screenshot : OBRORIO_OBRORIO
    {

        //场景名
        private string sceneName;

        void Start()
        {
            DA_CameraManager.Inl.DoubleClick += OnScreenshot;
            // The cached name is what Update compares against to detect a scene change.
            sceneName = SceneManager.GetActiveScene().name;

        }
        void Update()
        {

            if (!sceneName.Equals(SceneManager.GetActiveScene().name))
            {
                sceneName = SceneManager.GetActiveScene().name;

                // 取消截图事件的绑定
                DA_CameraManager.Inl.DoubleClick = null;
                DA_CameraManager.Inl.DoubleClick += OnScreenshot;
            }
        }

        public void OnScreenshot()
        {
            // Both flags must be true; otherwise the double click is ignored and no texture is
            // taken.
            if (OBRORIO_Client.ClientInfo.IsScreenshot)
            {
                if (OBRORIO_UIScreenshot.CanScreenshot)
                {
                    Texture2D texture2D = DA_CameraManager.Inl.ScreenShot();
                    OBRORIO_Manager.Effect.SetScreenshotTexture2D(texture2D);
                }
            }
        }
    }
}
