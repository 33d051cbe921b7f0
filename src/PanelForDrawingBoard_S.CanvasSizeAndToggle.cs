/*
 * Nudges the drawing-board panel upward each late frame while its bottom marker is below y 0,
 * caches the parent canvas size across frames, and toggles the panel together with its paint
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Runtime.CompilerServices;    //禁止内联

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止内联
    private void LateUpdate()
    {
        //优化
        Vector3 vec3PositionBottom = gmeBottom.transform.position;
        // Repeats every frame until the bottom marker reaches y 0 or above.
        if (vec3PositionBottom.y < 0)
        {//距离底边的距离～～，，
            gameObject.transform.position = gameObject.transform.position + new Vector3(0, 10, 0); return;
        }

        // Each branch returns, so at most one caching step runs per frame; height follows a frame
        // later.
        if (this.fCanvasWidthOld == 0 || transform.parent.lossyScale.x != fLossyScaleOld)
        {
            this.fCanvasWidthOld = gameObject.transform.parent.GetComponent<RectTransform>().rect.width;
            this.fLossyScaleOld = transform.parent.lossyScale.x;

            return;
        }

        if (this.fCanvasHeightOld == 0)
        {
            this.fCanvasHeightOld = gameObject.transform.parent.GetComponent<RectTransform>().rect.height;
            // Width over height, e.g. 1920 / 1080 ≈ 1.78.
            this.fBiLiXYOld = this.fCanvasWidthOld / this.fCanvasHeightOld;

            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联
    public void OnClick_CanvasMain()//增加事件 点击Panel关闭此界面
    {
        if (this.gameObject.activeSelf)
        {
            OnButtonMouseClick();
            this.gameObject.SetActive(false);
            gmePanelForDrawingBoard_Paint.SetActive(false);
            // Only closing clears the shared Lab3D flag.
            Lab3D.isHasPanelShowSelected = false;
        }
        else
        {
            this.gameObject.SetActive(true);
            gmePanelForDrawingBoard_Paint.SetActive(true);
        }
    }
}
