/*
 * Handles a draggable rod in a lesson scene. Start and ResetState hide every child under go_DianHe
 * and set value_FuDian to zero. Update treats layer 8 with Lab3D.mouseState 1 as held; once that
 * stops, it moves the rod to layer 0 and clears ShowLine.UseObj. A trigger with dianzhua2 sets
 * value_FuDian to -maxValue and turns off the colliders while the animation plays. A later trigger
 * with HanDian or BangJie shows the third marker and calls BangJieChu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lesson rod: rubbing against dianzhua2 charges it negatively, touching HanDian or BangJie while
/// charged hands off to the contact step on phy_zenvano_104.
/// </summary>
public class phy_zenvano_104_Bang : MonoBehaviour
{
    public Transform go_DianHe;
    public float value_FuDian;
    public float maxValue;

    bool isMoving = false;

    Animation am;

    Rigidbody rb;
    private void Start()
    {
        for (int i = 0; i < go_DianHe.childCount; i++)
        {
            go_DianHe.GetChild(i).gameObject.SetActive(false);
        }

        value_FuDian = 0;

        cd = GetComponents<Collider>();

        am = GetComponent<Animation>();

        isMoving = false;

        rb = GetComponent<Rigidbody>();
    }

    private void Update()
    {
        if (this.gameObject.layer == 8 && Lab3D.mouseState == 1) {
            isMoving = true;
        }
        else if (isMoving)
        {
            isMoving = false;
            this.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    private void FixedUpdate()
    {
        // Zeroing velocity every physics step stops collisions from leaving the rod drifting
        // between drags.
        rb.velocity = Vector3.zero;
    }

    public void QingChuDianHe() {
        for (int i = 0; i < go_DianHe.childCount; i++)
        {
            go_DianHe.GetChild(i).gameObject.SetActive(false);
        }

        value_FuDian = 0;
    }

    Collider[] cd;
    /// <summary>
    /// cd is filled in Start, so calling this before Start has run would dereference a null array.
    /// </summary>
    public void ResetState() {
        am.Stop();
       
        if (cd.Length > 0) {
            for (int i = 0; i < cd.Length; i++)
            {
                cd[i].enabled = true;
            }
        }
       
        this.transform.eulerAngles = Vector3.zero;
        transform.position = new Vector3(-0.4f,0.0382f,0);

        this.transform.Find("CubeDLY012").gameObject.SetActive(false);

        for (int i = 0; i < go_DianHe.childCount; i++)
        {
            go_DianHe.GetChild(i).gameObject.SetActive(false);
        }

        value_FuDian = 0;
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == phy_zenvano_104.instance.dianzhua2.name) {
            value_FuDian = -maxValue;

            this.gameObject.layer = 0;
            ShowLine.UseObj = null;
            ShowLine.ObjInHandforRay = null;

            if (cd.Length > 0) {
                foreach (var o in cd) {
                    o.enabled = false;
                }
            }

            transform.Find("CubeDLY012").gameObject.SetActive(false);
            am.Play();

            StartCoroutine(AnimationStop());
        }
        else if (other.gameObject.name == "HanDian" || other.gameObject.name == "BangJie") {
            // Does nothing when the lesson value is already -50 or the rod holds no value, e.g.
            // before it has touched dianzhua2.
            if (phy_zenvano_104.instance.value == -50f || this.value_FuDian == 0) {
                return;
            }

            // go_DianHe needs at least three children, or GetChild throws here.
            go_DianHe.GetChild(0).gameObject.SetActive(false);
            go_DianHe.GetChild(1).gameObject.SetActive(false);
            go_DianHe.GetChild(2).gameObject.SetActive(true);

            phy_zenvano_104.instance.BangJieChu();
        }
    }

    /// <summary>
    /// Four seconds after the trigger, the colliders come back on, so the rod can register the next
    /// trigger.
    /// </summary>
    IEnumerator AnimationStop() {
        yield return new WaitForSeconds(4);

        foreach (var o in cd)
        {
            o.enabled = true;
        }
    }

    /// <summary>
    /// These number the markers against child order: ShowDianHe1 shows child 2 and ShowDianHe3
    /// shows child 0.
    /// </summary>
    public void ShowDianHe1() {
        go_DianHe.GetChild(2).gameObject.SetActive(true);
    }
    public void ShowDianHe2()
    {
        go_DianHe.GetChild(1).gameObject.SetActive(true);
    }
    public void ShowDianHe3()
    {
        go_DianHe.GetChild(0).gameObject.SetActive(true);
    }


}
