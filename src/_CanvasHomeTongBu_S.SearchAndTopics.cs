/*
 * Filters the lab items by the search box text and handles the topic buttons on a home canvas.
 * Search hides every item, re-shows the ones whose label contains the query ignoring case, and
 * resizes the container for the active layout. In layout 1 it stacks the matches as a list; in
 * layout 0 it only resizes a grid. Each topic button's Down handler writes a topic string to
 * Phy_Zenvano_Labs.currentNode, highlights the button, calls RefreshLabs and records the button
 * index in LastBtn. The Enter and Exit handlers whiten the label on hover and turn it grey again
 * unless that button's topic is current.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class _CanvasHomeTongBu_S : MonoBehaviour {

    /// <summary>
    /// The refresh flag pairs the two branches of each layout: a non-empty search sets it, and the
    /// first call with an empty box calls RefreshLabs and clears it, so RefreshLabs does not run on
    /// every call while the box stays empty.
    /// </summary>
    void Search()
    {
        if (_style == 1)
        {
            if (seachInput_Text.text != string.Empty)
            {
                // i1 counts matches so far and gives each match its list slot; maxWidth tracks the
                // widest matching label.
                int i1 = 0;
                float maxWidth = 0.0f;

                searchText = seachInput_Text.text.ToLower();

                // Every child is hidden first and only matches are shown again, so items that
                // matched an earlier query drop out.
                for (int i = 0; i < gmeContentItems.transform.childCount; ++i)
                {
                    gmeContentItems.transform.GetChild(i).gameObject.SetActive(false);
                    // The true argument includes inactive components, which matters because the
                    // child was just deactivated.
                    childText = gmeContentItems.transform.GetChild(i).GetComponentInChildren<Text>(true).text.ToLower();

                    if (childText.IndexOf(searchText) != -1)
                    {
                        gmeContentItems.transform.GetChild(i).gameObject.SetActive(true);
                        // Matches are packed 20 units apart whatever their child index, keeping
                        // their original x and z: the first match goes to y = -10, the second to
                        // -30, the third to -50.
                        gmeContentItems.transform.GetChild(i).localPosition = new Vector3(gmeContentItems.transform.GetChild(i).localPosition.x, -10 - i1 * 20, gmeContentItems.transform.GetChild(i).localPosition.z);
                        ++i1;

                        // This lookup can omit the inactive flag because the child is active again
                        // at this point.
                        if (gmeContentItems.transform.GetChild(i).GetComponentInChildren<Text>().preferredWidth > maxWidth)
                        {
                            maxWidth = gmeContentItems.transform.GetChild(i).GetComponentInChildren<Text>().preferredWidth;
                        }
                    }
                }

                HCount = Lab3D.GetChildCount(gmeContentItems);
                // Width is half the widest label plus 9, and height is 20 per count. For example,
                // maxWidth 100 and HCount 3 give a size of 59 by 60.
                gmeContentItems.GetComponent<RectTransform>().sizeDelta = new Vector2(maxWidth / 2 + 9, 20 * HCount);
                refresh = true;
            }
            else if (refresh == true)
            {
                RefreshLabs();
                refresh = false;
            }
        }
        else if (_style == 0)
        {
            // Unlike layout 1, this branch leaves positions alone and lowercases the query again
            // for each child.
            if (seachInput_Pic.text != string.Empty)
            {
                for (int i = 0; i < gmeContentItems_Pic.transform.childCount; ++i)
                {
                    gmeContentItems_Pic.transform.GetChild(i).gameObject.SetActive(false);
                    childText = gmeContentItems_Pic.transform.GetChild(i).GetComponentInChildren<Text>(true).text.ToLower();

                    if (childText.IndexOf(seachInput_Pic.text.ToLower()) != -1)
                    {
                        gmeContentItems_Pic.transform.GetChild(i).gameObject.SetActive(true);
                    }
                }

                HCount = Lab3D.GetChildCount(gmeContentItems_Pic);
                // count is the number of grid columns, at least 4. It grows with the canvas width,
                // where 145 plus 144.5 is subtracted and 159.5 is allowed per column.
                int count = 4;

                if ((GetComponent<RectTransform>().sizeDelta.x - 145 - 144.5f) / 159.5f > 4)
                {
                    // For a width of 1000, (1000 - 289.5) / 159.5 = 4.45 > 4, so count becomes 4 +
                    // 1 = 5. A width of 900 gives 3.83 and keeps 4.
                    count = (int)((GetComponent<RectTransform>().sizeDelta.x - 145 - 144.5f) / 159.5f) + 1;
                }

                // Height is 124 per row. A partly filled last row adds 149 instead of 25. With 5
                // columns, 7 items give 149 + 124 × 1 = 273 and 10 items give 25 + 124 × 2 = 273.
                if (HCount % count != 0)
                {
                    gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 149 + 124 * (HCount / count));
                }
                else
                {
                    gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 25 + 124 * (HCount / count));
                }

                refresh = true;
            }
            else if (refresh == true)
            {
                RefreshLabs();
                refresh = false;
            }
        }
    }

    public void OnCanvasPointDown()
    {
        gmePanelItems.SetActive(false);
    }

    public void OnQuanBuDown()
    {
        ColorBlock colorBlock;

        // An empty currentNode stands for the "all" button. OnQuanBuExit tests for this value to
        // keep its label white while it is selected.
        Phy_Zenvano_Labs.currentNode = "";
        // All topic buttons are reset first, so only the button pressed here stays orange.
        AllZhiShiDianInitColor();

        // ColorBlock is a struct, so it is copied, edited and assigned back; editing the copy
        // alone would not change the button.
        colorBlock = gmeButtonQuanBu.GetComponent<Button>().colors;
        colorBlock.normalColor = Lab3D.colorOrange;
        colorBlock.highlightedColor = Lab3D.colorOrange;
        gmeButtonQuanBu.GetComponent<Button>().colors = colorBlock;

        RefreshLabs();

        // Layout 1 shows the items panel and layout 0 hides it. Any other _style value leaves it
        // as it was.
        switch (_style)
        {
            case 0:
                gmePanelItems.SetActive(false);
                break;
            case 1:
                gmePanelItems.SetActive(true);
                break;
        }

        // The panel title is taken from the button's first child, which must hold a Text
        // component.
        gmePanelItemsTitle.text = gmeButtonQuanBu.transform.GetChild(0).GetComponent<Text>().text;
        // LastBtn records which topic button was pressed last: 0 for this one, then 1 to 4 for the
        // handlers below.
        LastBtn = 0;
    }

    public void OnQuanBuEnter()
    {
        // The label is found as the child whose name starts with "Text". Hover turns it white
        // whether or not the button is selected.
        GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonQuanBu, "Text");
        go.GetComponent<Text>().color = Color.white;
    }

    public void OnQuanBuExit()
    {
        GameObject go;
        go = Lab3D.GetChildGameObjectStartsWith(gmeButtonQuanBu, "Text");

        // The grey is restored only when another topic is current, so the selected button's label
        // stays white after the pointer leaves.
        if (Phy_Zenvano_Labs.currentNode != "")
        {
            go.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    public void OnLiYuWuTiPingHengDown()
    {
        ColorBlock colorBlock;

        // The Down handlers differ only in the button they colour, the string they store and the
        // LastBtn index. The string stored here must match the one compared in
        // OnLiYuWuTiPingHengExit.
        Phy_Zenvano_Labs.currentNode = "微生物形态结构";
        AllZhiShiDianInitColor();

        colorBlock = gmeButtonLiYuWuTiPingHeng.GetComponent<Button>().colors;
        colorBlock.normalColor = Lab3D.colorOrange;
        colorBlock.highlightedColor = Lab3D.colorOrange;
        gmeButtonLiYuWuTiPingHeng.GetComponent<Button>().colors = colorBlock;

        RefreshLabs();

        switch (_style)
        {
            case 0:
                gmePanelItems.SetActive(false);
                break;
            case 1:
                gmePanelItems.SetActive(true);
                break;
        }

        gmePanelItemsTitle.text = gmeButtonLiYuWuTiPingHeng.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 1;
    }

    public void OnLiYuWuTiPingHengEnter()
    {
        GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonLiYuWuTiPingHeng, "Text");
        go.GetComponent<Text>().color = Color.white;
    }

    public void OnLiYuWuTiPingHengExit()
    {
        GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonLiYuWuTiPingHeng, "Text");

        // This literal must match the one set in OnLiYuWuTiPingHengDown exactly, or the selected
        // label goes grey on exit.
        if (Phy_Zenvano_Labs.currentNode != "微生物形态结构")
        {
            go.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    public void OnDongLiangDown()
    {
        ColorBlock colorBlock;

        Phy_Zenvano_Labs.currentNode = "微生物代谢特点";
        AllZhiShiDianInitColor();

        colorBlock = gmeButtonDongLiang.GetComponent<Button>().colors;
        colorBlock.normalColor = Lab3D.colorOrange;
        colorBlock.highlightedColor = Lab3D.colorOrange;
        gmeButtonDongLiang.GetComponent<Button>().colors = colorBlock;

        RefreshLabs();

        switch (_style)
        {
            case 0:
                gmePanelItems.SetActive(false);
                break;
            case 1:
                gmePanelItems.SetActive(true);
                break;
        }

        gmePanelItemsTitle.text = gmeButtonDongLiang.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 2;
    }

    public void OnDongLiangEnter()
    {
        GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonDongLiang, "Text");
        go.GetComponent<Text>().color = Color.white;
    }

    public void OnDongLiangExit()
    {
        GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonDongLiang, "Text");

        // This literal must match the one set in OnDongLiangDown exactly, or the selected label
        // goes grey on exit.
        if (Phy_Zenvano_Labs.currentNode != "微生物代谢特点")
        {
            go.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    public void OnGuangXueDown()
    {
        ColorBlock colorBlock;

        Phy_Zenvano_Labs.currentNode = "微生物的生长繁殖";
        AllZhiShiDianInitColor();

        colorBlock = gmeButtonGuangXue.GetComponent<Button>().colors;
        colorBlock.normalColor = Lab3D.colorOrange;
        colorBlock.highlightedColor = Lab3D.colorOrange;
        gmeButtonGuangXue.GetComponent<Button>().colors = colorBlock;

        RefreshLabs();

        switch (_style)
        {
            case 0:
                gmePanelItems.SetActive(false);
                break;
            case 1:
                gmePanelItems.SetActive(true);
                break;
        }

        gmePanelItemsTitle.text = gmeButtonGuangXue.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 3;
    }

    public void OnGuangXueEnter()
    {
        GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonGuangXue, "Text");
        go.GetComponent<Text>().color = Color.white;
    }

    public void OnGuangXueExit()
    {
        GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonGuangXue, "Text");
        
        // This literal must match the one set in OnGuangXueDown exactly, or the selected label
        // goes grey on exit.
        if (Phy_Zenvano_Labs.currentNode != "微生物的生长繁殖")
        {
            go.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    public void OnReXueDown()
    {
        ColorBlock colorBlock;

        Phy_Zenvano_Labs.currentNode = "微生物与外界的相互关系";
        AllZhiShiDianInitColor();

        colorBlock = gmeButtonReXue.GetComponent<Button>().colors;
        colorBlock.normalColor = Lab3D.colorOrange;
        colorBlock.highlightedColor = Lab3D.colorOrange;
        gmeButtonReXue.GetComponent<Button>().colors = colorBlock;

        RefreshLabs();

        switch (_style)
        {
            case 0:
                gmePanelItems.SetActive(false);
                break;
            case 1:
                gmePanelItems.SetActive(true);
                break;
        }

        gmePanelItemsTitle.text = gmeButtonReXue.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 4;
    }

    public void OnReXueEnter()
    {
        GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonReXue, "Text");
        go.GetComponent<Text>().color = Color.white;
    }

    public void OnReXueExit()
    {
        GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonReXue, "Text");

        // This literal must match the one set in OnReXueDown exactly, or the selected label goes
        // grey on exit.
        if (Phy_Zenvano_Labs.currentNode != "微生物与外界的相互关系")
        {
            go.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }
}
