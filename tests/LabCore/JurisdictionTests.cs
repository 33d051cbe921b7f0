using DALMEVIA.Jurisdiction;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>Permissions (DALMEVIA.Jurisdiction): one bit per permission id in the words the login hands over.</summary>
    [Collection("Unity")]
    public class JurisdictionTests
    {
        [Fact]
        public void PermissionFollowsItsBit()
        {
            // bit 4 (JieTu, id 5) and bit 1 (HeiPing, id 2)
            JurisdictionManage.instans.Init(new long[] { (1L << 4) | (1L << 1) });
            Assert.True(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JieTu));
            Assert.True(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.HeiPing));
            Assert.False(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JianKong));
            Assert.False(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.WeiZhiGenZong));
        }

        [Fact]
        public void IdsPastTheFirstWordUseTheNextWord()
        {
            JurisdictionManage.instans.Init(new long[] { 0L, 1L });          // id 65: bit 0 of word 1
            Assert.True(JurisdictionManage.instans.IsJurisdiction(TypeData.GetTypeData(65)));
            Assert.False(JurisdictionManage.instans.IsJurisdiction(TypeData.GetTypeData(1)));
            Assert.False(JurisdictionManage.instans.IsJurisdiction(TypeData.GetTypeData(129)));  // no third word
        }

        [Fact]
        public void NoDataOrBadIdGrantsNothing()
        {
            JurisdictionManage.instans.Init(null);
            Assert.False(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.XueShengZhuangTai));
            JurisdictionManage.instans.Init(new long[] { -1L });
            Assert.False(JurisdictionManage.instans.IsJurisdiction(TypeData.GetTypeData(0)));
            Assert.True(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.XueShengZhuangTai));
        }
    }
}
