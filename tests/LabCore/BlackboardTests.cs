using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The blackboard (_CanvasBlackboard_S): each tab shows its part of the lab's notes.</summary>
    [Collection("Unity")]
    public class BlackboardTests
    {
        static GameObject TextObject(string name) => new GameObject(name).AddComponent<Text>().gameObject;

        [Fact]
        public void TabShowsItsPartOfTheNotes()
        {
            Engine.Reset();
            Lab3D.currentSceneTitleName = "Free fall";
            Lab3D.currentSceneNotesName = "Notes/free_fall";
            // The notes' marks are hidden strings; the stand-in names them "#n".
            UnityEngine.StandIn.Assets.Add("Notes/free_fall", new TextAsset("#192298<aim>:Measure g.!#192326 and the rest"));

            GameObject board = new GameObject("Blackboard");
            board.SetActive(false);
            _CanvasBlackboard_S script = board.AddComponent<_CanvasBlackboard_S>();
            script.gmeNameOfShiYan = TextObject("Name").GetComponent<Text>();
            script.gmeSYMD = TextObject("SYMD");
            script.gmeSYYL = TextObject("SYYL");
            script.gmeSYQC = TextObject("SYQC");
            script.gmeSYBZ = TextObject("SYBZ");
            script.gmeSYJL = TextObject("SYJL");
            script.gmeTextNote = TextObject("Note");
            script.gmeScrollBar = new GameObject("Scroll");
            script.gmeScrollBar.AddComponent<Scrollbar>();
            script.list_AddMouseCtrl = new System.Collections.Generic.List<GameObject>();
            board.SetActive(true);
            Engine.Run(1);                                   // Start opens the first tab (aim)

            Text note = script.gmeTextNote.GetComponent<Text>();
            Assert.Equal("Free fall", script.gmeNameOfShiYan.text);
            Assert.Equal("#192350" + "Measure g.", note.text);
            Assert.Equal(new Color(0.85f, 0.85f, 0.85f), script.gmeSYMD.GetComponent<Text>().color);

            script.Btn_blackboard("#192370");                // a tab whose part the notes lack: its title only
            Assert.Equal("#192434", note.text);
            Assert.Equal(new Color(0.45f, 0.45f, 0.45f), script.gmeSYMD.GetComponent<Text>().color);
            Assert.Equal(new Color(0.85f, 0.85f, 0.85f), script.gmeSYYL.GetComponent<Text>().color);
        }
    }
}
