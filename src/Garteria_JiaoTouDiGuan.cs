/*
 * Animates a dropper. Filling squeezes the bulb (the x scale of JiaoTouUp) and raises the liquid
 * level, which is written to the liquid material's _Height property. Dispensing squeezes and
 * releases the bulb while pooled drop objects fly to a target point and the level falls with each
 * drop. Start caches the child transforms, tints the drop and liquid from waterMat, and clones the
 * drop template 50 times under ShuiDiParent. Both coroutines index those clones, so Start must run
 * before either public method. curHeight and targetHeight carry the level between filling and
 * dispensing, and targetHeight is set to height only when a fill finishes.
 */
using System;
using System.Collections;
using UnityEngine;

public class Garteria_JiaoTouDiGuan : MonoBehaviour
{
    Material yeMianMat;

    Transform jiaoTouUp;
    Transform jiaoTouDown;
    Transform yeMianTra;

    GameObject shuiDi;
    Transform shuiDiTra;

    [Header("吸液时液面最高高度")]
    public float height;
    [Header("液面当前高度")]
    public float curHeight;
    [Header("吸液时的速度")]
    public float xiYeSpeed;
    [Header("水的颜色，不拖拽则为清水")]
    public Material waterMat;

    bool isJiYaDiGuan;
    bool isXiYe = false;

    float targetHeight = 0;

    float yeMianSpeed;
    void Start()
    {
        jiaoTouUp = transform.Find("JiaoTouUp");
        jiaoTouDown = transform.Find("JiaoTouDown");
        yeMianTra= transform.Find("YeMianQiu");
        // Reading .material gives this renderer its own material instance, so setting _Height here
        // changes only this dropper's liquid.
        yeMianMat = yeMianTra.GetComponent<MeshRenderer>().material;
        shuiDi = transform.Find("ShuiDi").gameObject;
        // The template is hidden before cloning, so every clone starts inactive and shows only
        // when the dispense routine releases it.
        shuiDi.gameObject.SetActive(false);
        shuiDiTra = transform.Find("ShuiDiParent");

        // Divisor for the level speed while dispensing, so the level moves at most 0.1 per second
        // toward targetHeight.
        yeMianSpeed = 10;

        if (waterMat != null)
        {
            shuiDi.GetComponent<MeshRenderer>().material.color = waterMat.color;
            yeMianMat.color = waterMat.color;
        }

        //生成水池一段距离
        for (int i = 0; i < 50; i++)
        {
            GameObject.Instantiate(shuiDi, shuiDiTra);
        }
        yeMianMat.SetFloat("_Height", curHeight);



    }


    //点击地管吸液
    public void DiGuanXiYe( Action fun=null)
    {
        StartCoroutine(DiGuanXiYeIEnumerator(fun));

    }

    /// <summary>
    /// Phase one squeezes the bulb to x scale 1 at 5 per second while the level drains to 0 at 2.5
    /// times height per second, emptying in 0.4 s. Phase two eases the level up to height and the
    /// bulb back to 4, stopping within 0.003 of height.
    /// </summary>
    IEnumerator DiGuanXiYeIEnumerator(Action fun = null)
    {
        Vector3 jiaoTouDownScale = new Vector3(1, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);
        Vector3 jiaoTouUpScale = new Vector3(4, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);
        while (!isXiYe)
        {
            jiaoTouUp.localScale = Vector3.MoveTowards(jiaoTouUp.localScale, jiaoTouDownScale, Time.deltaTime * 5);
            curHeight = Mathf.MoveTowards(curHeight, 0, 2.5f * Time.deltaTime * height);
            yeMianMat.SetFloat("_Height", curHeight);
            if (jiaoTouUp.localScale.x - 1 < 0.1f)
            {
                isXiYe = true;
            }
            yield return new WaitForEndOfFrame();
        }
        while (height - curHeight > 0.003f && isXiYe)
        {
            curHeight = Mathf.Lerp(curHeight, height, xiYeSpeed * Time.deltaTime);
            yeMianMat.SetFloat("_Height", curHeight);
            jiaoTouUp.localScale = Vector3.Lerp(jiaoTouUp.localScale, jiaoTouUpScale, Time.deltaTime * xiYeSpeed);
            yield return new WaitForEndOfFrame();
        }
        // Snaps to exact values after the eased approach and records targetHeight as the starting
        // point for later dispensing.
        curHeight = height;
        targetHeight = height;
        isXiYe = false;
        yeMianMat.SetFloat("_Height", height);
        if (fun != null)
        {
            fun();
        }
    }

