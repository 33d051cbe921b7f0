using System;
using System.Collections.Generic;
using System.Reflection;
using CydaLin.Paths;
using ShadowKit.Action;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.Misc
{
    /// <summary>The device and vendor scripts on their stand-ins, with no device present.</summary>
    [Collection("Unity")]
    public class DeviceScriptTests
    {
        [Fact]
        public void WithNoHeadsetBothControllersShowDisconnected()
        {
            Engine.Reset();
            var status = new GameObject("Status").AddComponent<TextMesh>();
            var buttons = new GameObject("Buttons").AddComponent<pelvomex.demo.ValnodexControllerButtonEvent>();
            buttons.connectStatusMesh = status;
            Engine.Run(2);

            Assert.Equal("L:disconnected\nR:disconnected", status.text);
        }

        [Fact]
        public void AnObjectKeepsItsSizeAgainstTheZSpaceViewerScaleAndStopsWithoutOne()
        {
            Engine.Reset();
            var core = new GameObject("ZCore").AddComponent<zSpace.Core.ZCore>();
            core.ViewerScale = 2f;
            var held = new GameObject("Held");
            held.transform.localScale = new Vector3(1f, 2f, 3f);
            var canceler = held.AddComponent<zSpace.SimsCommon.ViewerScaleCanceler>();
            Engine.Run(2);
            Assert.Equal(new Vector3(2f, 4f, 6f), held.transform.localScale);

            Engine.Reset();
            var alone = new GameObject("Alone").AddComponent<zSpace.SimsCommon.ViewportAligner>();
            Engine.Run(2);
            Assert.False(alone.enabled);
        }

        [Fact]
        public void AnObjectMovingAlongAPathFiresEachEventOnceAsItPassesItsDistance()
        {
            Engine.Reset();
            var path = new GameObject("Path").AddComponent<Path>();
            path.points = new List<Vector3> { Vector3.zero, new Vector3(10f, 0f, 0f) };
            var mover = new GameObject("Car").AddComponent<MoveAlongPathEvent>();
            mover.path = path;
            mover.speed = 5f;
            int passed = 0;
            var atFour = new UnityEvent();
            atFour.AddListener(() => passed++);
            mover.eventDistance = new List<float> { 4f };
            mover._events = new List<UnityEvent> { atFour };

            Engine.RunFor(0.7f);          // 3.5 along the path
            Assert.Equal(0, passed);
            Assert.Equal(3.5f, mover.transform.position.x, 1);
            Engine.RunFor(0.2f);          // past 4
            Assert.Equal(1, passed);
            Engine.RunFor(0.5f);
            Assert.Equal(1, passed);
        }

        [Fact]
        public void OnThePicoRigTheHandModelsPoseIsTheControllersEveryFrame()
        {
            Engine.Reset();
            var hand = new GameObject("HandModel");
            var pico = new GameObject("Pico").AddComponent<Pico>();
            pico.HandModel = hand;
            try
            {
                Engine.Run(1);
                Assert.Same(hand, ShowLine.VRcontroller_obj);
                hand.transform.position = new Vector3(1f, 2f, 3f);
                hand.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
                Engine.Run(1);
                Assert.Equal(new Vector3(1f, 2f, 3f), ShowLine.VRcontroller_pos);
                Assert.Equal(hand.transform.rotation, ShowLine.VRcontroller_rot);
                Assert.True(Vector3.Distance(Vector3.right, ShowLine.VRcontroller_dir) < 1e-4f);
            }
            finally
            {
                ShowLine.VRcontroller_obj = null;
                ShowLine.ProModel = 0;
            }
        }

        [Fact]
        public void WhileAFingerRestsOnTheTouchpadItsPositionFollowsEveryFrame()
        {
            Engine.Reset();
            var go = new GameObject("AnyClick");
            go.AddComponent<MeshRenderer>();
            var click = go.AddComponent<AnyClick>();
            click.HandModel = new GameObject("Hand");
            click.touchpos = new GameObject("TouchPos").AddComponent<TextMesh>();
            click.dis = new GameObject("Dis").AddComponent<TextMesh>();
            click.keyInfo = new GameObject("KeyInfo").AddComponent<TextMesh>();
            Engine.Run(1);
            Action<int> touchEvent(string name) => (Action<int>)typeof(ActionInput).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            try
            {
                ActionInput.DeviceTouchPosition[0] = new Vector2(255f, 127.5f);
                touchEvent("TouchBeginEvent")(0);
                Engine.Run(1);
                Assert.Equal(new Vector2(127.5f, 0f), click.TouchPos);
                ActionInput.DeviceTouchPosition[0] = new Vector2(127.5f, 255f);
                Engine.Run(1);
                Assert.Equal(new Vector2(0f, 127.5f), click.TouchPos);
                touchEvent("TouchEndEvent")(0);
                ActionInput.DeviceTouchPosition[0] = new Vector2(0f, 127.5f);
                Engine.Run(1);
                Assert.Equal(new Vector2(0f, 127.5f), click.TouchPos);
            }
            finally
            {
                ActionInput.DeviceTouchPosition[0] = Vector2.zero;
            }
        }

        [Fact]
        public void OnThePicoRigTheFpsReadoutShowsTheFrameRate()
        {
            Engine.Reset();
            // The rig as the scene loads it: a copy carries only the serialized (inspector) fields.
            var rig = new GameObject("Pico");
            rig.SetActive(false);
            var set = rig.AddComponent<Pico>();
            set.HandModel = new GameObject("HandModel");
            set.IsShowFps = true;
            var fps = new GameObject("Fps").AddComponent<TextMesh>();
            set.FpsText = fps.gameObject;
            UnityEngine.Object.Instantiate(rig).SetActive(true);
            try
            {
                Engine.RunFor(0.6f);
                Assert.Equal("50.00", fps.text);
                Assert.Empty(Engine.Exceptions);
            }
            finally
            {
                ShowLine.VRcontroller_obj = null;
                ShowLine.ProModel = 0;
            }
        }

        [Fact]
        public void APicoItemPassesThePointersEnterClickAndExitToItsEvents()
        {
            Engine.Reset();
            var item = new GameObject("Item").AddComponent<Pvr_Item>();
            var heard = new List<string>();
            item.PointerEnter = new UnityEvent();
            item.PointerClick = new UnityEvent();
            item.PointerExit = new UnityEvent();
            item.PointerEnter.AddListener(() => heard.Add("enter"));
            item.PointerClick.AddListener(() => heard.Add("click"));
            item.PointerExit.AddListener(() => heard.Add("exit"));
            Engine.Run(1);
            item.OnEnter();
            item.OnClick();
            item.OnExit();
            Assert.Equal(new[] { "enter", "click", "exit" }, heard.ToArray());
        }
    }
}
