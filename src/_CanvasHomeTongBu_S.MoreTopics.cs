/*
 * Handles pointer events for a set of topic buttons on the home canvas. Each Down handler writes a
 * node id string into the static Phy_Zenvano_Labs.currentNode, calls AllZhiShiDianInitColor, tints
 * the pressed button orange, and calls RefreshLabs. It then shows or hides gmePanelItems according
 * to _style, copies the button's label into gmePanelItemsTitle, and records a button index in
 * LastBtn. Enter handlers turn the label white. Exit handlers turn it grey only when currentNode
 * is not that button's id, so the selected topic keeps its white label after the pointer leaves.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnZhiXianYunDongDown()
    {
        // This id must match the string tested in OnZhiXianYunDongExit; if the two differ, the
        // label greys out on exit even while this topic is selected.
        Phy_Zenvano_Labs.currentNode = "7";
        // Runs before this button is tinted, so the orange set below is written after whatever
        // this call applies.
        AllZhiShiDianInitColor();
        // ColorBlock is a struct, so c is a copy; the change only takes effect when it is assigned
        // back to colors below.
        ColorBlock c = gmeButtonZhiXianYunDong.GetComponent<Button>().colors;
        c.normalColor = Lab3D.colorOrange;
        // Setting both normal and highlighted keeps the button orange while the pointer is still
        // over it after the click.
        c.highlightedColor = Lab3D.colorOrange;
        gmeButtonZhiXianYunDong.GetComponent<Button>().colors = c;
        RefreshLabs();

        // Only 1 shows and only 0 hides the panel; any other _style value leaves the panel's
        // visibility unchanged.
        if (_style == 1)
            gmePanelItems.SetActive(true);

        if (_style == 0)
            gmePanelItems.SetActive(false);

        // Reads the Text on child index 0, while the Enter and Exit handlers look up a child by a
        // "Text" name prefix. The first child must carry a Text component, or GetComponent returns
        // null and .text throws.
        gmePanelItemsTitle.text = gmeButtonZhiXianYunDong.transform.GetChild(0).GetComponent<Text>().text;
        // Each Down handler stores its own index here: 6 to 11 in order down this part of the
        // class, and 5 for OnDianCiXueDown.
        LastBtn = 6;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnZhiXianYunDongEnter()
    {
        // Looks the label up by a child name that starts with "Text"; if no such child exists, o
        // is null and the next line throws.
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonZhiXianYunDong, "Text");
        o.GetComponent<Text>().color = Color.white;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnZhiXianYunDongExit()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonZhiXianYunDong, "Text");

        // Example: after OnZhiXianYunDongDown sets currentNode to "7", leaving the button skips
        // this branch and the label stays white.
        if (Phy_Zenvano_Labs.currentNode != "7")
        {
            // Each channel is 154/255 ≈ 0.604, a mid grey; alpha defaults to 1.
            o.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnQuXianYunDongDown()
    {
        // Paired with the "19" comparison in OnQuXianYunDongExit; change both together.
        Phy_Zenvano_Labs.currentNode = "19";
        AllZhiShiDianInitColor();
        ColorBlock c = gmeButtonQuXianYunDong.GetComponent<Button>().colors;
        c.normalColor = Lab3D.colorOrange;
        c.highlightedColor = Lab3D.colorOrange;
        gmeButtonQuXianYunDong.GetComponent<Button>().colors = c;
        RefreshLabs();

        if (_style == 1)
            gmePanelItems.SetActive(true);

        if (_style == 0)
            gmePanelItems.SetActive(false);

        gmePanelItemsTitle.text = gmeButtonQuXianYunDong.transform.GetChild(0).GetComponent<Text>().text;
        // Sets the index 7 for this topic.
        LastBtn = 7;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnQuXianYunDongEnter()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonQuXianYunDong, "Text");
        o.GetComponent<Text>().color = Color.white;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnQuXianYunDongExit()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonQuXianYunDong, "Text");

        // The label stays white here while "19" is the selected node.
        if (Phy_Zenvano_Labs.currentNode != "19")
        {
            o.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnNiuDunYunDongDingLvDown()
    {
        // Paired with the "31" comparison in OnNiuDunYunDongDingLvExit.
        Phy_Zenvano_Labs.currentNode = "31";
        AllZhiShiDianInitColor();
        ColorBlock c = gmeButtonNiuDunYunDongDingLv.GetComponent<Button>().colors;
        c.normalColor = Lab3D.colorOrange;
        c.highlightedColor = Lab3D.colorOrange;
        gmeButtonNiuDunYunDongDingLv.GetComponent<Button>().colors = c;
        RefreshLabs();

        if (_style == 1)
            gmePanelItems.SetActive(true);

        if (_style == 0)
            gmePanelItems.SetActive(false);

        gmePanelItemsTitle.text = gmeButtonNiuDunYunDongDingLv.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 8;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnNiuDunYunDongDingLvEnter()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonNiuDunYunDongDingLv, "Text");
        o.GetComponent<Text>().color = Color.white;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnNiuDunYunDongDingLvExit()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonNiuDunYunDongDingLv, "Text");

        // Keeps the label white while this topic is selected.
        if (Phy_Zenvano_Labs.currentNode != "31")
        {
            o.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGongHeJiXieNengDown()
    {
        // Paired with the "43" comparison in OnGongHeJiXieNengExit.
        Phy_Zenvano_Labs.currentNode = "43";
        AllZhiShiDianInitColor();
        ColorBlock c = gmeButtonGongHeJiXieNeng.GetComponent<Button>().colors;
        c.normalColor = Lab3D.colorOrange;
        c.highlightedColor = Lab3D.colorOrange;
        gmeButtonGongHeJiXieNeng.GetComponent<Button>().colors = c;
        RefreshLabs();

        if (_style == 1)
            gmePanelItems.SetActive(true);

        if (_style == 0)
            gmePanelItems.SetActive(false);

        gmePanelItemsTitle.text = gmeButtonGongHeJiXieNeng.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 9;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGongHeJiXieNengEnter()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonGongHeJiXieNeng, "Text");
        o.GetComponent<Text>().color = Color.white;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGongHeJiXieNengExit()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonGongHeJiXieNeng, "Text");

        // Greys the label only when another node is current.
        if (Phy_Zenvano_Labs.currentNode != "43")
        {
            o.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnJiXieZhenDongJiXieBoDown()
    {
        // Paired with the "55" comparison in OnJiXieZhenDongJiXieBoExit.
        Phy_Zenvano_Labs.currentNode = "55";
        AllZhiShiDianInitColor();
        ColorBlock c = gmeButtonJiXieZhenDongJiXieBo.GetComponent<Button>().colors;
        c.normalColor = Lab3D.colorOrange;
        c.highlightedColor = Lab3D.colorOrange;
        gmeButtonJiXieZhenDongJiXieBo.GetComponent<Button>().colors = c;
        RefreshLabs();

        if (_style == 1)
            gmePanelItems.SetActive(true);

        if (_style == 0)
            gmePanelItems.SetActive(false);

        gmePanelItemsTitle.text = gmeButtonJiXieZhenDongJiXieBo.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 10;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnJiXieZhenDongJiXieBoEnter()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonJiXieZhenDongJiXieBo, "Text");
        o.GetComponent<Text>().color = Color.white;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnJiXieZhenDongJiXieBoExit()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonJiXieZhenDongJiXieBo, "Text");

        // Keeps the label white while "55" is selected.
        if (Phy_Zenvano_Labs.currentNode != "55")
        {
            o.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnYuanZiWuLiDown()
    {
        // Sets the node id "67" and the index 11 below, following the same steps as the other Down
        // handlers.
        Phy_Zenvano_Labs.currentNode = "67";
        AllZhiShiDianInitColor();
        ColorBlock c = gmeButtonYuanZiWuLi.GetComponent<Button>().colors;
        c.normalColor = Lab3D.colorOrange;
        c.highlightedColor = Lab3D.colorOrange;
        gmeButtonYuanZiWuLi.GetComponent<Button>().colors = c;
        RefreshLabs();

        if (_style == 1)
            gmePanelItems.SetActive(true);

        if (_style == 0)
            gmePanelItems.SetActive(false);

        gmePanelItemsTitle.text = gmeButtonYuanZiWuLi.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 11;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnYuanZiWuLiEnter()
    {
        // Turns this button's label white on hover, the same way as the other Enter handlers.
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanZiWuLi, "Text");
        o.GetComponent<Text>().color = Color.white;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDianCiXueDown()
    {
        // This node id does not follow the step of 12 between the earlier ids, and LastBtn is set
        // to 5 here, below the indices the other handlers use.
        Phy_Zenvano_Labs.currentNode = "1938";
        AllZhiShiDianInitColor();
        ColorBlock c = gmeButtonDianCiXue.GetComponent<Button>().colors;
        c.normalColor = Lab3D.colorOrange;
        c.highlightedColor = Lab3D.colorOrange;
        gmeButtonDianCiXue.GetComponent<Button>().colors = c;
        RefreshLabs();

        if (_style == 1)
            gmePanelItems.SetActive(true);

        if (_style == 0)
            gmePanelItems.SetActive(false);

        gmePanelItemsTitle.text = gmeButtonDianCiXue.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 5;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDianCiXueEnter()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonDianCiXue, "Text");
        o.GetComponent<Text>().color = Color.white;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDianCiXueExit()
    {
        GameObject o = Lab3D.GetChildGameObjectStartsWith(gmeButtonDianCiXue, "Text");

        // Must stay equal to the id set in OnDianCiXueDown so the selected label is not greyed.
        if (Phy_Zenvano_Labs.currentNode != "1938")
        {
            o.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
        }
    }
}
