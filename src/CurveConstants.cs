// Written for the build: the curve settings of phy_zenvano_065 and phy_zenvano_076 fill their
// _PanelCurveObject_S's LabObjectCurve with these named values, which no file held. The values are
// the ones that panel reads: record state 0 stopped, 1 recording, 2 paused (LabProgram._RECORD_STATE);
// a "时间" curve samples its named lab variables while recording, a "全部" curve is drawn from the
// points it holds; draw type "节" draws dots, "线" lines.

public static class RecordingState
{
    public const int Record_Active = LabProgram._RECORD_STATE.RECODING;
}

public static class CShape
{
    public const string Line = CurveConstCopyFromSign.STR_DRAW_TYPE_LINE;
}

public static class CDataSource
{
    public const string EachNum = CurveConstCopyFromSign.STR_DATASOURCE_TABLE;
}

public static class EnumLabObjectCurve
{
    public enum RecordState { Stop = LabProgram._RECORD_STATE.STOPED, Record = LabProgram._RECORD_STATE.RECODING, Pause = LabProgram._RECORD_STATE.PAUSED }
}

// phy_zenvano_076's curves sample the lab variables Z and E while its balls swing.
public static class CurveDataListPool
{
    public const string listType_01 = CurveConstCopyFromSign.STR_DATASOURCE_REALTIME;
    public const string drawType_Points = CurveConstCopyFromSign.STR_DRAW_TYPE_DOT;
}
