using System.IO;
using DALMEVIA.Files;
using DALMEVIA.Main;
using DALMEVIA.UI;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>DALMEVIA's UI layout table (UIMain, UIData): an element's place and picture saved and loaded back.</summary>
    [Collection("Unity")]
    public class UILayoutTests
    {
        [Fact]
        public void ElementLayoutSavedIsTheLayoutLoadedWithItsPictureFromTheFolder()
        {
            Engine.Reset();
            UIMain.Empty();
            // The table file lies beside the UI folder (MyFileSystem.Bias, the scripts' literal
            // "<unreadable>", joins folder and name); the pictures come from Resources (UI/Chinese)
            // as no picture folder is on disk.
            string table = PathData.Ins.ResPath + PathData.Ins.Path_ThisUI + MyFileSystem.Bias + PathData.Ins.PathTXTName_UI;
            try
            {
                Texture2D texture = new Texture2D(64, 32);
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, 64, 32), Vector2.zero);
                sprite.name = "panel";
                UnityEngine.StandIn.Assets.Add("UI/Chinese/panel", sprite);
                GameObject go = new GameObject("Panel", typeof(RectTransform), typeof(Image));
                go.GetComponent<Image>().sprite = sprite;
                UIObject element = go.AddComponent<UIObject>();
                RectTransform rect = element.RectT;
                rect.sizeDelta = new Vector2(300, 120);
                rect.anchoredPosition3D = new Vector3(40, -25, 0);
                rect.localScale = new Vector3(2, 2, 1);

                UIMain.Ins.SaveUITxt(new[] { element });
                Assert.True(File.Exists(table));

                rect.sizeDelta = new Vector2(10, 10);
                rect.anchoredPosition3D = Vector3.zero;
                rect.localScale = Vector3.one;
                go.GetComponent<Image>().sprite = null;
                UIMain.Empty();
                UIMain.Ins.LoadUITxt(new[] { element });

                Assert.Equal(new Vector2(300, 120), rect.sizeDelta);
                Assert.Equal(new Vector3(40, -25, 0), rect.anchoredPosition3D);
                Assert.Equal(new Vector3(2, 2, 1), rect.localScale);
                Assert.Same(sprite, go.GetComponent<Image>().sprite);
                Assert.Same(sprite, UIMain.Ins.GetImage("panel.Png"));
            }
            finally
            {
                UIMain.Empty();
                File.Delete(table);
            }
        }

        [Fact]
        public void ElementLayoutLoadsBackWhenItsPictureIsMissingFromTheFolder()
        {
            Engine.Reset();
            UIMain.Empty();
            string table = PathData.Ins.ResPath + PathData.Ins.Path_ThisUI + MyFileSystem.Bias + PathData.Ins.PathTXTName_UI;
            try
            {
                Sprite sprite = Sprite.Create(new Texture2D(64, 32), new Rect(0, 0, 64, 32), Vector2.zero);
                sprite.name = "panel";
                GameObject go = new GameObject("Panel", typeof(RectTransform), typeof(Image));
                go.GetComponent<Image>().sprite = sprite;
                UIObject element = go.AddComponent<UIObject>();
                element.RectT.sizeDelta = new Vector2(300, 120);
                UIMain.Ins.SaveUITxt(new[] { element });

                element.RectT.sizeDelta = new Vector2(10, 10);
                UIMain.Empty();
                UIMain.Ins.LoadUITxt(new[] { element });

                Assert.Equal(new Vector2(300, 120), element.RectT.sizeDelta);
                Assert.Same(sprite, go.GetComponent<Image>().sprite);
            }
            finally
            {
                UIMain.Empty();
                File.Delete(table);
            }
        }
    }
}
