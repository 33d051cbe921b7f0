using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The VR UI adapters (UI_*): the controller's trigger and ray turned into UI events.</summary>
    [Collection("Unity")]
    public class VRPointerAdapterTests
    {
        static List<RaycastResult> Hit(GameObject go) => new List<RaycastResult> { new RaycastResult { gameObject = go } };

        [Fact]
        public void TriggerPressAndReleaseClicksTheButtonUnderTheRay()
        {
            Engine.Reset();
            var button = new GameObject("Run").AddComponent<Button>();
            var label = new GameObject("Label");
            label.transform.SetParent(button.transform);
            int clicks = 0;
            button.onClick.AddListener(() => clicks++);
            var data = new PointerEventData(null);
            data.hovered.Add(label);                   // as the world raycaster lists the ray's hits
            var adapter = new UI_DownUpClick();

            ShowLine.isTriggerPressed = true;
            adapter.Process(data, Hit(label));         // the hit is the label, the press goes up to the button
            Assert.Same(button.gameObject, data.pointerPress);
            adapter.Process(data, Hit(label));         // held: nothing more
            Assert.Equal(0, clicks);

            ShowLine.isTriggerPressed = false;
            adapter.Process(data, Hit(label));
            Assert.Equal(1, clicks);
            Assert.Null(data.pointerPress);
            adapter.Process(data, Hit(label));         // released: no second click
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void RayLeavingThePressedButtonBeforeTheReleaseClicksNothing()
        {
            Engine.Reset();
            var button = new GameObject("Run").AddComponent<Button>();
            var other = new GameObject("Elsewhere");
            int clicks = 0;
            button.onClick.AddListener(() => clicks++);
            var data = new PointerEventData(null);
            var adapter = new UI_DownUpClick();

            ShowLine.isTriggerPressed = true;
            data.hovered.Add(button.gameObject);
            adapter.Process(data, Hit(button.gameObject));
            Assert.Same(button.gameObject, data.pointerPress);
            data.hovered.Clear();
            data.hovered.Add(other);
            adapter.Process(data, Hit(other));         // held, the ray now elsewhere
            ShowLine.isTriggerPressed = false;
            adapter.Process(data, Hit(other));
            Assert.Equal(0, clicks);
        }

        [Fact]
        public void NoTriggerNoPress()
        {
            Engine.Reset();
            var button = new GameObject("Run").AddComponent<Button>();
            int clicks = 0;
            button.onClick.AddListener(() => clicks++);
            var data = new PointerEventData(null);
            ShowLine.isTriggerPressed = false;
            ShowLine.isAxisPressed = false;
            new UI_DownUpClick().Process(data, Hit(button.gameObject));
            new UI_DownUpClick().Process(data, Hit(button.gameObject));
            Assert.Null(data.pointerPress);
            Assert.Equal(0, clicks);
        }

        [Fact]
        public void RayEntersAndLeavesAButton()
        {
            Engine.Reset();
            var button = new GameObject("Run").AddComponent<Button>();
            var other = new GameObject("Elsewhere");
            var data = new PointerEventData(null);
            var adapter = new UI_EnterExit();

            adapter.Process(data, Hit(button.gameObject));
            Assert.Same(button.gameObject, data.pointerEnter);
            adapter.Process(data, Hit(button.gameObject));
            Assert.Same(button.gameObject, data.pointerEnter);
            adapter.Process(data, Hit(other));
            Assert.Null(data.pointerEnter);
            adapter.Process(data, new List<RaycastResult>());
            Assert.Null(data.pointerEnter);
        }

        [Fact]
        public void TriggerOnEmptySpaceDeselects()
        {
            Engine.Reset();
            var field = new GameObject("Field").AddComponent<InputField>();
            GameObject selected = null;
            var adapter = new UI_SelectDeslect(() => selected, go => selected = go);
            var data = new PointerEventData(null);

            ShowLine.isTriggerPressed = true;
            adapter.Process(data, Hit(field.gameObject));
            Assert.Same(field.gameObject, selected);
            Assert.True(field.isFocused);

            adapter.Process(data, Hit(new GameObject("Wall")));
            Assert.Null(selected);
            Assert.False(field.isFocused);
            ShowLine.isTriggerPressed = false;
        }

        /// <summary>A panel that notes the drag and scroll events it is sent.</summary>
        public class Recorder : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler, IScrollHandler
        {
            public readonly List<string> events = new List<string>();
            public void OnBeginDrag(PointerEventData e) => events.Add("begin");
            public void OnDrag(PointerEventData e) => events.Add("drag");
            public void OnEndDrag(PointerEventData e) => events.Add("end");
            public void OnDrop(PointerEventData e) => events.Add("drop");
            public void OnScroll(PointerEventData e) => events.Add("scroll " + e.scrollDelta.y);
        }

        [Fact]
        public void HeldTriggerWithAMovingRayDragsThePanelAndReleaseDropsIt()
        {
            Engine.Reset();
            var panel = new GameObject("Panel").AddComponent<Recorder>();
            var label = new GameObject("Label");
            label.transform.SetParent(panel.transform);
            var data = new PointerEventData(null);
            var drag = new UI_Drag();
            ShowLine.isAxisPressed = false;

            ShowLine.isTriggerPressed = true;
            drag.Process(data, Hit(label));                   // held, but the ray has not moved
            Assert.Null(data.pointerDrag);
            data.delta = new Vector2(4f, 0f);
            drag.Process(data, Hit(label));
            Assert.Same(panel.gameObject, data.pointerDrag);
            data.hovered.Add(label);
            drag.Process(data, Hit(label));                   // still over the panel: the drag goes on
            Assert.Equal(new[] { "begin", "drag", "drag" }, panel.events);

            ShowLine.isTriggerPressed = false;
            drag.Process(data, Hit(label));
            Assert.Null(data.pointerDrag);
            Assert.Equal(new[] { "begin", "drag", "drag", "end", "drop" }, panel.events);

            panel.events.Clear();
            var scroll = new UI_Scroll();
            scroll.Process(data, Hit(label));                 // no wheel: nothing
            data.scrollDelta = new Vector2(0f, 1f);
            scroll.Process(data, Hit(label));
            Assert.Equal(new[] { "scroll 1" }, panel.events);
        }
    }
}
