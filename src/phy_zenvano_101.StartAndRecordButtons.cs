/*
 * Runs the start/stop toggle and the record button of a two-body collision experiment. A valid
 * start click gives both rigidbodies velocities from the sliders, saves their x positions and
 * swaps colliders and tags. The next click undoes these steps and resets the collision and timing
 * flags. The record button checks that the timing flags needed for the current slider setup are
 * set. It then fills table rows with mass, velocity, Σm·v, Σm·v² and Σv/m, computed before and
 * after from the sliders and from v1Late and v2Late.
 */
using UnityEngine;
using UnityEngine.UI;

//碰撞实验 
public partial class phy_zenvano_101 : MonoBehaviour
{
    //开始实验按钮触发的函数
    public void OnClickStartButton()
    {
        // Without isKaiGuan, the click only shows a prompt and leaves isStart and the scene
        // unchanged.
        if (!isKaiGuan)
        {
            KaiGuanTurnOnTiShi();
            return;
        }

        // The same button starts and ends a run: each valid click flips isStart, and its label
        // switches between the "over" and "start" entries.
        isStart = !isStart;
        if (isStart)
        {
            // During a run the box colliders are on and the MeshColliders on leftDown and
            // rightDown are off; stopping reverses both.
            leftBoxCollider.enabled = true;
            rightBoxCollider.enabled = true;
            leftDown.GetComponent<MeshCollider>().enabled = false;
            rightDown.GetComponent<MeshCollider>().enabled = false;
            startText.text = Lab3D.languagesDic["over"];
            vrstartText.text = Lab3D.languagesDic["over"];

            // Clears the table before the new run's mass cells are written.
            OnClickBiaoClearButton();

            // Rows 1 to 4 under child 3 alternate by parity: rows 1 and 3 get m1Slider, rows 2 and
            // 4 get m2Slider, each formatted to one decimal.
            for (int i = 1; i < 5; i++)
            {
                if (i % 2 == 1)
                {
                    this.panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("0.0");
                }
                else
                {
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("0.0");
                }
            }

            // Both bodies move along x at their slider speed; a negative slider value sends a body
            // toward -x.
            leftRigid.velocity = Vector3.right * v1Slider.value;
            rightRigid.velocity = Vector3.right * v2Slider.value;

            // v1Late and v2Late are cleared, so a record click shows 0.0 for any after-value that
            // has not changed since this start.
            v1Late = 0;
            v2Late = 0;

            // These saved x positions are where the stop branch moves the bodies back to.
            leftPengZhuangForwardPosX = left.position.x;
            rightPengZhuangForwardPosX = right.position.x;

            // The bodies are untagged during a run and tagged "PickUpable" again on stop;
            // UpdatePlayerAndPlayerControl is called after each change.
            left.gameObject.tag = "Untagged";
            right.gameObject.tag = "Untagged";

            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            leftBoxCollider.enabled = false;
            rightBoxCollider.enabled = false;
            leftDown.GetComponent<MeshCollider>().enabled = true;
            rightDown.GetComponent<MeshCollider>().enabled = true;
            startText.text = Lab3D.languagesDic["start"];
            vrstartText.text = Lab3D.languagesDic["start"];

            // Only x is restored; the bodies keep the y and z written here.
            left.position = new Vector3(leftPengZhuangForwardPosX, left.position.y, left.position.z);
            right.position = new Vector3(rightPengZhuangForwardPosX, left.position.y, left.position.z);

            leftText1.text = "Tiempo de velocidad antes del impacto";
            leftText2.text = "Tiempo de velocidad después del impacto";
            rightText1.text = "Tiempo de velocidad antes del impacto";
            rightText2.text = "Tiempo de velocidad después del impacto";
            leftText1.gameObject.SetActive(false);
            leftText2.gameObject.SetActive(false);
            rightText1.gameObject.SetActive(false);
            rightText2.gameObject.SetActive(false);

            SetNumber(0);

            rightRigid.velocity = Vector3.zero;
            leftRigid.velocity = Vector3.zero;

            left.gameObject.tag = "PickUpable";
            right.gameObject.tag = "PickUpable";

            Lab3D.UpdatePlayerAndPlayerControl();

            // All four position fields become -10, so the forward values hold a saved position
            // only between a start and the next stop.
            leftPengZhuangForwardPosX = -10;
            rightPengZhuangForwardPosX = -10;
            leftPengZhuangBackPosX = -10;
            rightPengZhuangBackPosX = -10;

            isPengZhuang = false;

            // These flags return to their starting values, and t11 to t22 go back to 0, ready for
            // the next run.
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

    public void  OnClickBiaoRecordButton()
    {
        // Three cases depend on which slider is zero. For example, v1=2 and v2=0 with equal
        // leftTiePianNum and rightTiePianNum needs only T11 and T22 recorded; unequal counts also
        // need T12.
        if (v1Slider.value != 0 && v2Slider.value == 0)
        {
            //右小车静止
            if (leftTiePianNum == rightTiePianNum)
            {
                if (!isRecordT11 || !isRecordT22)
                {
                    MissDataTiShi();
                    return;
                }
            }
            else
            {
                if (!isRecordT11 || !isRecordT12 || !isRecordT22)
                {
                    MissDataTiShi();
                    return;
                }
            }
        }
        else if (v1Slider.value == 0 && v2Slider.value != 0)
        {
            //左小车静止
            if (leftTiePianNum == rightTiePianNum)
            {
                if (!isRecordT12 || !isRecordT21)
                {
                    MissDataTiShi();
                    return;
                }
            }
            else
            {
                if (!isRecordT12 || !isRecordT21 || !isRecordT22)
                {
                    MissDataTiShi();
                    return;
                }
            }
        }
        else
        {
            // This branch also catches the case where both sliders are zero. It requires all four
            // NoRecord flags cleared and all four times recorded.
            if (leftNoRecordAfter || rightNoRecordAfter || leftNoRecordBefore || rightNoRecordBefore)
            {
                MissDataTiShi();
                return;
            }

            if (!isRecordT11 || !isRecordT12 || !isRecordT21 || !isRecordT22)
            {
                MissDataTiShi();
                return;
            }
        }

        // Mass cells are written again with the same odd/even pattern as at start.
        var n = 1;
        while (n < 5)
        {
            if (n % 2 == 1)
            {
                this.panelBody.GetChild(3).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("0.0");
            }
            else
            {
                this.panelBody.GetChild(3).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("0.0");
            }
            n++;
        }

        // Rows under child 5 hold v1 and v2 from the sliders (rows 1, 2), then v1Late and v2Late
        // (rows 3, 4).
        n = 1;
        while (n < 5)
        {
            if (n == 1)
            {
                this.panelBody.GetChild(5).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = v1Slider.value.ToString("0.0");
            }
            else if (n == 2)
            {
                this.panelBody.GetChild(5).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = v2Slider.value.ToString("0.0");
            }
            else if (n == 3)
            {
                this.panelBody.GetChild(5).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = v1Late.ToString("0.0");
            }
            else
            {
                this.panelBody.GetChild(5).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = v2Late.ToString("0.0");
            }
            n++;
        }

        // Momentum sums before and after; with m1=2, v1=3, m2=1, v2=0, row 1 shows 6.0.
        n = 1;
        while (n < 3)
        {
            if (n == 1)
            {
                this.panelBody.GetChild(7).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Slider.value + m2Slider.value * v2Slider.value).ToString("0.0");
            }
            else
            {
                this.panelBody.GetChild(7).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Late + m2Slider.value * v2Late).ToString("0.0");
            }
            n++;
        }

        // Sums m·v² with no factor of one half; the same example gives 2·3·3 + 0 = 18.0.
        n = 1;
        while (n < 3)
        {
            if (n == 1)
            {
                this.panelBody.GetChild(9).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Slider.value * v1Slider.value + m2Slider.value * v2Slider.value * v2Slider.value).ToString("0.0");
            }
            else
            {
                this.panelBody.GetChild(9).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Late * v1Late + m2Slider.value * v2Late * v2Late).ToString("0.0");
            }
            n++;
        }

        // Sums v/m for both bodies; the same example gives 3/2 + 0/1 = 1.5.
        n = 1;

        while (n < 3)
        {
            if (n == 1)
            {
                this.panelBody.GetChild(11).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = (v1Slider.value / m1Slider.value + v2Slider.value / m2Slider.value).ToString("0.0");

            }
            else
            {
                this.panelBody.GetChild(11).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>().text = (v1Late / m1Slider.value + v2Late / m2Slider.value).ToString("0.0");

            }
            n++;
        }
    }
}
