/*
 * Each frame, reads the current lab step from Garteria_Zenvano_Labs.currentNode and, for six step
 * values, derives two offsets from the width of the gmePanelQJXButtons RectTransform: half the
 * width, and the width less 504.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets Valeft and Varight each frame from the width of gmePanelQJXButtons, depending on the lab
/// step in Garteria_Zenvano_Labs.currentNode.
/// </summary>
public class ScrollbarTest : MonoBehaviour
{
    public Scrollbar tmpScrollbar;
    public GameObject gmePanelQJXButtons;
    private float scrollCurrentValueQJX;
    private float Valeft;
    private float Varight;
    private RectTransform tmpRT;

    void Start()
    {
        // Cached once here, and Update relies on it, so gmePanelQJXButtons must be assigned before
        // Start runs.
        tmpRT = gmePanelQJXButtons.GetComponent<RectTransform>();
    }

    void Update()
    {
        // Step 6212 sets only Valeft, so Varight keeps whatever an earlier step set, or zero if no
        // step has set it.
        if (Garteria_Zenvano_Labs.currentNode == "6212")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
        }

        else if (Garteria_Zenvano_Labs.currentNode == "6222")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            // For a width of 1200, Valeft becomes 600 and Varight becomes 696.
            Varight = tmpRT.sizeDelta.x - 504;
        }

        else if (Garteria_Zenvano_Labs.currentNode == "6204")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
        else if (Garteria_Zenvano_Labs.currentNode == "6196")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
        else if (Garteria_Zenvano_Labs.currentNode == "6188")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
        else if (Garteria_Zenvano_Labs.currentNode == "6180")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }

    }
}
