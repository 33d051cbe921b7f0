/*
 * Pauses the game while this component is enabled. Enabling sets the time scale to zero, puts Text
 * on the shared pause canvas and shows the canvas with a brightness controller. Disabling undoes
 * each of these steps. One frame after Start, it also reports a pause state when the lesson name
 * matches.
 */
using UnityEngine;
using System.Collections;

namespace Baidu.VR
{
    public class PauseOnEnable : MonoBehaviour
    {
        public float Brightness;
        public string Text;
        /// <summary>
        /// Set back to null on every disable, so each enable after a disable builds a new
        /// controller.
        /// </summary>
        protected Brightness.Controller brightnessCtrl;

        // Use this for initialization
        void Start()
        {
            this.StartCoroutine(this.DelayReport());
        }

        void OnEnable()
        {
            if (brightnessCtrl != null)
            {
                brightnessCtrl.Show(this.Brightness);
            }
            else
            {
                brightnessCtrl = new Brightness.Controller(this.Brightness);
            }

            // Zero stops scaled time until OnDisable sets the scale back to 1.
            Time.timeScale = 0;
            PauseCanvas.Instance.SetText(this.Text);
            PauseCanvas.Instance.Show();
        }

        void OnDisable()
        {
            if (brightnessCtrl != null)
            {
                brightnessCtrl.Hide();
            }
            brightnessCtrl = null;

            Time.timeScale = 1;
            if (PauseCanvas.IsInstanceValid)
            {
                PauseCanvas.Instance.Hide();
            }
        }

        IEnumerator DelayReport()
        {
            // Waits one frame before the singletons are read.
            yield return null;
            if (SocketClient.Instance.lessonName == "NewWarehouseLessons")
            {
                this.Report(2);
            }
        }

        /// <summary>
        /// Builds a JSON object with the type, lesson name, current scene and status, then sends it
        /// as a string through the socket client singleton.
        /// </summary>
        private void Report(int status)
        {
            string msg;
            LitJson.JsonData data = new LitJson.JsonData();
            data["type"] = "isPauseApp";
            data["lessonname"] = SocketClient.Instance.lessonName;
            data["lesson"] = SceneSwitch.Instance.GetCurSceneName();
            data["state"] = status;
            msg = data.ToJson();
            SocketClientSingleton.Instance.reportStatus(msg);
        }
    }
}
