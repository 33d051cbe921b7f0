using UnityEngine.StandIn;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class NeedleTests
    {
        [Fact]
        public void ANeedleSentPastTheScaleStopsAtItsEndAndSettlesThere()
        {
            Engine.Reset();
            Engine.Run(1);
            var needle = new DampedVibrationMotion();
            needle.SetRange(50f, -50f);
            needle.SetK(3f);
            needle.ResetTarget(0f, 80f);

            Assert.Equal(-50f, needle.RangeMin);
            Assert.Equal(1f, needle.K);
            Assert.Equal(50f, needle.Balance);
            Assert.False(needle.IsStable());

            Assert.Equal(50f, needle.Move());
            Assert.True(needle.IsStable());
        }
    }
}
