using System;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using LabObject = Lab3D.LabObject;

namespace Tests.LabCore
{
    /// <summary>Links between lab objects (Lab3D.AddLinkTos/RemoveLinkTos/FixLinkTosPosition), limits (FixPosition, FixVelocity), pushing overlapping objects apart (SeparateGmeObjXZ) and deleting an object.</summary>
    [Collection("Unity")]
    public class LabLinkAndLimitTests
    {
        static LabObject Obj(string name, Vector3 at)
        {
            var labObj = new LabObject();
            labObj.name = name;
            labObj.guid = Guid.NewGuid().ToString();
            labObj.gmeObj = new GameObject(name);
            labObj.gmeObj.transform.position = at;
            Lab3D.labObjs.Add(labObj);
            return labObj;
        }

        static Lab3D.LinkToProperty Hook(LabObject labObj, Vector3 at, bool strong = false)
        {
            var hook = new Lab3D.LinkToProperty { linkType = "hook", linkNameSW = "hook1", isEnable = true, position = at, isStrong = strong };
            labObj.linkToPropertys.Add(hook);
            return hook;
        }

        static Lab3D.LinkByProperty Eye(LabObject labObj, Vector3 at, int max = 1)
        {
            var eye = new Lab3D.LinkByProperty
            {
                linkType = "hook", linkNameSW = "eye1", isEnable = true, position = at, maxLinkCount = max,
                rangeMin = new Vector3(-0.1f, -0.1f, -0.1f), rangeMax = new Vector3(0.1f, 0.1f, 0.1f),
            };
            labObj.linkByPropertys.Add(eye);
            return eye;
        }

        static void NewLab()
        {
            Engine.Reset();
            Lab3D.Init();
        }

        [Fact]
        public void HookInReachLinksAndUnlinksInPairs()
        {
            NewLab();
            LabObject weight = Obj("weight", Vector3.zero);
            LabObject spring = Obj("spring", new Vector3(1f, 0f, 0f));
            Hook(weight, new Vector3(1.05f, 0f, 0f));
            Eye(spring, new Vector3(1f, 0f, 0f));

            Lab3D.AddLinkTos(weight);
            Assert.Single(weight.linkedTos);
            Assert.Equal(spring.guid, weight.linkedTos[0].guid);
            Assert.Single(spring.linkedBys);
            Assert.Equal(weight.guid, spring.linkedBys[0].linkByGuid);

            Lab3D.AddLinkTos(weight);                  // the hook already holds its link
            Assert.Single(weight.linkedTos);

            Lab3D.RemoveLinkTos(weight, false);
            Assert.Empty(weight.linkedTos);
            Assert.Empty(spring.linkedBys);
        }

        [Fact]
        public void HookOutOfReachOrEyeFullStaysFree()
        {
            NewLab();
            LabObject far = Obj("far", Vector3.zero);
            LabObject first = Obj("first", Vector3.zero);
            LabObject second = Obj("second", Vector3.zero);
            LabObject spring = Obj("spring", new Vector3(1f, 0f, 0f));
            Eye(spring, new Vector3(1f, 0f, 0f), max: 1);
            Hook(far, new Vector3(1.2f, 0f, 0f));        // outside the eye's 0.1 box
            Hook(first, new Vector3(1f, 0.05f, 0f));
            Hook(second, new Vector3(1f, -0.05f, 0f));

            Lab3D.AddLinkTos(far);
            Lab3D.AddLinkTos(first);
            Lab3D.AddLinkTos(second);

            Assert.Empty(far.linkedTos);
            Assert.Single(first.linkedTos);
            Assert.Empty(second.linkedTos);              // the eye takes one link only
        }

        [Fact]
        public void StrongLinkStaysUnlessStrongLinksAreCleared()
        {
            NewLab();
            LabObject weight = Obj("weight", Vector3.zero);
            LabObject spring = Obj("spring", Vector3.zero);
            Hook(weight, Vector3.zero, strong: true);
            Eye(spring, Vector3.zero);
            Lab3D.AddLinkTos(weight);

            Lab3D.RemoveLinkTos(weight, false);
            Assert.Single(weight.linkedTos);
            Lab3D.RemoveLinkTos(weight, true);
            Assert.Empty(weight.linkedTos);
            Assert.Empty(spring.linkedBys);
        }

        [Fact]
        public void NewLinkKeepsItsOffsetWithinTheHookRange()
        {
            NewLab();
            LabObject weight = Obj("weight", Vector3.zero);
            LabObject spring = Obj("spring", Vector3.zero);
            var hook = Hook(weight, new Vector3(0.08f, 0.05f, 0f));
            hook.xRevType = 2;                           // x kept between rangeMin and rangeMax of the eye
            hook.rangeMin = new Vector3(-0.02f, 0f, 0f);
            hook.rangeMax = new Vector3(0.02f, 0f, 0f);
            hook.yRevType = 1;                           // y pinned to the eye plus rangeMin
            Eye(spring, Vector3.zero);
            Lab3D.AddLinkTos(weight);

            Lab3D.FixLinkTosPosition(weight);
            Lab3D.LinkedTo link = weight.linkedTos[0];
            Assert.Equal(0.02f, link.relativePosition.x, 5);
            Assert.Equal(0f, link.relativePosition.y, 5);
            Assert.False(link.isNew);

            hook.position = new Vector3(-0.5f, 0f, 0f);  // an old link is not moved again
            Lab3D.FixLinkTosPosition(weight);
            Assert.Equal(0.02f, link.relativePosition.x, 5);
        }

