/*
 * Manages a world-space menu canvas that Escape toggles, placed one unit in front of the main
 * camera when shown. Start and every level load bind the canvas to the main camera, and a level
 * load also hides it. The scroll buttons shift a target scroll value, which Update clamps to 0–1
 * before easing the scrollbar toward it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace OBRORIO
{
    public class OBRORIO_PlayerModeUI : OBRORIO_OBRORIO
    {
        [SerializeField]
        Canvas SingleCanvas;
        [SerializeField]
        Scrollbar scrollbar;
        [SerializeField]
        GameObject SceneRoot; //记录含场景的父物体。
        [SerializeField]
        float sceneCount;  //场景的数量
        [SerializeField]
        float targetValue; //滚动条用，记录目标位置
        [SerializeField]
        float scrollTime;
        bool IsShow;

        void Start()
        {
            targetValue = scrollbar.value;
            SingleCanvas.worldCamera = L_MainCamera.GetComponent<Camera>();
            if(SceneRoot)
                sceneCount = SceneRoot.transform.childCount;
        }

        public void OnLevelWasLoaded(int level)
        {
            SingleCanvas.worldCamera = L_MainCamera.GetComponent<Camera>();
            UnShowSingleUI();
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                IsShow = !IsShow;
                if (IsShow)
                    ShowSingleUI();
                else
                    UnShowSingleUI();
            }

            targetValue = Mathf.Clamp(targetValue, 0f, 1f);

            // The fixed factor moves the bar a share of the remaining gap each frame: with
            // scrollTime 0.1, a tenth per frame.
            scrollbar.value = Mathf.Lerp(scrollbar.value, targetValue, scrollTime);
        }

        public void ShowSingleUI()
        {
            //跟随主摄像机
            transform.position = L_MainCamera.transform.TransformPoint(0,0,1);
            Debug.Log(L_MainCamera.transform.eulerAngles);
            // Turns the canvas so its forward axis runs along the line from the camera to the
            // canvas.
            transform.rotation = Quaternion.LookRotation(transform.position - L_MainCamera.transform.position);
            SingleCanvas.gameObject.SetActive(true);
        }

        public void UnShowSingleUI()
        {
            // Resetting IsShow here means the next Escape press shows the menu again after a level
            // load has hidden it.
            IsShow = false;
            SingleCanvas.gameObject.SetActive(false);
        }

        /// <summary>
        /// 按钮事件，左平移
        /// </summary>
        public void scrollLeft()
        {
            if (sceneCount >= 4)
            {
                // Each step is 1/(sceneCount-3): with 7 scenes that is 0.25, so four presses cross
                // the whole bar. With fewer than 4 scenes, nothing scrolls.
                targetValue += 1f / (sceneCount - 3);
            }
        }
        /// <summary>
        /// 按钮事件，右平移
        /// </summary>
        public void scrollRight()
        {
            if (sceneCount >= 4)
            {
                targetValue -= 1f / (sceneCount - 3);
            }
        }
    }
}
