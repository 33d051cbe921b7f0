using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class StepHintTests
    {
        static Transform Node(Transform parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            return go.transform;
        }

        static T Add<T>(Transform parent, string name) where T : Component
        {
            return Node(parent, name).gameObject.AddComponent<T>();
        }

        // A step panel and a tip box, as both the desktop canvas and the VR camera canvas hold them.
        static void Panels(Transform canvas)
        {
            var steps = Node(canvas, "MessageBuZhou");
            Add<Text>(steps, "Text_buzhou");
            Add<Text>(steps, "Text_message");
            Add<Text>(Node(Node(Node(steps, "ScrollView"), "Viewport"), "Content"), "Text");
            var tip = Node(canvas, "Message");
            tip.gameObject.AddComponent<WarnMessage>();
            Add<Image>(tip, "ImageTiShi");
            Add<Image>(tip, "ImageJiZenvano");
            Add<Text>(tip, "TipMess");
            tip.gameObject.SetActive(false);
        }

        [Fact]
        public void StepTextsShowOnBothCanvasesAndATipHidesAfterItsTime()
        {
            Engine.Reset();
            Panels(Node(Node(null, "Canvas"), "FSpaceCanvas"));
            var vrCanvas = Node(Node(Node(null, "VR Rig"), "FVisuals"), "CameraCanvas");
            vrCanvas.gameObject.AddComponent<WorldCanvasRaycast>();
            Panels(vrCanvas);
            var hints = new GameObject("TiShi").AddComponent<TiShiCtrl>();
            Engine.Run(1);

            hints.BuZhouMess("Step 1", "Hang the weight.\\nRead the scale.");

            Assert.Equal("Step 1", hints.Text_buzhou.text);
            Assert.Equal("Hang the weight.\nRead the scale.", hints.Text_message.text);
            Assert.Equal("Hang the weight.\nRead the scale.", hints.VR_Text_message.text);
            // Two lines make the panel 56 high, raised by half of it.
            Assert.Equal(56f, hints._MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y);
            Assert.Equal(28f, hints._MessageBuZhou.GetComponent<RectTransform>().anchoredPosition.y);
            // The width is 100 plus a font size per character of the longest line (16).
            Assert.Equal(100f + 16 * hints.Text_message.fontSize, hints._MessageBuZhou.GetComponent<RectTransform>().sizeDelta.x);

            hints.TiShiMess("Too fast", 1f);
            Assert.Equal("Too fast", hints.TipMess.text);
            Assert.True(hints._Message.gameObject.activeSelf);
            Assert.True(hints.ImageTiShi.gameObject.activeSelf);
            Assert.False(hints.ImageJiZenvano.gameObject.activeSelf);
            Assert.True(hints.VR_Message.gameObject.activeSelf);

            Engine.RunFor(0.5f);
            Assert.True(hints._Message.gameObject.activeSelf);
            Engine.RunFor(0.6f);
            Assert.False(hints._Message.gameObject.activeSelf);
            Assert.False(hints.VR_Message.gameObject.activeSelf);
        }
    }
}
