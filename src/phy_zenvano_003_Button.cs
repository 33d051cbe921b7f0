/*
 * Click handlers for UI buttons: they show or hide two panels by changing their scale, and they
 * toggle the shared distance-display flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_003_Button : MonoBehaviour
{

    public GameObject table2;
    public GameObject view;

    public GameObject showDistance;
	public GameObject vrShowDistance;

    int numT;
    int numV;

    void Start()
    {

    }

    void Update()
    {

    }

    public void OnTableShowClick()
    {
        table2.transform.localScale = new Vector3(1.06f, 1.06f, 1.06f);
    }

    public void OnViewShowClick()
    {
        view.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void OnCloseTableClick()
    {
        // Only y and z are zeroed. That is enough to collapse the panel, while x keeps its shown
        // value of 1.06.
        table2.transform.localScale = new Vector3(1.06f, 0, 0);
    }

    public void OnCloseViewClick()
    {
        view.transform.localScale = new Vector3(0, 0, 0);
    }

    public void OnShowDistanceClick()
    {

        // Flips the flag on the shared phy_zenvano_003 instance. It then writes the matching
        // dictionary entry to the labels of both the normal and the VR button, so the two labels
        // stay in step.
        if (phy_zenvano_003.instance.isShowDistance)
        {
            phy_zenvano_003.instance.isShowDistance = false;

            showDistance.GetComponentInChildren<Text>().text = Lab3D.languagesDic["61"];
			vrShowDistance.GetComponentInChildren<Text>().text = Lab3D.languagesDic["61"];
		}
        else
        {
            phy_zenvano_003.instance.isShowDistance = true;

            showDistance.GetComponentInChildren<Text>().text = Lab3D.languagesDic["60"];
			vrShowDistance.GetComponentInChildren<Text>().text = Lab3D.languagesDic["60"];
		}
	}



}