        [Fact]
        public void PlacingTwoObjectsLinkedToEachOtherComesToAnEnd()
        {
            NewLab();
            LabObject weight = Obj("weight", Vector3.zero);
            LabObject spring = Obj("spring", Vector3.zero);
            weight.linkedTos.Add(new Lab3D.LinkedTo { guid = spring.guid });
            spring.linkedTos.Add(new Lab3D.LinkedTo { guid = weight.guid });

            // On a thread of its own, so a cycle that never ends cannot take the test run with it.
            var placing = new System.Threading.Thread(() => Lab3D.LateFixedPositionForLink(weight), 256 * 1024) { IsBackground = true };
            placing.Start();

            Assert.True(placing.Join(5000));
            Assert.True(weight.isUpdatedLinkTosPosition);
            Assert.True(spring.isUpdatedLinkTosPosition);
        }

        [Fact]
        public void PositionLimitsPinOrClampEachAxis()
        {
            NewLab();
            LabObject cart = Obj("cart", new Vector3(5f, -3f, 0.5f));
            cart.limitPXType = Lab3D.LimitType.Limited;
            cart.limitPYType = 1;                        // pinned to the minimum
            cart.limitPZType = Lab3D.LimitType.Free;
            cart.limitMinPosition = new Vector3(-1f, 0.2f, -1f);
            cart.limitMaxPosition = new Vector3(2f, 1f, 0.1f);

            Lab3D.FixPosition(cart);
            Assert.Equal(new Vector3(2f, 0.2f, 0.5f), cart.gmeObj.transform.position);

            cart.gmeObj.transform.position = new Vector3(-4f, 0.7f, 0f);
            Lab3D.FixPosition(cart);
            Assert.Equal(new Vector3(-1f, 0.2f, 0f), cart.gmeObj.transform.position);
        }

        [Fact]
        public void VelocityLimitsClampTheBody()
        {
            NewLab();
            LabObject ball = Obj("ball", Vector3.zero);
            Rigidbody body = ball.gmeObj.AddComponent<Rigidbody>();
            body.velocity = new Vector3(9f, -9f, 3f);
            ball.limitVXType = 2;
            ball.limitVYType = 2;
            ball.limitVZType = 1;
            ball.limitMinVelocity = new Vector3(-2f, -1f, 0f);
            ball.limitMaxVelocity = new Vector3(2f, 1f, 5f);

            Lab3D.FixVelocity(ball);
            Assert.Equal(new Vector3(2f, -1f, 0f), body.velocity);
        }

        [Fact]
        public void DeletedObjectLeavesTheLabAndItsLinks()
        {
            NewLab();
            LabObject weight = Obj("weight", Vector3.zero);
            LabObject spring = Obj("spring", Vector3.zero);
            Hook(weight, Vector3.zero);
            Eye(spring, Vector3.zero);
            Lab3D.AddLinkTos(weight);

            Lab3D.DeleteLabObject("spring");

            Assert.Single(Lab3D.labObjs);
            Assert.Same(weight, Lab3D.labObjs[0]);
            Assert.Empty(weight.linkedTos);
            Assert.True(spring.gmeObj == null);
        }

        [Fact]
        public void ObjectListDeletesThePickedRowOfTwoObjectsOfTheSameName()
        {
            NewLab();
            LabObject first = Obj("lamp1", Vector3.zero);
            LabObject second = Obj("lamp2", Vector3.zero);
            first.showName = second.showName = "lamp";
            GameObject row = new GameObject("row", typeof(RectTransform));   // the list's row prefab
            row.AddComponent<Image>();
            new GameObject("TextObjectName").AddComponent<Text>().transform.SetParent(row.transform);
            row.AddComponent<_Panel_Object_Line_S>();
            UnityEngine.StandIn.Assets.Add("zenlara/Panel_Object_Line_m", row);
            var list = new GameObject("list").AddComponent<_PanelObjectList_S>();
            list.gmeContent = new GameObject("content", typeof(RectTransform));
            Engine.Run(1);                                  // Start lists the two objects

            list.gmeContent.transform.GetChild(1).GetComponent<_Panel_Object_Line_S>().OnPointDown();
            list.DeleteObject();

            Assert.Same(first, Assert.Single(Lab3D.labObjs));
            Assert.True(second.gmeObj == null);
        }

        [Fact]
        public void OverlappingObjectsArePushedApartAlongTheFloorOnly()
        {
            NewLab();
            LabObject a = Obj("a", new Vector3(0f, 0f, 0f));
            LabObject b = Obj("b", new Vector3(0.9f, 0.5f, 0f));          // overlapping a by 0.1 in x
            LabObject c = Obj("c", new Vector3(0.5f, 0f, 0f));            // overlapping too, but not to be separated
            foreach (LabObject o in new[] { a, b, c })
                o.gmeObj.AddComponent<BoxCollider>();
            a.isSeparateXZ = b.isSeparateXZ = true;

            Lab3D.SeparateGmeObjXZ();

            Assert.False(a.gmeObj.GetComponent<Collider>().bounds.Intersects(b.gmeObj.GetComponent<Collider>().bounds));
            Assert.True(a.gmeObj.transform.position.x < 0f && b.gmeObj.transform.position.x > 0.9f);   // each moved half the way
            Assert.InRange(b.gmeObj.transform.position.x - a.gmeObj.transform.position.x, 1f, 1.003f);
            Assert.Equal(0.5f, b.gmeObj.transform.position.y);               // height kept
            Assert.Equal(0f, a.gmeObj.transform.position.z, 5);
            Assert.Equal(new Vector3(0.5f, 0f, 0f), c.gmeObj.transform.position);
        }
    }
}
