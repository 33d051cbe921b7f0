/*
 * Rebuilds a pop-up menu panel from the menu data of labObj and then sizes the panel to fit.
 * ReSetRect removes the current items and creates one prefab, loaded by path from Resources, for
 * each menu entry that the show type and entry state allow. Items appear only while
 * Lab3D.mouseState is 1.
 */
using UnityEngine;

public class _PanelPopMenu_S : MonoBehaviour
{
    public LabObject labObj;

    private RectTransform RT;
    public void ReSetRect()
    {
        // Destroy takes effect at the end of the frame, so childCount and the indices stay stable
        // while this loop runs.
        for (int i = 0; i < this.gameObject.transform.childCount; ++i)
        {
            Destroy(this.gameObject.transform.GetChild(i).gameObject);
        }

        int iMenuCount = 0;
        if (labObj != null)
        {
            for (int i = 0; i < labObj.labMenu.iCount; ++i)
            {
                // Show type 1 accepts entries whose state is 1 or 3, and show type 2 accepts
                // entries whose state is 1 or 2. Entries with any other show type are skipped.
                if (labObj.labMenu.iShowType == 1 && Lab3D.mouseState == 1)
                {
                    if (labObj.labMenu.iMenuState[i] == 1 || labObj.labMenu.iMenuState[i] == 3)
                    {
                        GameObject menuItem = (GameObject)Instantiate(Resources.Load(labObj.labMenu.strMenu[i]), Vector3.zero, Quaternion.identity);
                        // After parenting, the rotation, scale and local z are reset so the item
                        // lies flat on the panel.
                        menuItem.transform.SetParent(this.transform);
                        menuItem.transform.localEulerAngles = Vector3.zero;
                        menuItem.transform.localScale = new Vector3(1, 1, 1);
                        menuItem.transform.localPosition = new Vector3(menuItem.transform.localPosition.x, menuItem.transform.localPosition.y, 0);
                        ++iMenuCount;
                    }
                }
                else if (labObj.labMenu.iShowType == 2 && Lab3D.mouseState == 1)
                {
                    if (labObj.labMenu.iMenuState[i] == 1 || labObj.labMenu.iMenuState[i] == 2)
                    {
                        GameObject menuItem = (GameObject)Instantiate(Resources.Load(labObj.labMenu.strMenu[i]), Vector3.zero, Quaternion.identity);
                        menuItem.transform.SetParent(this.transform);
                        menuItem.transform.localScale = new Vector3(1, 1, 1);
                        menuItem.transform.localPosition = new Vector3(menuItem.transform.localPosition.x, menuItem.transform.localPosition.y, 0);
                        ++iMenuCount;
                    }
                }
            }
        }

        RT = this.gameObject.GetComponent<RectTransform>();
        // Up to 4 items, the panel is a single row 30 units wide per item, for example 3 items
        // give 90 by 30 and 0 items give 0 by 30. Counts of 5 to 8 and 9 to 12 use fixed sizes,
        // and above 12 the previous size stays.
        if (iMenuCount <= 4)
        {
            RT.sizeDelta = new Vector2(30 * iMenuCount, 30);
        }
        else if (iMenuCount <= 8)
        {
            RT.sizeDelta = new Vector2(200, 100);
        }
        else if (iMenuCount <= 12)
        {
            RT.sizeDelta = new Vector2(200, 150);
        }
    }
}
