/*
 * Drives the topic filter buttons and the lab list of a home canvas. Pressing a topic button
 * stores its enum value as a string in Phy_Zenvano_Labs.currentNode, resets every topic button to
 * its idle colours and marks the pressed one orange. It then rebuilds the list from the shared lab
 * tables, keeping only labs whose node matches the selected topic. The list is drawn as text rows
 * when _style is 1 or as icon tiles when _style is 0. The enter and exit handlers recolour a
 * button's title on hover, and the exit handler leaves the selected topic's title alone.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
    /// <summary>
    /// Each value's integer, written as a string, is what gets stored in currentNode and used in
    /// the node prefix match in RefreshLabs.
    /// </summary>
    public enum ZhiShiDianType
    {
        All = 0,
        LiYuWuTiPingHeng = 1,
        DongLiang = 2,
        GuangXue = 3,
        ReXue = 4,
        DianCiXue = 5,
        ZhiXianYunDong = 6,
        QuXianYunDong = 7,
        NiuDunYunDongDingLv = 8,
        GongHeJiXieNeng = 9,
        JiXieZhenDongJiXieBo = 10,
        YuanZiWuLi = 11,
        QiTa = 12
    }

    public void OnYuanZiWuLiExit()
    {
        GameObject gameObjectText = Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanZiWuLi, "Tile_Title");
        // Restores the grey title only when this button is not the selected node, so the selected
        // topic keeps its hover colour after the pointer leaves.
        if (Phy_Zenvano_Labs.currentNode != ((int)ZhiShiDianType.YuanZiWuLi).ToString())
        {
            gameObjectText.GetComponent<Text>().color = new Color(154.0f / 255.0f, 154.0f / 255.0f, 154.0f / 255.0f);
        }
    }

    public void OnQiTaDown()
    {
        // Must be set before the reset and the rebuild, because the exit handlers and RefreshLabs'
        // filter both read currentNode.
        Phy_Zenvano_Labs.currentNode = ((int)ZhiShiDianType.QiTa).ToString();
        // Resets every topic button first, so the orange set below is the only highlight left.
        AllZhiShiDianInitColor();
        ColorBlock colorBlock = gmeButtonQiTa.GetComponent<Button>().colors;
        colorBlock.highlightedColor = Lab3D.colorOrange;
        colorBlock.normalColor = Lab3D.colorOrange;
        gmeButtonQiTa.GetComponent<Button>().colors = colorBlock;
        RefreshLabs();
        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        else if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }
        // Uses the text of the button's first child as the panel heading.
        gmePanelItemsTitle.text = gmeButtonQiTa.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = (int)ZhiShiDianType.QiTa;
    }

    public void OnQiTaEnter()
    {
        GameObject gameObjectText = Lab3D.GetChildGameObjectStartsWith(gmeButtonQiTa, "Tile_Title");
        gameObjectText.GetComponent<Text>().color = Color.white;
    }

    public void OnQiTaExit()
    {
        GameObject gameObjectText = Lab3D.GetChildGameObjectStartsWith(gmeButtonQiTa, "Tile_Title");
        if (Phy_Zenvano_Labs.currentNode != ((int)ZhiShiDianType.QiTa).ToString())
        {
            gameObjectText.GetComponent<Text>().color = new Color(154.0f / 255.0f, 154.0f / 255.0f, 154.0f / 255.0f);
        }
    }

    private void AllZhiShiDianInitColor()
    {
        ColorBlock colorBlock;

        // Takes the QuanBu button's ColorBlock as a template and overwrites only the highlighted
        // and normal colours. The same block is then assigned to all thirteen topic buttons.
        colorBlock = gmeButtonQuanBu.GetComponent<Button>().colors;
        colorBlock.highlightedColor = new Color(178.0f / 255.0f, 106.0f / 255.0f, 40.0f / 255.0f);
        colorBlock.normalColor = new Color(54.0f / 255.0f, 54.0f / 255.0f, 54.0f / 255.0f);
        gmeButtonQuanBu.GetComponent<Button>().colors = colorBlock;
        gmeButtonLiYuWuTiPingHeng.GetComponent<Button>().colors = colorBlock;
        gmeButtonDongLiang.GetComponent<Button>().colors = colorBlock;
        gmeButtonGuangXue.GetComponent<Button>().colors = colorBlock;
        gmeButtonReXue.GetComponent<Button>().colors = colorBlock;
        gmeButtonDianCiXue.GetComponent<Button>().colors = colorBlock;
        gmeButtonZhiXianYunDong.GetComponent<Button>().colors = colorBlock;
        gmeButtonQuXianYunDong.GetComponent<Button>().colors = colorBlock;
        gmeButtonNiuDunYunDongDingLv.GetComponent<Button>().colors = colorBlock;
        gmeButtonGongHeJiXieNeng.GetComponent<Button>().colors = colorBlock;
        gmeButtonJiXieZhenDongJiXieBo.GetComponent<Button>().colors = colorBlock;
        gmeButtonYuanZiWuLi.GetComponent<Button>().colors = colorBlock;
        gmeButtonQiTa.GetComponent<Button>().colors = colorBlock;

        // Runs each topic button's exit handler. The two shown here grey the title unless that
        // button's topic is the current node.
        OnQuanBuExit();
        OnLiYuWuTiPingHengExit();
        OnDongLiangExit();
        OnGuangXueExit();
        OnReXueExit();
        OnDianCiXueExit();
        OnZhiXianYunDongExit();
        OnQuXianYunDongExit();
        OnNiuDunYunDongDingLvExit();
        OnGongHeJiXieNengExit();
        OnJiXieZhenDongJiXieBoExit();
        OnYuanZiWuLiExit();
        OnQiTaExit();
    }

    private void AllNoteTypeInitColor()
    {
        ColorBlock colorBlock;

        // Takes the same template source as the topic reset but uses a slightly darker normal
        // grey. The result is applied only to the six note-type buttons.
        colorBlock = gmeButtonQuanBu.GetComponent<Button>().colors;
        colorBlock.highlightedColor = new Color(178.0f / 255.0f, 106.0f / 255.0f, 40.0f / 255.0f);
        colorBlock.normalColor = new Color(45.0f / 255.0f, 45.0f / 255.0f, 45.0f / 255.0f);
        gmeButtonJianJie.GetComponent<Button>().colors = colorBlock;
        gmeButtonMuDi.GetComponent<Button>().colors = colorBlock;
        gmeButtonQiCai.GetComponent<Button>().colors = colorBlock;
        gmeButtonBuZhou.GetComponent<Button>().colors = colorBlock;
        gmeButtonJieLun.GetComponent<Button>().colors = colorBlock;
        gmeButtonYuanLi.GetComponent<Button>().colors = colorBlock;

        OnJianJieExit();
        OnMuDiExit();
        OnQiCaiExit();
        OnBuZhouExit();
        OnJieLunExit();
        OnYuanLiExit();
    }

    private void RefreshLabs()
    {
        if (_style == 1)
        {
            // DestroyImmediate removes the child at once, so childCount drops. The i-- keeps the
            // index at 0 until the content is empty.
            for (int i = 0; i <= gmeContentItems.transform.childCount - 1; i++)
            {
                GameObject child = gmeContentItems.transform.GetChild(i).gameObject;
                DestroyImmediate(child);
                i--;
            }
            float maxWeight = 0;
            iRowCount = 0;
            string str_Item_Tongbu;
            // Loads the text resource named by the language string and splits it into lines. Line
            // i supplies the title of lab i, so the resource needs at least labCount lines. Each
            // of those lines needs a tab, because Split('\t')[1] throws otherwise.
            str_Item_Tongbu = Resources.Load("" + Lab3D.languageStr).ToString();

            string[] sArray_Item_Tongbu;
            sArray_Item_Tongbu = str_Item_Tongbu.Split('\n');
            for (int i = 0; i < Phy_Zenvano_Labs.labCount; i++)
            {
                // Keeps labs with a non-empty number whose node starts with "1" followed by the
                // current node. For example, when currentNode is "12", the prefix is "112".
                if (Phy_Zenvano_Labs.strUnityNO[i] != string.Empty && Phy_Zenvano_Labs.strLabNode[i].StartsWith("1" + Phy_Zenvano_Labs.currentNode))
                {
                    GameObject duplicateTextLab = Instantiate(Resources.Load("Prefab_Info/Item_Text/Item_Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    duplicateTextLab.transform.SetParent(gmeContentItems.transform);
                    duplicateTextLab.transform.localScale = new Vector3(1, 1, 1);
                    duplicateTextLab.transform.localRotation = Quaternion.identity;
                    // Each row is named after the lab's number.
                    duplicateTextLab.name = Phy_Zenvano_Labs.strUnityNO[i];
                    // Each row gets a reference back to this canvas object and this script.
                    duplicateTextLab.GetComponent<TextTongBuShiYanName_S>().GmeCanvasHomeTongBu = this.gameObject;
                    duplicateTextLab.GetComponent<TextTongBuShiYanName_S>().otherScript = this.gameObject.GetComponent<_CanvasHomeTongBu_S>();

                    GameObject gameObjectText = Lab3D.GetChildGameObjectStartsWith(duplicateTextLab, "Tile_Title");
                    gameObjectText.GetComponent<Text>().text = sArray_Item_Tongbu[i].Split('\t')[1];
                    if (maxWeight < gameObjectText.GetComponent<Text>().preferredWidth)
                        maxWeight = gameObjectText.GetComponent<Text>().preferredWidth;

                    iRowCount++;
                    // Rows are half the title's preferred width wide and 20 high. For the first
                    // row, iRowCount is 1, so y is 10 - 20 = -10; the second row sits at -30.
                    duplicateTextLab.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObjectText.GetComponent<Text>().preferredWidth / 2, 20);
                    duplicateTextLab.transform.localPosition = new Vector2(gameObjectText.GetComponent<Text>().preferredWidth / 4, 10 - 20 * iRowCount);
                }
            }
            // The content is as wide as half the widest title plus 9, and 20 units tall per row.
            // Three rows give a height of 60.
            gmeContentItems.GetComponent<RectTransform>().sizeDelta = new Vector2((float)(maxWeight / 2f + 9), 20 * iRowCount);
        }
        else if (_style == 0)
        {
            for (int i = 0; i <= gmeContentItems_Pic.transform.childCount - 1; i++)
            {
                GameObject child = gmeContentItems_Pic.transform.GetChild(i).gameObject;
                DestroyImmediate(child);
                i--;
            }
            iRowCount = 0;
            string str_Item_Tongbu;
            str_Item_Tongbu = Resources.Load("" + Lab3D.languageStr).ToString();

            string[] sArray_Item_Tongbu;
            sArray_Item_Tongbu = str_Item_Tongbu.Split('\n');
            for (int i = 0; i < Phy_Zenvano_Labs.labCount; i++)
            {
                if (Phy_Zenvano_Labs.strUnityNO[i] != string.Empty && Phy_Zenvano_Labs.strLabNode[i].StartsWith("1" + Phy_Zenvano_Labs.currentNode))
                {
                    GameObject duplicate = Instantiate(Resources.Load("Prefab_Info/Item/Prefab"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    duplicate.transform.SetParent(gmeContentItems_Pic.transform);
                    duplicate.transform.localScale = new Vector3(1, 1, 1);
                    duplicate.transform.localRotation = Quaternion.identity;
                    // Keeps the instantiated x and y but sets local z to 0.
                    duplicate.transform.localPosition = new Vector3(duplicate.transform.localPosition.x, duplicate.transform.localPosition.y, 0);
                    duplicate.name = Phy_Zenvano_Labs.strUnityNO[i];
                    duplicate.GetComponent<TextTongBuShiYanName_S>().GmeCanvasHomeTongBu = this.gameObject;
                    duplicate.GetComponent<TextTongBuShiYanName_S>().otherScript = this.gameObject.GetComponent<_CanvasHomeTongBu_S>();

                    GameObject gameObjectText = Lab3D.GetChildGameObjectStartsWith(duplicate, "Tile_Title");
                    gameObjectText.GetComponent<Text>().color = Color.white;
                    gameObjectText.GetComponent<Text>().text = sArray_Item_Tongbu[i].Split('\t')[1];

                    GameObject gameObjectIcon = Lab3D.GetChildGameObjectStartsWith(duplicate, "Tile_Icon");
                    // The tile icon is loaded from "icon_/" plus the lab number.
                    gameObjectIcon.GetComponent<RawImage>().texture = Resources.Load("icon_/" + Phy_Zenvano_Labs.strUnityNO[i]) as Texture;
                    iRowCount++;
                }
            }

            // Uses 4 columns unless the canvas is wide enough for more. With a width of 1000,
            // (1000 - 145 - 144.5) / 159.5 ≈ 4.45, which exceeds 4, so the count becomes 4 + 1 =
            // 5.
            int iCountRow = 4;
            float realwidth = base.GetComponent<RectTransform>().sizeDelta.x;
            if ((realwidth - 145 - 144.5f) / (159.5f) > 4)
            {
                iCountRow = (int)((realwidth - 145 - 144.5f) / (159.5f)) + 1;
            }
            // A partly filled last row adds 149 to the height; otherwise the height gets 25. For
            // example, with 5 columns, 7 tiles give 149 + 124 × 1 = 273 and 10 tiles give 25 + 124
            // × 2 = 273.
            if (iRowCount % iCountRow != 0)
                gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 149 + 124 * (iRowCount / iCountRow));
            else
                gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 25 + 124 * (iRowCount / iCountRow));
            StartCoroutine(ChangeVal(this.gmeScrollbarVertical_Pic));
        }
        // Runs for both styles. In style 0 it follows the coroutine started for the picture
        // scrollbar.
        StartCoroutine(ChangeVal(this.gmeScrollbarVertical));
    }

    /// <summary>
    /// Sets the object's VerticalLayoutGroup spacing to 0, waits one frame and then puts the old
    /// spacing back. Each change marks the layout for a rebuild. If the object has no
    /// VerticalLayoutGroup, the coroutine ends at once.
    /// </summary>
    private IEnumerator ChangeVal(GameObject sc)
    {
        VerticalLayoutGroup layout = sc.GetComponent<VerticalLayoutGroup>();
        if (layout != null)
        {
            var layout_spacing = layout.spacing;
            layout.spacing = 0;
            yield return null;
            layout.spacing = layout_spacing;
        }
    }
}
