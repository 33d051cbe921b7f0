using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles the shared marker square over the piece this component belongs to
/// and records the selected piece index on the main controller.
/// </summary>
public class phy_zenvano_065_ShadowImage : MonoBehaviour
{
    public static bool canSetFalse;
    /// <summary>
    /// Static, so every piece shares one marker reference.
    /// </summary>
    public static Transform biaoImageTra;

    private void Start()
    {
        if (GameObject.Find("shadowImageobj") != null)
        {
            biaoImageTra = GameObject.Find("shadowImageobj").transform;
        }
        canSetFalse = false;
    }

    private void Update()
    {
        // Look the marker up again whenever the cached reference is lost
        if (biaoImageTra == null)
        {
            GameObject markerObj = GameObject.Find("shadowImageobj");
            if (markerObj != null)
            {
                biaoImageTra = markerObj.transform;
            }
        }
    }

    public void BiaoShowImage()
    {
        // Comparing positions tells whether the marker currently sits on this piece rather than on
        // another one.
        if (biaoImageTra.gameObject.activeSelf && biaoImageTra.position == this.transform.position)
        {
            // Marker already shown on this piece - hide it and clear the selection
            biaoImageTra.gameObject.SetActive(false);
            phy_zenvano_065.instance.clearInt = -1;
        }
        else
        {
            // Move the marker onto this piece and remember its index
            canSetFalse = false;
            // The coroutine only shows the marker at end of frame, so it is moved below before it
            // reappears; canSetFalse turns true half a second later.
            StartCoroutine("SetActive");
            biaoImageTra.position = this.transform.position;
            // The parent's name must parse as an integer or int.Parse throws; a parent named "3"
            // stores 4, so -1 stays free for "nothing selected".
            phy_zenvano_065.instance.clearInt = int.Parse(this.transform.parent.name) + 1;
        }
    }

    IEnumerator SetActive()
    {
        yield return new WaitForEndOfFrame();
        biaoImageTra.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        canSetFalse = true;
    }
}
