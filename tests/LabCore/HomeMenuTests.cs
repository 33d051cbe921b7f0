using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>
    /// The home menu (_CanvasHomeTongBu_S): a chapter button lists its labs, the search box filters
    /// the list, a note tab shows its part of the lab's notes, the picture style shows them as tiles. The lab table's
    /// names and chapters are hidden strings ("#n"); the test gives three labs chapters of its own.
    /// </summary>
    [Collection("Unity")]
    public class HomeMenuTests
    {
        static T Ui<T>(string name, Transform parent = null) where T : Component
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>A button with the labels its handlers look for; the first one shows its name.</summary>
        static GameObject LabelledButton(string name, params string[] labels)
        {
            Button button = Ui<Button>(name);
            foreach (string label in labels)
                Ui<Text>(label, button.transform).text = name;
            return button.gameObject;
        }

        static _CanvasHomeTongBu_S Home()
        {
            Engine.Reset();
            Phy_Zenvano_Labs.init();
            Phy_Zenvano_Labs.currentNode = "";
            Phy_Zenvano_Labs.currentScene = "phy_zenvano_002";
            _CanvasHomeTongBu_S._style = 1;
            foreach (string key in new[] { "Explain", "Introduction", "Target", "Equipment", "Step", "Principle", "Result" })
            {
                Lab3D.languagesDic["Lab5Demo_home" + key] = key + ": ";
                Lab3D.languagesDic["Lab5Demo_home" + key + "Judge"] = key;   // no such tag in the notes: the Chinese tags are read
            }
            Lab3D.languagesDic[Phy_Zenvano_Labs.strLabName[1].Substring(3)] = "Free fall";

            // The lab-name table (line i: lab i) and the notes of the shown lab.
            UnityEngine.StandIn.Assets.Add("", new TextAsset("a\tCart on a slope\nb\tFree fall\nc\tProjectile\n"));
            string notes = string.Concat(new[] { "简介", "目的", "器材", "步骤", "结论", "原理" }
                .Select(tag => "【" + tag + "】</color>\n" + tag + " of free fall\n【/" + tag + "】\r\n"));
            UnityEngine.StandIn.Assets.Add("Materials/LabNoteChuShiHua/phy_zenvano_002Lab", new TextAsset(notes));

            // The list's row prefab.
            Image row = Ui<Image>("Item_Text");
            row.gameObject.AddComponent<TextTongBuShiYanName_S>();
            Ui<Text>("Tile_Title", row.transform);
            Ui<Text>(Lab3DString.strTextName, row.transform);
            UnityEngine.StandIn.Assets.Add("Prefab_Info/Item_Text/Item_Text", row.gameObject);

            // The picture style's tile prefab.
            Image tile = Ui<Image>("Prefab");
            tile.gameObject.AddComponent<TextTongBuShiYanName_S>();
            Ui<Text>("Tile_Title", tile.transform);
            Ui<RawImage>("Tile_Icon", tile.transform);
            Ui<Image>(Lab3DString.strIcon, tile.transform).gameObject.AddComponent<RawImage>();
            Ui<Text>(Lab3DString.strTextName, tile.transform);
            UnityEngine.StandIn.Assets.Add("Prefab_Info/Item/Prefab", tile.gameObject);

            Ui<Image>("Close").gameObject.AddComponent<Button>();

            GameObject canvas = new GameObject("CanvasHome", typeof(RectTransform));
            canvas.SetActive(false);
            _CanvasHomeTongBu_S home = canvas.AddComponent<_CanvasHomeTongBu_S>();
            home.XiaoBiaoTi = Ui<Text>("XiaoBiaoTi");
            home.gmeTopBarLogo = new GameObject("TopBarLogo");
            home.gmeButtonZenvoBexLogo = new GameObject("Logo");
            home.gmeTextSellaVia = new GameObject("SellaVia");
            home.gmeTextTitle = Ui<Text>("Title").gameObject;
            home.gmePanelItems = new GameObject("PanelItems");
            home.gmePanelItemsTitle = Ui<Text>("PanelItemsTitle");
            home.gmeContentItems = Ui<RectTransform>("ContentItems").gameObject;
            home.gmeScrollbarVertical = Ui<Scrollbar>("ScrollbarVertical").gameObject;
            home.gmeScrollbarVertical_Pic = Ui<Scrollbar>("ScrollbarVertical_Pic").gameObject;
            home.gmeContentItems_Pic = Ui<RectTransform>("ContentItems_Pic").gameObject;
            home.gmeButtonQuanBu = LabelledButton("All", "Text", "Tile_Title");
            home.gmeButtonLiYuWuTiPingHeng = LabelledButton("Forces", "Text", "Tile_Title");
            home.gmeButtonDongLiang = LabelledButton("Momentum", "Text", "Tile_Title");
            home.gmeButtonGuangXue = LabelledButton("Optics", "Text", "Tile_Title");
            home.gmeButtonReXue = LabelledButton("Heat", "Text", "Tile_Title");
            home.gmeButtonDianCiXue = LabelledButton("Electromagnetism", "Text", "Tile_Title");
            home.gmeButtonZhiXianYunDong = LabelledButton("Straight-line motion", "Text", "Tile_Title");
            home.gmeButtonQuXianYunDong = LabelledButton("Curved motion", "Text", "Tile_Title");
            home.gmeButtonNiuDunYunDongDingLv = LabelledButton("Newton's laws", "Text", "Tile_Title");
            home.gmeButtonGongHeJiXieNeng = LabelledButton("Work and energy", "Text", "Tile_Title");
            home.gmeButtonJiXieZhenDongJiXieBo = LabelledButton("Oscillations and waves", "Text", "Tile_Title");
            home.gmeButtonYuanZiWuLi = LabelledButton("Atomic physics", "Text", "Tile_Title");
            home.gmeButtonQiTa = LabelledButton("Other", "Text", "Tile_Title");
            home.gmeButtonJianJie = LabelledButton("Introduction", "Text_B");
            home.gmeButtonMuDi = LabelledButton("Aim", "Text_B");
            home.gmeButtonQiCai = LabelledButton("Equipment", "Text_B");
            home.gmeButtonBuZhou = LabelledButton("Steps", "Text_B");
            home.gmeButtonJieLun = LabelledButton("Result", "Text_B");
            home.gmeButtonYuanLi = LabelledButton("Principle", "Text_B");
            home.scv = Ui<Scrollbar>("NotesScrollbar");
            home.gmeBigLabName = Ui<Text>("BigLabName").gameObject;
            home.gmeRawImageLab = Ui<RawImage>("RawImageLab").gameObject;
            home.gmeTextNote = Ui<Text>("TextNote").gameObject;
            home.gmeContentNote = Ui<RectTransform>("ContentNote").gameObject;
            home.slidrValue = Ui<Slider>("Slider");
            home.textValue = Ui<Text>("Percent");
            home.PanelCenter = new[] { new GameObject("PanelCenterText"), new GameObject("PanelCenterPic") };
            home.Btn = new[] { new GameObject("BtnText"), new GameObject("BtnPic") };
            home.seachInput_Text = Ui<InputField>("SearchText");
            home.seachInput_Pic = Ui<InputField>("SearchPic");
            canvas.SetActive(true);
            Engine.Run(1);

            // Three labs in two chapters: "1" + the chapter's node.
            Phy_Zenvano_Labs.strLabNode[0] = "17-1";     // straight-line motion (node "7")
            Phy_Zenvano_Labs.strLabNode[1] = "17-2";
            Phy_Zenvano_Labs.strLabNode[2] = "119-1";    // curved motion (node "19")
            return home;
        }

        static string[] Rows(_CanvasHomeTongBu_S home) => Rows(home.gmeContentItems);

        static string[] Rows(GameObject content) => content.transform.Cast<Transform>()
            .Where(t => t.gameObject.activeSelf)
            .Select(t => t.name + ": " + Lab3D.GetChildGameObjectStartsWith(t.gameObject, "Tile_Title").GetComponent<Text>().text).ToArray();

        [Fact]
        public void ChapterButtonListsItsLabs()
        {
            _CanvasHomeTongBu_S home = Home();
            Assert.Empty(Rows(home));                                  // "all": no lab's chapter starts with "1" alone here

            home.OnZhiXianYunDongDown();
            Assert.Equal(new[] { "phy_zenvano_001: Cart on a slope", "phy_zenvano_002: Free fall" }, Rows(home));
            Assert.True(home.gmePanelItems.activeSelf);
            Assert.Equal("Straight-line motion", home.gmePanelItemsTitle.text);
            Assert.Equal(40f, home.gmeContentItems.GetComponent<RectTransform>().sizeDelta.y);
            Assert.Equal(Lab3D.colorOrange, home.gmeButtonZhiXianYunDong.GetComponent<Button>().colors.normalColor);

            home.OnQuXianYunDongDown();
            Assert.Equal(new[] { "phy_zenvano_003: Projectile" }, Rows(home));
            Assert.NotEqual(Lab3D.colorOrange, home.gmeButtonZhiXianYunDong.GetComponent<Button>().colors.normalColor);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void SearchKeepsTheMatchingLabsAndAnEmptyBoxBringsAllBack()
        {
            _CanvasHomeTongBu_S home = Home();
            home.OnZhiXianYunDongDown();

            home.seachInput_Text.text = "FALL";
            Engine.Run(1);
            Assert.Equal(new[] { "phy_zenvano_002: Free fall" }, Rows(home));
            Assert.Equal(-10f, home.gmeContentItems.transform.Find("phy_zenvano_002").localPosition.y);   // moved up to the first row

            home.seachInput_Text.text = "";
            Engine.Run(1);
            Assert.Equal(2, Rows(home).Length);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void NoteTabShowsItsPartOfTheLabNotes()
        {
            _CanvasHomeTongBu_S home = Home();
            Assert.Equal("Free fall", home.gmeBigLabName.GetComponent<Text>().text);

            home.OnMuDiDown();
            Assert.Equal("<size=12>\n </size>目的 of free fall", home.gmeTextNote.GetComponent<Text>().text);
            home.OnBuZhouDown();
            Assert.Equal("<size=12>\n </size>步骤 of free fall", home.gmeTextNote.GetComponent<Text>().text);
            home.OnYuanLiDown();
            Assert.Equal("<size=12>\n </size>原理 of free fall", home.gmeTextNote.GetComponent<Text>().text);

            home.OnQiCaiEnter();                                       // the chosen tab's label stays white
            home.OnQiCaiDown();
            home.OnQiCaiExit();
            Assert.Equal("<size=12>\n </size>器材 of free fall", home.gmeTextNote.GetComponent<Text>().text);
            Assert.Equal(Color.white, Lab3D.GetChildGameObjectStartsWith(home.gmeButtonQiCai, "Text_B").GetComponent<Text>().color);
            home.OnJianJieDown();
            Assert.Equal("<size=12>\n </size>简介 of free fall", home.gmeTextNote.GetComponent<Text>().text);
            Assert.Equal(Lab3D.colorOrange, home.gmeButtonJianJie.GetComponent<Button>().colors.normalColor);
            Assert.NotEqual(Lab3D.colorOrange, home.gmeButtonMuDi.GetComponent<Button>().colors.normalColor);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void PictureStyleShowsTheLastChapterAsTilesAndKeepsTheSearch()
        {
            _CanvasHomeTongBu_S home = Home();
            try
            {
                home.OnZhiXianYunDongDown();
                home.seachInput_Text.text = "fall";
                Engine.Run(1);

                home.ChnageStyle(0);
                Assert.True(home.PanelCenter[1].activeSelf);
                Assert.False(home.PanelCenter[0].activeSelf);
                Assert.False(home.gmePanelItems.activeSelf);
                Assert.Equal("fall", home.seachInput_Pic.text);
                Assert.Equal(new[] { "phy_zenvano_001: Cart on a slope", "phy_zenvano_002: Free fall" }, Rows(home.gmeContentItems_Pic));
                Assert.Equal(149f, home.gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta.y);   // one part-filled row of tiles

                Engine.Run(1);
                Assert.Equal(new[] { "phy_zenvano_002: Free fall" }, Rows(home.gmeContentItems_Pic));
                Assert.Empty(Engine.Exceptions);
            }
            finally
            {
                _CanvasHomeTongBu_S._style = 1;
            }
        }
    }
}
