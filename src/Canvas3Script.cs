/*
 * Rebuilds a UI panel's children from a LabObject's menu. Rerect destroys every current child,
 * then instantiates one prefab per menu entry whose state matches the menu's show type, loading it
 * from Resources by its strMenu name. Finally it resizes the panel's RectTransform from how many
 * items it created.
 */
using UnityEngine;

public class Canvas3Script : MonoBehaviour
{
    public bool IsRerect;
    public LabObject labObj;
    RectTransform RT;

    public void Rerect()
    {
        int i = 0;
        int j = 0;
        int k = 0;
        GameObject gmeTemp = null;
        GameObject gmeButton = null;

        // Destroy acts at the end of the frame, so childCount stays fixed while this loop runs.
        for (i = 0; i < gameObject.transform.childCount; i++)
            Destroy(gameObject.transform.GetChild(i).gameObject);

        if (labObj != null)
        {
            for (k = 0; k < labObj.labMenu.iCount; k++)
            {
                // Show type 1 keeps entries with state 1 or 3, and show type 2 keeps state 1 or 2.
                // Any other show type creates nothing and leaves j at 0.
                if (labObj.labMenu.iShowType == 1)
                {
                    if (labObj.labMenu.iMenuState[k] == 1 || labObj.labMenu.iMenuState[k] == 3)
                    {
                        // The prefab path comes from strMenu at the same index k, so strMenu and
                        // iMenuState must hold at least iCount entries.
                        gmeTemp = Instantiate(Resources.Load(labObj.labMenu.strMenu[k]), Vector3.zero, Quaternion.identity) as GameObject;
                        gmeTemp.transform.SetParent(transform);
                        gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                        gmeTemp.GetComponent<RectTransform>().transform.localRotation = Quaternion.identity;
                        gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0);
                        j++;
                    }
                }
                else if (labObj.labMenu.iShowType == 2)
                {
                    if (labObj.labMenu.iMenuState[k] == 1 || labObj.labMenu.iMenuState[k] == 2)
                    {
                        gmeButton = Instantiate(Resources.Load(labObj.labMenu.strMenu[k]), Vector3.zero, Quaternion.identity) as GameObject;
                        gmeButton.transform.SetParent(transform);
                        gmeButton.transform.localScale = new Vector3(1, 1, 1);
                        gmeButton.GetComponent<RectTransform>().transform.localRotation = Quaternion.identity;
                        gmeButton.transform.localPosition = new Vector3(gmeButton.transform.localPosition.x, gmeButton.transform.localPosition.y, 0);
                        j++;
                    }
                }
            }
        }

        RT = gameObject.GetComponent<RectTransform>();
        // Each item takes a 50-unit cell, so up to four fit in one row: j = 3 gives 150 by 50.
        // Five to eight give 200 by 100, nine to twelve give 200 by 150, and more than twelve
        // leave the size as it was.
        if (j <= 4)
        {
            RT.sizeDelta = new Vector2(50 * j, 50);
        }
        else if (j <= 8)
        {
            RT.sizeDelta = new Vector2(200, 100);
        }
        else if (j <= 12)
        {
            RT.sizeDelta = new Vector2(200, 150);
        }
    }

}
