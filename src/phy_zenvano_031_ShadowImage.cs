/*
 * Each slot moves one shared marker, found by phy_zenvano_031.shadowTag and held in a static
 * field, onto itself, and writes its parent's name as an int into clearInt. A second click on the
 * same visible marker hides it and, after 0.3 s, sets clearInt to -1. The static showCount stops
 * that reset if any slot showed the marker in the meantime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves one shared marker image onto the clicked slot, toggling it off on a second click of the
/// same slot, and records the slot number in phy_zenvano_031.instance.clearInt.
/// </summary>
public class phy_zenvano_031_ShadowImage : MonoBehaviour
{

    public static Transform biaoImageTra;

    void Start()
    {
        canSetFalse = false;
        if (GameObject.Find(phy_zenvano_031.shadowTag) != null)
        {
            biaoImageTra = GameObject.Find(phy_zenvano_031.shadowTag).transform;
        }
    }

    void Update()
    {
        if (biaoImageTra == null)
        {
            // Retries the lookup every frame while Start found no marker.
            biaoImageTra = GameObject.Find(phy_zenvano_031.shadowTag).transform;
        }
    }

    public static bool canSetFalse;

    private static int showCount;

    public void BiaoShowImage()
    {
        // Unity's Vector3 == is approximate, so positions within about 1e-5 count as the same
        // slot.
        if (biaoImageTra.gameObject.activeSelf == true && biaoImageTra.position == transform.position)
        {
            biaoImageTra.gameObject.SetActive(false);
            StartCoroutine(SetMinus1());
        }
        else
        {
            canSetFalse = false;
            // A show within 0.3 s of a hide changes showCount, so the pending SetMinus1 sees a
            // mismatch and leaves the new clearInt alone.
            showCount++;
            StartCoroutine("SetActive");
            biaoImageTra.position = transform.position;
            // The parent's name must be an integer, or int.Parse throws FormatException.
            phy_zenvano_031.instance.clearInt = int.Parse(transform.parent.name);
        }
    }

    #region 协程
    //等一帧以后可以激活
    IEnumerator SetActive()
    {
        // The break makes this run once: activate at end of frame, then after 0.3 s set
        // canSetFalse.
        while (true)
        {
            //把标点图片激活
            yield return new WaitForEndOfFrame();
            biaoImageTra.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);

            canSetFalse = true;
            break;
        }
    }

    //设置为-1

    IEnumerator SetMinus1()
    {
        // Snapshot compared after the wait to detect any show in between.
        int count = showCount;
        yield return new WaitForSeconds(0.3f);
        //可以设置为-1
        if (count == showCount)
        {
            phy_zenvano_031.instance.clearInt = -1;
        }
    }
    #endregion
}
