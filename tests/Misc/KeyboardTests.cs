using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class KeyboardTests
    {
        static Transform Child(Transform parent, string name, bool active = true)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go.transform;
        }

        static Button Key(Transform parent, string name)
        {
            var key = Child(parent, name).gameObject.AddComponent<Button>();
            Child(key.transform, "Text").gameObject.AddComponent<Text>();
            return key;
        }

        // The "VirtualKeyBoard" prefab: Keys/0 is the full keyboard, Keys/1 the number pad.
        static GameObject BuildKeyboard()
        {
            var root = new GameObject("VirtualKeyBoard");
            var keys = Child(root.transform, "Keys");

            var full = Child(keys, "Total", false);
            var total = full.gameObject.AddComponent<TotalKeyBoard>();
            total.NumberKeyBoard = Child(full, "Number");
            Key(total.NumberKeyBoard, "7");
            total.FukeyBoard = Child(full, "Fu");
            total.CenterKeyUpperBoard = Child(full, "Upper");
            Key(total.CenterKeyUpperBoard, "A");
            total.CenterKeyTowwerBoard = Child(full, "Lower");
            Key(total.CenterKeyTowwerBoard, "a");
            total.MenuKeyBoard = Child(full, "Menu");
            foreach (var name in new[] { "FomatChangeBtn", "SpaceBtn", "BackBtn", "CleanBtn", "ItemBtn", "ConfirmBtn" })
                Key(total.MenuKeyBoard, name);

            var pad = Child(keys, "Pad", false);
            var number = pad.gameObject.AddComponent<NumberKeyBoard>();
            number._NumberKeyBoard = Child(pad, "Digits");
            foreach (var name in new[] { "1", "2", "." })
                Key(number._NumberKeyBoard, name);
            number.FukeyBoard = Child(pad, "Fu");
            number.MenuKeyBoard = Child(pad, "Menu");
            foreach (var name in new[] { "Back", "Clean", "FuHaoBtn", "Confirm" })
                Key(number.MenuKeyBoard, name);
            return root;
        }

        static InputFieldMagnger Field(Transform canvas, InputField.ContentType content)
        {
            var go = new GameObject("Field", typeof(RectTransform));
            go.transform.SetParent(canvas, false);
            go.AddComponent<InputField>().contentType = content;
            return go.AddComponent<InputFieldMagnger>();
        }

        static void Press(GameObject keyboard, string path)
        {
            keyboard.transform.Find(path).GetComponent<Button>().onClick.Invoke();
        }

        [Fact]
        public void KeysTypeIntoTheFieldLastClickedWithThePadOfItsContent()
        {
            Engine.Reset();
            var canvas = new GameObject("Canvas", typeof(Canvas));
            canvas.AddComponent<WorldCanvasRaycast>();
            var number = Field(canvas.transform, InputField.ContentType.DecimalNumber);
            var text = Field(canvas.transform, InputField.ContentType.Standard);
            var keyboard = BuildKeyboard();
            keyboard.SetActive(false);
            ShowLine.VRKeyBoard = keyboard;
            CameraMain_S.IsChange = true;
            try
            {
                Engine.Run(1);

                number.OnPointerClick(null);
                Engine.Run(1);
                Assert.True(keyboard.activeSelf);
                Assert.True(keyboard.transform.Find("Keys/Pad").gameObject.activeSelf);
                Assert.False(keyboard.transform.Find("Keys/Total").gameObject.activeSelf);
                Press(keyboard, "Keys/Pad/Digits/1");
                Press(keyboard, "Keys/Pad/Digits/.");
                Press(keyboard, "Keys/Pad/Digits/2");
                Press(keyboard, "Keys/Pad/Menu/Back");
                Press(keyboard, "Keys/Pad/Digits/1");
                Engine.Run(2);
                Assert.Equal("1.1", number.NeiRong.text);

                text.OnPointerClick(null);
                Engine.Run(1);
                Assert.True(keyboard.transform.Find("Keys/Total").gameObject.activeSelf);
                Press(keyboard, "Keys/Total/Upper/A");
                Press(keyboard, "Keys/Total/Menu/SpaceBtn");
                Press(keyboard, "Keys/Total/Number/7");
                Engine.Run(2);
                Assert.Equal("A 7", text.NeiRong.text);
                Assert.Equal("1.1", number.NeiRong.text);

                Press(keyboard, "Keys/Total/Menu/ConfirmBtn");
                Assert.False(keyboard.activeSelf);
            }
            finally
            {
                ShowLine.VRKeyBoard = null;
                ShowLine.InstanceInputField = null;
                CameraMain_S.IsChange = false;
            }
        }

        [Fact]
        public void TheSimpleKeyboardsAppendBackspaceAndClear()
        {
            Engine.Reset();
            var field = new GameObject("Field", typeof(RectTransform)).AddComponent<InputField>();
            var jianPan = new GameObject("JianPan").AddComponent<JianPan>();
            jianPan.input = field;
            jianPan.ClickKey("4");
            jianPan.ClickKey("2");
            jianPan.Backspace();
            Assert.Equal("4", field.text);

            var vr = new GameObject("VRKeyBoard_S").AddComponent<VRKeyBoard_S>();
            vr.input = field;
            vr.TEXT = new GameObject("Text").AddComponent<Text>();
            vr.ClickKey("x");
            Assert.Equal("4x", vr.TEXT.text);
            vr.ClearAll();
            Assert.Equal("", field.text);
            vr.Backspace();
            Assert.Equal("", field.text);
        }

        [Fact]
        public void TheVRKeyboardFacesTheHeadsetAndAKeyPressLightsItAndCountsAsAUIClick()
        {
            Engine.Reset();
            var head = new GameObject("Head");
            head.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            ShowLine.VR_Head = head;
            try
            {
                var keyboard = new GameObject("VirtualKeyBoard").AddComponent<VRKeyBoard>();
                Button key = Key(keyboard.transform, "A");
                Text label = key.GetComponentInChildren<Text>();
                Engine.Run(1);
                Assert.Equal(head.transform.rotation, keyboard.transform.rotation);

                ShowLine.IsVRUI = false;
                keyboard.KeyBoardBtnDown(key);
                Assert.Equal(Color.white, label.color);
                Assert.True(ShowLine.IsVRUI);
                Assert.Same(keyboard.gameObject, ShowLine.UIHitObj);
            }
            finally
            {
                ShowLine.VR_Head = null;
                ShowLine.UIHitObj = null;
                ShowLine.IsVRUI = false;
            }
        }
    }
}
