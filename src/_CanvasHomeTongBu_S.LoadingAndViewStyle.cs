/*
 * Drives a home-screen canvas: it restarts an external process, animates a progress bar while a
 * scene loads in the background, and switches between two browsing layouts. StartLoading holds
 * scene activation until the displayed percentage reaches 100, then activates the scene and starts
 * Lab3DInit. ChnageStyle swaps panels and copies the search text between the two input fields, and
 * in layout 0 it replays the last category handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using zSpace.Core;

public partial class _CanvasHomeTongBu_S : MonoBehaviour {

	public void BackUPChoose(){
		string str = Application.dataPath;
		string proccess = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(195796);
		// The position of the looked-up separator cuts the data path down to its parent prefix, to
		// which another looked-up name is appended before starting the process.
		int i = str.LastIndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15384));
		Process[] processes = Process.GetProcessesByName(proccess);
		for (int j = 0; j < processes.Length; j++) 
		{
			// CloseMainWindow asks each matching process to close its main window rather than
			// forcing it to exit.
			processes[j].CloseMainWindow();
		}
		Process.Start(str.Substring(0,i)+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(195828));
    }

	IEnumerator StartLoading(){
		AsyncOperation async = SceneManager.LoadSceneAsync(Phy_Zenvano_Labs.currentScene);
		// While activation is held back, Unity stops reporting progress at 0.9, so the loop below
		// waits for 0.9 and not 1.0.
		async.allowSceneActivation = false;
		//加载新场景加载
		while(async.progress < 0.9f)
		{
			toProgress = (int)(async.progress*100);
			// Moves the shown value toward the real one at 100 units per second, e.g. a progress
			// of 0.45 gives a toProgress of 45.
			while(displayProgress < toProgress)
			{
				displayProgress += Time.deltaTime*100;
				showPercent(displayProgress);
				yield return new WaitForEndOfFrame();
			}
			yield return null;
		}

		//加载场景开始渲染加载
		toProgress = 100;
		while (displayProgress < toProgress)
		{
			// At 2000 units per second the value can pass 100 (99 + 2000 × 0.016 = 131).
			// showPercent clamps only the text.
			displayProgress+= Time.deltaTime*2000;
			showPercent(displayProgress);
			yield return new WaitForEndOfFrame();
		}

		async.allowSceneActivation = true;
		StartCoroutine(Lab3DInit());
		yield return async;
	}

	void showPercent(float displayProgress){
		slidrValue.gameObject.SetActive (true);

		// The slider is set before the clamp, mapping 0–100 to 0–1.
		slidrValue.value = displayProgress * 0.01f;

		if (displayProgress > 100){
			displayProgress = 100;
		}
		textValue.text = Lab3D.languagesDic [JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(195870)] + displayProgress.ToString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11728)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(51810);
	}

	public void ChnageStyle(int i){    //对应分类模式按钮
		_style = i;//选择模式的时候调用。
        refresh = true;
        if (i == 0)
        {
            PanelCenter[0].SetActive(false);
            Btn[0].SetActive(false);
            PanelCenter[1].SetActive(true);
            Btn[1].SetActive(true);
            seachInput_Pic.gameObject.SetActive(true);
            gmePanelItems.SetActive(false);
            seachInput_Pic.text = seachInput_Text.text;
            // Refills the list for the remembered category. Values outside 0–12 change nothing.
            switch (LastBtn)
            {
                case 0:
                    OnQuanBuDown();
                    break;
                case 1:
                    OnLiYuWuTiPingHengDown();
                    break;
                case 2:
                    OnDongLiangDown();
                    break;
                case 3:
                    OnGuangXueDown();
                    break;
                case 4:
                    OnReXueDown();
                    break;
                case 5:
                    OnDianCiXueDown();
                    break;
                case 6:
                    OnZhiXianYunDongDown();
                    break;
                case 7:
                    OnQuXianYunDongDown();
                    break;
                case 8:
                    OnNiuDunYunDongDingLvDown();
                    break;
                case 9:
                    OnGongHeJiXieNengDown();
                    break;
                case 10:
                    OnJiXieZhenDongJiXieBoDown();
                    break;
                case 11:
                    OnYuanZiWuLiDown();
                    break;
                case 12:
                    OnQiTaDown();
                    break;
                default:
                    break;
            }
            // Restores the saved scroll position after the list is refilled.
            gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = Pic_sliderNum;
        }
        else if (i == 1)
        {
            PanelCenter[0].SetActive(true);
            Btn[0].SetActive(true);
            PanelCenter[1].SetActive(false);
            Btn[1].SetActive(false);
            seachInput_Pic.gameObject.SetActive(false);
            seachInput_Text.text = seachInput_Pic.text;
        }
	}

    static _CanvasHomeTongBu_S(){
        // This call runs before the static defaults below are assigned.
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.AJIMOCozol95Q ();
        Pic_sliderNum = 1;
        _style = 1;
        }

}
