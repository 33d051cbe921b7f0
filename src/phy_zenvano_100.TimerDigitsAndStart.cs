/*
 * Drives a four-digit seven-segment timer readout and the start/stop toggle of a two-body
 * collision run. SetNumber splits a value into four digits and one decimal-point position, and
 * ShowNumber lights each digit's seven segments from the record_Numbers table. OnClickStartButton
 * works only when isKaiGuan is set. It either launches both rigidbodies from the slider speeds and
 * records their start x positions, or stops them, moves them back to those positions and clears
 * the readout, labels, flags and timers for the next run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 牛顿撞击碰撞(一维碰撞)
/// </summary>
public partial class phy_zenvano_100 : MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetNumber(float value)
    {
        // Values above 999.9 show their first four integer digits with no point lit; for example,
        // 1234.7 is truncated to 1234.
        if (value > 999.9f)
        {
            char[] chars = ((int)value).ToString().ToCharArray();
            ShowNumber(0, int.Parse(chars[0].ToString()));
            ShowNumber(1, int.Parse(chars[1].ToString()));
            ShowNumber(2, int.Parse(chars[2].ToString()));
            ShowNumber(3, int.Parse(chars[3].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
        else if (value > 99.99f)
        {
            // One decimal: 123.46 formats as "123.5". Index 3 is the point, so the digits come
            // from indexes 0, 1, 2 and 4, and point3 is lit.
            char[] chars = value.ToString("f1").ToCharArray();
            ShowNumber(0, int.Parse(chars[0].ToString()));
            ShowNumber(1, int.Parse(chars[1].ToString()));
            ShowNumber(2, int.Parse(chars[2].ToString()));
            ShowNumber(3, int.Parse(chars[4].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(true);
        }
        else if (value > 9.999f)
        {
            // Two decimals: 45.678 formats as "45.68". Index 2 is the point, so the digits are 4,
            // 5, 6 and 8, shown with point2.
            char[] chars = value.ToString("f2").ToCharArray();
            ShowNumber(0, int.Parse(chars[0].ToString()));
            ShowNumber(1, int.Parse(chars[1].ToString()));
            ShowNumber(2, int.Parse(chars[3].ToString()));
            ShowNumber(3, int.Parse(chars[4].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(true);
            point3.gameObject.SetActive(false);
        }
        else
        {
            // Three decimals: 3.1416 formats as "3.142" and index 1 is skipped. SetNumber(0) also
            // lands here and shows 0.000 with point1.
            char[] chars = value.ToString("f3").ToCharArray();
            ShowNumber(0, int.Parse(chars[0].ToString()));
            ShowNumber(1, int.Parse(chars[2].ToString()));
            ShowNumber(2, int.Parse(chars[3].ToString()));
            ShowNumber(3, int.Parse(chars[4].ToString()));
            point1.gameObject.SetActive(true);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShowNumber(int count, int number)
    {
        // Child number count of go_Num_JiShi selects the digit, and its children 0 to 6 are the
        // seven segments. record_Numbers[number, i] holds whether segment i is lit for that digit.
        for (int i = 0; i <= 6; i++)
        {
            GameObject clone_Num = go_Num_JiShi.transform.GetChild(count).GetChild(i).gameObject;
            // SetActive is called only when a segment's current state differs from the one wanted.
            if (record_Numbers[number, i])
            {
                if (!clone_Num.activeSelf)
                {
                    clone_Num.SetActive(true);
                }
            }
            else if (clone_Num.activeSelf)
            {
                clone_Num.SetActive(false);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnClickStartButton()
    {
        // When isKaiGuan is false, the prompt is shown and isStart is left unchanged.
        if (isKaiGuan == false)
        {
            KaiGuanTurnOnTiShi();
            return;
        }
        else
        {
            isStart = !isStart;
        }
        if (isStart)//true
        {
            leftBoxCollider.enabled = true;
            rightBoxCollider.enabled = true;
            leftDown.GetComponent<MeshCollider>().enabled = false;
            rightDown.GetComponent<MeshCollider>().enabled = false;
            startText.text = Lab3D.languagesDic["key_10012"];
            vrstartText.text = Lab3D.languagesDic["key_10012"];
            OnClickBiaoClearButton();
            // Table rows 1 to 4 alternate: odd rows receive m1 and even rows m2, both to two
            // decimals.
            for (int i = 1; i < 5; i++)
            {
                if (i % 2 == 1)
                {
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("f2");
                }
                else
                {
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("f2");
                }
            }
            // Speeds act along world x only, so a negative slider value sends a body to the left.
            leftRigid.velocity = Vector3.right * v1Slider.value;
            rightRigid.velocity = Vector3.right * v2Slider.value;
            v1Late = 0;
            v2Late = 0;
            // These start positions are what the stop branch moves both bodies back to.
            leftPengZhuangForwardPosX = left.position.x;
            rightPengZhuangForwardPosX = right.position.x;
            left.gameObject.tag = "PengZhuang";
            right.gameObject.tag = "PengZhuang";
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else//false
        {
            leftBoxCollider.enabled = false;
            rightBoxCollider.enabled = false;
            leftDown.GetComponent<MeshCollider>().enabled = true;
            rightDown.GetComponent<MeshCollider>().enabled = true;
            startText.text = Lab3D.languagesDic["key_10011"];
            vrstartText.text = Lab3D.languagesDic["key_10011"];
            // The positions must be restored before the recorded x values are overwritten with -10
            // further down.
            left.position = new Vector3(leftPengZhuangForwardPosX, left.position.y, left.position.z);
            right.position = new Vector3(rightPengZhuangForwardPosX, left.position.y, left.position.z);
            leftText1.text = string.Format("v1=");
            leftText2.text = string.Format("v1'=");
            rightText1.text = string.Format("v2=");
            rightText2.text = string.Format("v2'=");
            leftText1.gameObject.SetActive(false);
            leftText2.gameObject.SetActive(false);
            rightText1.gameObject.SetActive(false);
            rightText2.gameObject.SetActive(false);
            SetNumber(0);
            rightRigid.velocity = Vector3.zero;
            leftRigid.velocity = Vector3.zero;
            left.gameObject.tag = "Untagged";
            right.gameObject.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            // The -10 positions and the flag values put the recording state back to its pre-run
            // values, so the next start records fresh collision data.
            leftPengZhuangForwardPosX = -10;
            rightPengZhuangForwardPosX = -10;
            leftPengZhuangBackPosX = -10;
            rightPengZhuangBackPosX = -10;
            isPengZhuang = false;
            leftNoRecordAfter = true;
            rightNoRecordAfter = true;
            leftNoRecordBefore = true;
            rightNoRecordBefore = true;
            isFirstCollision = true;
            isRecordT11 = false;
            isRecordT12 = false;
            isRecordT21 = false;
            isRecordT22 = false;
            t11 = 0;
            t12 = 0;
            t21 = 0;
            t22 = 0;
        }
    }
}
