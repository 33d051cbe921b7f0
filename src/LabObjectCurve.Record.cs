// Written for the build: phy_zenvano_010 calls LabObjectCurve.LateUpdateForRecord every frame
// after its curve list is refreshed, and no file held it. Nothing in the sources says what it
// records: the samples of 010's curves are taken by phy_zenvano_010_PanelCurveObject_S.Update and
// the recording time by phy_zenvano_010_DataSetting.FixedUpdate, and no other caller or curve
// panel has a late record step. So it is the plainest form that lets the frame run: it does
// nothing.
public partial class LabObjectCurve
{
    public void LateUpdateForRecord()
    {
    }
}
