// Written for the build: phy_zenvano_003 (the ticker-timer car) reaches its curve panel as
// phy_zenvano_003_PanelCurveObject_S, which exists nowhere. Its callers use the members of
// _PanelCurveObject_S (labObjCurve, gmePanelBody, centerX/centerY, OnButtonRefreshClick), so it is
// that panel, plus what they use and no panel holds: the panel in the scene (instance), a fit flag
// for each of the ten curves the experiment can draw (isNihes, read from numNihe on; what sets a
// flag, the fit itself, is not in the sources), whether the current fit's points are shown
// (isActive), and the first panel child that can be a fit point (lineAndPointNums).
public class phy_zenvano_003_PanelCurveObject_S : _PanelCurveObject_S
{
    public static phy_zenvano_003_PanelCurveObject_S instance;

    public bool[] isNihes = new bool[10];
    public int numNihe;
    public bool isActive;
    public int lineAndPointNums;

    void OnEnable()
    {
        instance = this;
    }
}
