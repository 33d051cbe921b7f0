// Written for the build: phy_zenvano_021's curve panel (a copy of _PanelCurveObject_S) names its
// texts through these constants, which no file held. The values are the ones _PanelCurveObject_S
// writes in the same places: the data sources and draw types its curves carry, the prefixes of the
// dots, lines and grid objects it makes and finds again, the legend toggle and its label, the four
// legend corners, and the settings panel's names.
public static class CurveConstCopyFromSign
{
    public const string STR_DATASOURCE_REALTIME = "时间";
    public const string STR_DATASOURCE_TABLE = "全部";
    public const string STR_NAME_TIME = "时间";
    public const string STR_DRAW_TYPE_DOT = "节";
    public const string STR_DRAW_TYPE_LINE = "线";
    public const string STR_CURVE_DOT_PREFIX = "时间节线_";
    public const string STR_CURVE_BL_PREFIX = "时间曲线_";
    public const string STR_CURVE_KEY = "曲线_";
    public const string STR_CURVE_LINE_PREFIX = "节线_";
    public const string STR_CURVE_DATA_KEY = "曲线_";
    public const string STR_CURVE_DATA_DOT_PREFIX = "节线_";
    public const string STR_PANEL_WV_KEY_TOGGLE = "数据_";
    public const string STR_PANEL_WV_KEY_TEXT_KEY = "Label";
    public const string STR_PANEL_WV_POS_LEFT_TOP = "显示区域";
    public const string STR_PANEL_WV_POS_RIGHT_TOP = "显示区域东向";
    public const string STR_PANEL_WV_POS_LEFT_BOTTOM = "显示区域西向";
    public const string STR_PANEL_WV_POS_RIGHT_BOTTOM = "显示区域东南向";
    public const string STR_CURVE_BODY_GRID_X = "子网格X_";
    public const string STR_CURVE_BODY_GRID_CS_X = "刻度X_";
    public const string STR_CURVE_BODY_GRID_X_NUM = "Y_";
    public const string STR_CURVE_BODY_GRID_Y = "子网格Y_";
    public const string STR_CURVE_BODY_GRID_CS_Y = "刻度Y_";
    public const string STR_CURVE_BODY_GRID_Y_NUM = "X_";
    public const string STR_PANEL_SETTING_NAME = "LabMainPanel";
    public const string STR_BUTTON_SETTING = "LabPanelCurveObjectSetting";
    public const string STR_PREFAB_PANEL_CURVE_SETTING = "ObjectUIMethods/LabPanelCurveObjectSetting";
}

// The number format of the axis labels below a scale of 0.1: two decimals, as its name says.
public static class ValueConstCopyFromSign
{
    public const string DECIMAL_MODE_NORMAL_2 = "F2";
}
