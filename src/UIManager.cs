/*
 * Shows timed tip messages with an optional per-second countdown, and a pause view that freezes
 * game time. Awake publishes the component as the static Instance and caches its Canvas. Update
 * binds that canvas to the VR eye camera every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    //tips
    public GameObject TipsRoot;
    public Text tipsText;
    public Text timeText;

    public GameObject PauseView;

    private int time = 0;
    public static Canvas Ca;
    private void Awake()
    {
        Instance = this;
        // Ca is static, so only the first UIManager to wake caches its Canvas, and later instances
        // reuse it.
        if (Ca == null)
        {
            Ca = gameObject.GetComponent<Canvas>();
            Debug.Log(Ca.name);
           
        }
    }

    public void ShowTips(string content, int showTime, bool ifCountTime = false)
    {
        TipsRoot.SetActive(true);
        tipsText.text = content;
        time = showTime;
        if (ifCountTime)
        {
            ChangeTime();
        }
        else 
        {
            timeText.gameObject.SetActive(false);
        }
        Invoke("HideTips", showTime);
    }

    private void ChangeTime() 
    {
        timeText.gameObject.SetActive(true);
        timeText.text = string.Format("倒计时  {0}", time);
        // With time 3, this shows 3, 2, 1, 0 one second apart, then stops once time reaches -1.
        time--;
        if (time >= 0)
        {
            Invoke("ChangeTime", 1);

        }
    }

    void HideTips() 
    {
        TipsRoot.SetActive(false);
    }


    public void ShowPauseView(bool beShow) 
    {
       
        QuestionManager.Instance.OnPickoffOrOn(beShow);
       if (beShow)
        {
            // HideTips and ChangeTime are scheduled with Invoke, which runs on scaled time, so
            // they stall while paused.
            Time.timeScale = 0;
    ShowLine.SoftState = 1;
        }
        else 
        {
            Time.timeScale = 1;
    ShowLine.SoftState = 0;
        }
        PauseView.SetActive(beShow);
    }

    private void Update()
    {
        Ca.worldCamera = VRPlayerAgent.EyeCamera;
    }
}
