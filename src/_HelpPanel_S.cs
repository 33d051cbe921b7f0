/*
 * Shows one titled help video at a time: Start picks index 0, and next, previous and button clicks
 * all go through ChangeHelpVideo, which sets the title, clip and curNum together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class _HelpPanel_S : MonoBehaviour
{
    public string[] helpTexts; //帮助视频标题
    public VideoClip[] videos; //视频片段
    public Text title; //标题
    public VideoPlayer videoPlayer;//视频播放组件
    public int curNum;//当前视频ID

    void Start()
    {
        ChangeHelpVideo(0);//初始化视频播放
    }

    void Update()
    {

    }

    //切换更改帮助视频
    public  void ChangeHelpVideo(int i)
    {
        // Indices outside either array are ignored and curNum stays put, so with 3 videos, Next
        // from index 2 does nothing.
        if (i < 0)
        {
            return;
        }
        if (i > videos.Length - 1)
        {
            return;
        }
        if (i > helpTexts.Length - 1)
        {
            return;
        }
        title.text = helpTexts[i];
        videoPlayer.clip = videos[i];
        curNum = i;
    }

    //下一个视频
    public void NextHelpVideo()
    {
        ChangeHelpVideo(curNum + 1);
    }

    //上一个视频
    public void PreviousHelpVideo()
    {
        ChangeHelpVideo(curNum - 1);
    }


    //播放当前对应额视频
    public void SelectSelfHelpVideo()
    {
        // The clicked button's sibling position is the video index, so buttons must be ordered
        // like the videos.
        ChangeHelpVideo(EventSystem.current.currentSelectedGameObject.transform.GetSiblingIndex());
    }

    public void OnCloseButtonClick()
    {
        // Start runs only once, so reopening the panel keeps the last chosen video.
        gameObject.SetActive(false);
    }
}
