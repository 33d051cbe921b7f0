using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Spine
{
    [Collection("Unity")]
    public class DialogInputTests
    {
        [Theory]
        [InlineData(InputField.ContentType.IntegerNumber, InputFieldMagnger.KeyBoardType.NumberKeyBoard)]
        [InlineData(InputField.ContentType.Standard, InputFieldMagnger.KeyBoardType.TotalKeyBoard)]
        public void AFieldLeftToOtherGetsTheKeyboardOfItsContent(InputField.ContentType content, InputFieldMagnger.KeyBoardType expected)
        {
            Engine.Reset();
            var go = new GameObject("Field", typeof(RectTransform));
            go.AddComponent<InputField>().contentType = content;
            var magnger = go.AddComponent<InputFieldMagnger>();

            Engine.Run(1);

            Assert.Equal(expected, magnger.keyType);
            Assert.Same(go.GetComponent<InputField>(), magnger.NeiRong);
        }
    }
}
