using Xunit;

namespace Tests.LabCore
{
    /// <summary>The catalogue of high-school physics labs and which of them the demo opens (Phy_Zenvano_Labs).</summary>
    [Collection("Unity")]
    public class LabListTests
    {
        [Fact]
        public void DemoOpensOnlyItsMarkedLabs()
        {
            Phy_Zenvano_Labs.init();

            int first = Phy_Zenvano_Labs.SceneNameToIndex("phy_zenvano_001");
            Assert.Equal(0, first);
            Assert.False(Phy_Zenvano_Labs.isDemo[first]);
            Assert.True(Phy_Zenvano_Labs.isDemo[Phy_Zenvano_Labs.SceneNameToIndex("phy_zenvano_002")]);
            int open = 0;
            foreach (bool demo in Phy_Zenvano_Labs.isDemo) if (demo) open++;
            Assert.Equal(20, open);
        }

        [Fact]
        public void UnknownSceneHasNoIndexAndNoName()
        {
            Phy_Zenvano_Labs.init();
            Assert.Equal(-1, Phy_Zenvano_Labs.SceneNameToIndex("phy_zenvano_999"));
            Assert.Equal(string.Empty, Phy_Zenvano_Labs.SceneNameToLabName("phy_zenvano_999"));
            Assert.Equal(string.Empty, Phy_Zenvano_Labs.GetLabNameFromUnityNO("phy_zenvano_999"));
        }
    }
}