    /// <summary>
    /// 吸液放液
    /// </summary>
    public void JiYaDiGuan(int DotNum,Vector3 shuiDiTargetPos, Action fun = null, Action lastDropFun=null)
    {
        float jiaoTouSpeed;
        float shuiDiSpeed;
        // Counts below 1 do nothing, and a call made while the busy flag is set returns at once.
        if (DotNum >= 1)
        {
            if (isJiYaDiGuan == true)
            {
                return;
            }
            shuiDiSpeed = 0.5f;
            jiaoTouSpeed = 0;
            // Bulb speed is chosen so the squeeze lasts about as long as the drop releases. For 10
            // drops, 1/(9*0.05)*2 ≈ 4.44 per second covers 4 down to 2 in about 0.45 s, matching
            // nine 0.05 s intervals. For 3 drops, 1/(2*0.5) = 1 covers 4 down to 3 in 1 s,
            // matching two 0.5 s intervals.
            if (DotNum != 1)
            {
                if (DotNum > 5)
                {
                    if (DotNum <= 50)
                    {
                        if (DotNum > 20)
                        {
                            jiaoTouSpeed = 1.0f / ((DotNum - 1) * 0.05f) * 3;
                        }
                        else
                        {
                            jiaoTouSpeed = 1.0f / ((DotNum - 1) * 0.05f) * 2;
                        }
                    }
                }
                else
                {
                    jiaoTouSpeed = 1.0f / ((DotNum - 1) * 0.5f);
                }
            }
            else
            {
                jiaoTouSpeed = 5;
            }

            // Counts above 50 are clamped to 50 and use the bulb speed for 50 drops.
            if (DotNum > 50)
            {
                jiaoTouSpeed = 1.0f / ((50 - 1) * 0.05f) * 3;
                StartCoroutine(JiYaDiGuanIEnumerator(50, shuiDiTargetPos, fun, jiaoTouSpeed, shuiDiSpeed, lastDropFun));
            }
            else
            {
                StartCoroutine(JiYaDiGuanIEnumerator(DotNum, shuiDiTargetPos, fun, jiaoTouSpeed, shuiDiSpeed, lastDropFun));
            }
        }

    }


    IEnumerator JiYaDiGuanIEnumerator(int DotNum, Vector3 shuiDiTargetPos, Action fun, float jiaoTouSpeed, float shuiDiSpeed, Action lastDropFun = null)
    {
        yield return new WaitForSeconds(0.5f);

        int i = 0;
        float value = 0;

        float minScale = 0;
        // The bulb squeezes deeper for more drops: down to 3 for up to 5 drops, 2 for up to 20,
        // and 1 for up to 50.
        if (DotNum <= 5)
        {
            minScale = 3;
        }
        else if (DotNum <= 20)
        {
            minScale = 2;
        }
        else if (DotNum <= 50)
        {
            minScale = 1;
        }
        Vector3 jiaoTouDownScale = new Vector3(minScale, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);
        Vector3 jiaoTouUpScale = new Vector3(4, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);
        bool isDown = true;
        isJiYaDiGuan = true;

        // The loop runs until the bulb has hit its low point and returned to within 0.05 of 4, all
        // DotNum drops are released, and the last drop has reached the target.
        do
        {
            // value is the release timer. It resets to 0 every 0.05 s for more than 5 drops, or
            // every 0.5 s otherwise, and the release check treats that exact 0 as its signal.
            value += Time.deltaTime;
            if (DotNum > 5)
            {
                if (DotNum <= 50 && value > 0.05f)
                {
                    value = 0;
                }
            }
            else if (value > 0.5f)
            {
                value = 0;
            }

            if (isDown)
            {
                jiaoTouUp.localScale = Vector3.MoveTowards(jiaoTouUp.localScale, jiaoTouDownScale, Time.deltaTime * jiaoTouSpeed);
                if (jiaoTouUp.localScale.x - minScale < 0.1f)
                {
                    isDown = false;
                }
            }
            else
            {
                jiaoTouUp.localScale = Vector3.MoveTowards(jiaoTouUp.localScale, jiaoTouUpScale, Time.deltaTime * jiaoTouSpeed);
            }

            // The first drop is released on the first frame and each later one on a timer reset,
            // until DotNum drops are out.
            if (i == 0 || (i > 0 && i < DotNum && value == 0))
            {
                shuiDiTra.GetChild(i).gameObject.SetActive(true);
                i++;
                // Each release lowers targetHeight by a step that grows as the level gets low:
                // 0.001 above 0.11, 0.002 above 0.08, then about 0.0053.
                if (targetHeight > 0.11f)
                {
                    targetHeight -= 0.001f;
                }
                else if (targetHeight > 0.08f)
                {
                    targetHeight -= 0.002f;
                }
                else
                {
                    targetHeight -= 0.0053333333f;
                }
            }

            curHeight = Mathf.MoveTowards(curHeight, targetHeight, Time.deltaTime / yeMianSpeed);
            yeMianMat.SetFloat("_Height", curHeight);

            // Drops move at 0.5 units per second. A drop that reaches the target is hidden and
            // fires fun, and the drop at the last index also fires lastDropFun.
            for (int j = 0; j < DotNum; j++)
            {
                Transform shuiDiChild = shuiDiTra.GetChild(j);
                if (!shuiDiChild.gameObject.activeSelf)
                {
                    continue;
                }
                shuiDiChild.position = Vector3.MoveTowards(shuiDiChild.position, shuiDiTargetPos, Time.deltaTime * shuiDiSpeed);
                if (shuiDiChild.position == shuiDiTargetPos)
                {
                    shuiDiChild.gameObject.SetActive(false);
                    if (fun != null)
                    {
                        fun();
                    }
                    if (j == DotNum - 1)
                    {
                        if (lastDropFun != null)
                        {
                            lastDropFun();
                        }
                    }
                }
            }

            yield return new WaitForEndOfFrame();
        }
        while (isDown || !(4 - jiaoTouUp.localScale.x < 0.05f) || i != DotNum || shuiDiTra.GetChild(DotNum - 1).gameObject.activeSelf);

        jiaoTouUp.localScale = new Vector3(4, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);
        isJiYaDiGuan = false;
        // Drops go back to the parent's origin so the pool can be reused on the next call.
        for (int k = 0; k < DotNum; k++)
        {
            shuiDiTra.GetChild(k).localPosition = Vector3.zero;
        }

    }

}
