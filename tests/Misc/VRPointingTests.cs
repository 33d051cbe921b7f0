using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Misc
{
    public class DragRecorder : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public int begins, drags, ends;
        public void OnBeginDrag(PointerEventData eventData) { begins++; }
        public void OnDrag(PointerEventData eventData) { drags++; }
        public void OnEndDrag(PointerEventData eventData) { ends++; }
    }

    [Collection("Unity")]
    public class VRPointingTests
    {
        /// <summary>
        /// A headset and a controller at the origin, a world canvas 2 m ahead holding a 1 m square
        /// image (the target, returned), and the event system with the VR pointer and input module.
        /// </summary>
        static GameObject PointingRig(string targetName)
        {
            Engine.Reset();
            var head = new GameObject("Head");
            head.AddComponent<Camera>();
            var hand = new GameObject("RayOrigin");
            var canvas = new GameObject("VRCanvas", typeof(RectTransform));
            canvas.AddComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            canvas.AddComponent<WorldCanvasRaycast>();
            canvas.transform.position = new Vector3(0f, 0f, 2f);
            canvas.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            var target = new GameObject(targetName, typeof(RectTransform));
            target.transform.SetParent(canvas.transform, false);
            ((RectTransform)target.transform).sizeDelta = new Vector2(100f, 100f);
            target.AddComponent<Image>();
            var events = new GameObject("EventSystem");
            events.AddComponent<EventSystem>();
            events.AddComponent<VRPointer>();
            events.AddComponent<VRInputModule>();
            ShowLine.VR_Head = head;
            ShowLine.RayOrigin = hand;
            ShowLine.UseObj = null;
            ShowLine.Droping = false;
            return target;
        }
        [Fact]
        public void HoldingTheTriggerWhileTheRayMovesDragsTheUIUnderIt()
        {
            var handle = PointingRig("Handle").AddComponent<DragRecorder>();
            try
            {
                ShowLine.VRcontroller_dir = Vector3.forward;
                Engine.Run(1);
                ShowLine.isTriggerPressed = true;
                Engine.Run(2);
                Assert.Equal(0, handle.begins);       // held still: no drag

                ShowLine.VRcontroller_dir = new Vector3(0.1f, 0f, 1f).normalized;
                Engine.Run(1);
                ShowLine.VRcontroller_dir = new Vector3(0.2f, 0f, 1f).normalized;
                Engine.Run(1);
                Assert.Equal(1, handle.begins);
                Assert.True(handle.drags >= 2);

                ShowLine.isTriggerPressed = false;
                Engine.Run(2);
                Assert.Equal(1, handle.ends);
            }
            finally
            {
                ShowLine.isTriggerPressed = false;
                ShowLine.VR_Head = null;
                ShowLine.RayOrigin = null;
            }
        }

        [Fact]
        public void TheControllerRayAndTriggerClickTheButtonOnAWorldCanvas()
        {
            GameObject buttonGo = PointingRig("Run");
            int clicks = 0;
            buttonGo.AddComponent<Button>().onClick.AddListener(() => clicks++);

            try
            {
                // Pointing beside the button: no hit.
                ShowLine.VRcontroller_dir = new Vector3(0.5f, 0f, 1f).normalized;
                Engine.Run(2);
                Assert.False(ShowLine.IsVRUI);

                // Pointing at it: the pointer is over the UI, at the button.
                ShowLine.VRcontroller_dir = Vector3.forward;
                Engine.Run(1);
                Assert.True(ShowLine.IsVRUI);
                Assert.Same(buttonGo, ShowLine.UIHitObj);
                Assert.Equal(2f, ShowLine.UIPoint.z, 3);

                ShowLine.isTriggerPressed = true;
                Engine.Run(2);
                Assert.Equal(0, clicks);
                ShowLine.isTriggerPressed = false;
                Engine.Run(2);
                Assert.Equal(1, clicks);
            }
            finally
            {
                ShowLine.isTriggerPressed = false;
                ShowLine.VR_Head = null;
                ShowLine.RayOrigin = null;
            }
        }
    }
}
