/*
 * A clickable ball toggles its highlighted state and tracks it in a count shared by all instances.
 * While it is highlighted and the flash flag on phy_zenvano_017.instance is set, it swaps to the
 * highlight material. It also shows its label and two bars sized from its offset to zeroZero, and
 * writes a computed speed to both info panels. A 0.3 second coroutine blocks a second toggle right
 * after the first. When no ball is highlighted, both panels show a default string.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_017_VirtualBall : MonoBehaviour
{
    public Material virtualGaoliang;
    public Material old;
    public Transform zeroZero;
    public Transform InfoPanel;
    public Transform vrInfoPanel;
    public TextMesh text;
    Transform VirtualX;
    Transform VirtualY;

    /// <summary>
    /// Static, so every instance reads and changes the same number of highlighted balls.
    /// </summary>
    public static int gaoliangNum;
    public bool isgaoliang;
    public bool canChangeZenvanoLiang;

    void Start()
    {
        old = transform.GetChild(3).GetComponent<MeshRenderer>().material;
        VirtualX = transform.GetChild(1);
        isgaoliang = false;
        VirtualY = transform.GetChild(2);
        canChangeZenvanoLiang = true;


        text = transform.GetChild(0).GetChild(0).GetComponent<TextMesh>();
    }

    void Update()
    {
        // Once two balls are highlighted, the first highlighted ball to run Update while not on
        // layer 8 clears itself. Its decrement drops the count to 1, so any later ball fails this
        // test in the same frame.
        if (isgaoliang && gaoliangNum == 2 && gameObject.layer != 8)
        {
            isgaoliang = false;
            gaoliangNum--;
        }

        if (canChangeZenvanoLiang)
        {
            // A toggle needs the ball on layer 8 with mouseState 1. Moving the layer to 17 or 0
            // takes it off 8, so the same click cannot toggle it again.
            if (gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                if (!isgaoliang)
                {
                    gaoliangNum++;
                    isgaoliang = true;
                    gameObject.layer = 17;
                    ShowLine.UseObj = null;
                    canChangeZenvanoLiang = false;
                    StartCoroutine(SetCanChangeZenvanoLiangTrue());
                }
                else
                {
                    isgaoliang = false;
                    gaoliangNum--;
                    gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    canChangeZenvanoLiang = false;
                    StartCoroutine(SetCanChangeZenvanoLiangTrue());
                }
            }
        }
        else if (gameObject.layer == 8)
        {
            // During the cooldown, layer 8 is reset to 0 and ShowLine.UseObj is cleared, so no
            // toggle is queued.
            ShowLine.UseObj = null;
            gameObject.layer = 0;
        }

        if (isgaoliang && phy_zenvano_017.instance.isShowFlash)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            ((transform.GetChild(3)).GetComponent<MeshRenderer>()).material = virtualGaoliang;
            text.transform.gameObject.SetActive(true);
            VirtualX.gameObject.SetActive(true);
            VirtualY.gameObject.SetActive(true);
            InfoPanel.gameObject.SetActive(true);

            // The label values are the x offset and the downward y offset from zeroZero, each
            // multiplied by 100.
            text.text = string.Format(StorageManager.Instance.GetString(236764), (transform.position.x - zeroZero.position.x) * 100, (zeroZero.position.y - transform.position.y) * 100);
            VirtualX.localScale = new Vector3(VirtualX.localScale.x, (transform.position.x - zeroZero.position.x) * 10, VirtualX.localScale.z);
            VirtualY.localScale = new Vector3(VirtualY.localScale.x, (zeroZero.position.y - transform.position.y) * 10, VirtualY.localScale.z);

            //界面上信息显示
            if (zeroZero.position.y != transform.position.y)
            {
                // This is the horizontal offset divided by the fall time sqrt(2h/9.81). For
                // example, dx 0.5 and h 0.2 give t ≈ 0.202 and a speed of about 2.48.
                InfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(StorageManager.Instance.GetString(236798), (transform.position.x - zeroZero.position.x) / Mathf.Sqrt(2 * (zeroZero.position.y - transform.position.y) / 9.81f));
                vrInfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(StorageManager.Instance.GetString(236798), (transform.position.x - zeroZero.position.x) / Mathf.Sqrt(2 * (zeroZero.position.y - transform.position.y) / 9.81f));
            }
            else
            {
                ((InfoPanel.GetChild(0)).GetComponent<Text>()).text = string.Format(StorageManager.Instance.GetString(236858));
                vrInfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(StorageManager.Instance.GetString(236858));
            }
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
            text.transform.gameObject.SetActive(false);
            VirtualX.gameObject.SetActive(false);
            VirtualY.gameObject.SetActive(false);
            ((transform.GetChild(3)).GetComponent<MeshRenderer>()).material = old;
        }

        // With no ball highlighted, this overrides whatever text any ball wrote earlier in the
        // frame.
        if (gaoliangNum == 0)
        {
            InfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(StorageManager.Instance.GetString(236858));
            vrInfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(StorageManager.Instance.GetString(236858));
        }
    }

    IEnumerator SetCanChangeZenvanoLiangTrue()
    {
        // This cooldown is what stops a single held click from toggling the ball every frame.
        yield return new WaitForSeconds(0.3f);
        canChangeZenvanoLiang = true;
    }
}
