// Written for the build: phy_zenvano_010's Update calls these two every frame once its data panel
// has slid in (time >= 1), after refreshing the curve list and LabObjectCurve.LateUpdateForRecord,
// and no file held them. Nothing in the sources says what they show or where: 010 has no text or
// panel for an average velocity (averageVelocityText is the label of the uniform-pull button), its
// curves are drawn by phy_zenvano_010_PanelCurveObject_S, and no other experiment shows one. So
// they are the plainest form that lets the frame run: they do nothing.
public partial class phy_zenvano_010
{
    void ShowCurvesAverageVelocity()
    {
    }

    void VrShowCurvesAverageVelocity()
    {
    }
}
