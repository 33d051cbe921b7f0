using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The labs' message box (Lab3D.ShowMessageBox, _MessageBox_S): made from its prefab once, reused, closed.</summary>
    [Collection("Unity")]
    public class MessageBoxTests
    {
        [Fact]
        public void BoxIsMadeUnderTheModalCanvasReusedAndClosedGivingTheFieldItsFocusBack()
        {
            Engine.Reset();
            Lab3D.Init();
            GameObject holder = new GameObject("Prefabs");                 // inactive: the prefab wakes only as a copy
            holder.SetActive(false);
            GameObject prefab = new GameObject("_MessageBox", typeof(RectTransform));
            prefab.transform.SetParent(holder.transform);
            _MessageBox_S box = prefab.AddComponent<_MessageBox_S>();
            box.gmeTitle = new GameObject("Title", typeof(Text));
            box.gmeMessage = new GameObject("Message", typeof(Text));
            box.gmeTitle.transform.SetParent(prefab.transform);
            box.gmeMessage.transform.SetParent(prefab.transform);
            UnityEngine.StandIn.Assets.Add("_MessageBox", prefab);
            GameObject modal = new GameObject("_CanvasModal", typeof(RectTransform));
            modal.GetComponent<RectTransform>().sizeDelta = new Vector2(800, 600);
            InputField field = new GameObject("Mass", typeof(RectTransform)).AddComponent<InputField>();

            Lab3D.ShowMessageBox("Note", "Mass must be positive", 0, field);
            _MessageBox_S shown = GameObject.Find("_MessageBox").GetComponent<_MessageBox_S>();
            Assert.NotSame(box, shown);
            Assert.Same(modal.transform, shown.transform.parent);
            Assert.Equal(-400f, shown.GetComponent<RectTransform>().anchoredPosition.x);
            Assert.Equal("Mass must be positive", shown.gmeMessage.GetComponent<Text>().text);

            Lab3D.ShowMessageBox("Note", "Length must be positive", 0, field);
            Assert.Equal(1, modal.transform.childCount);                  // the same box again
            Assert.Equal("Length must be positive", shown.gmeMessage.GetComponent<Text>().text);

            shown.ExitTiShi();
            Engine.Run(1);
            Assert.Null(GameObject.Find("_MessageBox"));
            Assert.True(field.isFocused);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
