using DALMEVIA.Files;
using DALMEVIA.Main;
using DALMEVIA.UI;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>DALMEVIA's UI layout table (UIMain, UIData, UIObject): element places and pictures saved and put back.</summary>
    [Collection("Unity")]
    public class UILayoutTests
    {
        [Fact]
        public void SavedLayoutPutsTheElementsBack()
        {
            Engine.Reset();
            UIMain.Empty();
            MyFileSystem.DeleteFile(PathData.Ins.ResPath + PathData.Ins.Path_ThisUI, PathData.Ins.PathTXTName_UI);
            Sprite picture = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
            picture.name = "btnRun";
            UnityEngine.StandIn.Assets.Add("UI/Chinese/btnRun", picture);

            GameObject go = new GameObject("ButtonRun");
            RectTransform rect = go.AddComponent<RectTransform>();
            go.AddComponent<Image>().sprite = picture;
            UIObject element = go.AddComponent<UIObject>();
            rect.sizeDelta = new Vector2(120, 40);
            rect.anchoredPosition3D = new Vector3(10, -20, 0);
            rect.localScale = new Vector3(2, 2, 1);

            UIMain.Ins.SaveUITxt(new[] { element });
            Assert.True(MyFileSystem.IsExist(PathData.Ins.Path_UI, PathData.Ins.PathTXTName_UI));

            rect.sizeDelta = new Vector2(1, 1);
            rect.anchoredPosition3D = Vector3.zero;
            rect.localScale = Vector3.one;
            go.GetComponent<Image>().sprite = null;
            UIMain.Ins.LoadUITxt(new[] { element });

            Assert.Equal(new Vector2(120, 40), rect.sizeDelta);
            Assert.Equal(new Vector3(10, -20, 0), rect.anchoredPosition3D);
            Assert.Equal(new Vector3(2, 2, 1), rect.localScale);
            Assert.Same(picture, go.GetComponent<Image>().sprite);
            Assert.Same(picture, UIMain.Ins.GetImage("btnRun.Png"));
        }
    }
}
