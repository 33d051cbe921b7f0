/// <summary>
/// Suffixes of the objects a ray builds (after its own object's name and before their number),
/// by which it finds them again on the next trace; the same ones _FanSheGuangXian_S uses.
/// </summary>
public partial class _GuangXian_S
{
    const string NormalLine_Name = "_NormalLine_Transform";
    const string AngleLine_Name = "_AngleLine_R";
    const string AngleLine_F_Name = "_AngleLine_F";
    const string TextLine_Name = "_R_Text";
    const string TextLine_F_Name = "_F_Text";
    const string JiGuangClone_Name = "_LaZhu";
    const string JianTou_Name = "_JianTou";
    const string FanXiang_Name = "_JiGuangFanXiang_Transform";

    // Prefabs of the reversed (extension) line of a dispersed beam and of a plain one.
    const string res_FanXiangXian_P = "Prefab/Fan_LightLine_FuSe";
    const string res_FanXiangXian_H = "Prefab/Fan_LightLine_Clone";
}
