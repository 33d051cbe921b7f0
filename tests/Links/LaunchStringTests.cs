using JDSystem.ExternalMes;
using Xunit;

namespace Tests.Links
{
    [Collection("Unity")]
    public class LaunchStringTests
    {
        [Fact]
        public void TheLaunchStringIsReadInBothForms()
        {
            int calls = 0;
            _JDExternalMesMgr_S.GetExternalMes counted = () => calls++;
            _JDExternalMesMgr_S.OnExternalCall += counted;
            try
            {
                _JDExternalMesMgr_S.ParseExternalMes("SYName:Lens;SYNumber:017;RuntimeMode:Exam;UserName:Li;");
                Assert.Equal("Lens", _JDExternalMesMgr_S.SyName);
                Assert.Equal("017", _JDExternalMesMgr_S.SyNumber);
                Assert.Equal("Exam", _JDExternalMesMgr_S.RuntimeMode);
                Assert.Equal("Li", _JDExternalMesMgr_S.UserName);
                Assert.Null(_JDExternalMesMgr_S.UserType);

                _JDExternalMesMgr_S.ParseExternalMes(new[] { "UserUnitName:School", "UserType:Teacher", "UserPassword:pw" });
                Assert.Equal("School", _JDExternalMesMgr_S.UserUnitName);
                Assert.Equal("Teacher", _JDExternalMesMgr_S.UserType);
                Assert.Equal("pw", _JDExternalMesMgr_S.UserPassword);
                // The new set replaces the old one whole.
                Assert.Null(_JDExternalMesMgr_S.SyName);
                Assert.Equal(2, calls);
            }
            finally
            {
                _JDExternalMesMgr_S.OnExternalCall -= counted;
            }
        }

        [Theory]
        [InlineData("SYName:Lens;Color:Red")]
        [InlineData("SYName:Lens;UserName:a:b")]
        public void ALaunchStringWithABadEntryChangesNothing(string launch)
        {
            _JDExternalMesMgr_S.ParseExternalMes("SYName:Kept");
            int calls = 0;
            _JDExternalMesMgr_S.GetExternalMes counted = () => calls++;
            _JDExternalMesMgr_S.OnExternalCall += counted;
            _JDExternalMesMgr_S.ParseExternalMes(launch);
            _JDExternalMesMgr_S.OnExternalCall -= counted;
            Assert.Equal("Kept", _JDExternalMesMgr_S.SyName);
            Assert.Equal(0, calls);
        }

        [Fact]
        public void TheJsonFormFillsTheSameDetailsAndLogShowsThem()
        {
            _JDExternalMesMgr_S.ParseExternalMes_Json("{\"syName\":\"Spring\",\"userType\":\"Student\"}");
            Assert.Equal("Spring", _JDExternalMesMgr_S.SyName);
            Assert.Equal("Student", _JDExternalMesMgr_S.UserType);
            Assert.Contains("\"syName\": \"Spring\"", _JDExternalMesMgr_S.Log());
        }
    }
}
