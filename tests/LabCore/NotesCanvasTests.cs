using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The notes panel (_CanvasNotes_S): the overview opens and closes, a topic opens its detail and Back closes it.</summary>
    [Collection("Unity")]
    public class NotesCanvasTests
    {
        static GameObject Child(GameObject parent, string name, params System.Type[] components)
        {
            GameObject go = new GameObject(name, components);
            go.transform.SetParent(parent.transform);
            return go;
        }

        [Fact]
        public void OverviewOpensATopicOpensItsDetailAndBackAndHideCloseThem()
        {
            Engine.Reset();
            Lab3D.currentSceneNotesName = "Notes/synthesis";
            UnityEngine.StandIn.Assets.Add("Notes/synthesis", new TextAsset("<!--SYMD-START-->aim<!--SYMD-END-->"));
            GameObject notes = new GameObject("Notes", typeof(RectTransform), typeof(Canvas));
            notes.SetActive(false);
            Child(notes, "Btn-Introduce");
            GameObject top = Child(notes, "CanvasNotesTop", typeof(RectTransform), typeof(Canvas));
            GameObject sub = Child(notes, "CanvasNotesSub1", typeof(RectTransform), typeof(Canvas));
            Child(notes, "RawImageBackGround", typeof(RectTransform));
            Child(notes, "RawImageBackGroundSub", typeof(RectTransform));
            GameObject name = Child(top, "TextExperimentName", typeof(Text));
            Child(sub, "TextExperimentNameSub", typeof(Text));
            Child(sub, "TextArticle", typeof(Text));
            Child(sub, "Scrollbar1", typeof(Scrollbar));
            Child(sub, "RawImageMask", typeof(RectTransform)).GetComponent<RectTransform>().sizeDelta = new Vector2(400, 300);
            Child(top, "TextTitleSub11", typeof(Text));
            _CanvasNotes_S script = notes.AddComponent<_CanvasNotes_S>();
            notes.SetActive(true);
            Engine.Run(1);
            GameObject back = Lab3D.GetChildGameObjectStartsWith(notes, "Btn-Introduce");
            Assert.Equal("CanvasNotes", notes.name);
            Assert.False(top.GetComponent<Canvas>().enabled);             // starts hidden
            Assert.False(back.activeSelf);

            script.Show();
            Assert.True(Engine.RunUntil(() => script.iState == 3, 30));
            Assert.True(top.GetComponent<Canvas>().enabled);
            Assert.Equal(Vector3.one, top.transform.localScale);
            Assert.False(sub.GetComponent<Canvas>().enabled);

            script.ShowSYMD();
            Assert.True(Engine.RunUntil(() => script.iState == 3, 30));
            Assert.True(sub.GetComponent<Canvas>().enabled);
            Assert.Equal(Vector3.one, sub.transform.localScale);
            Assert.True(back.activeSelf);
            Assert.False(name.activeSelf);
            Assert.StartsWith("材料化学微流体系统", Lab3D.GetChildGameObjectStartsWith(notes, "TextArticle").GetComponent<Text>().text);
            Assert.EndsWith("aim", Lab3D.GetChildGameObjectStartsWith(notes, "TextArticle").GetComponent<Text>().text);   // and then the notes' own part

            script.BackToIntroduce();
            Assert.True(Engine.RunUntil(() => script.iState == 3, 30));
            Assert.False(sub.GetComponent<Canvas>().enabled);
            Assert.False(back.activeSelf);
            Assert.True(name.activeSelf);

            Lab3D.isFreeze = true;
            script.Hide();
            Assert.True(Engine.RunUntil(() => script.iState == 3, 30));
            Assert.False(notes.GetComponent<Canvas>().enabled);
            Assert.False(Lab3D.isFreeze);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
