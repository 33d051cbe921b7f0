/// <summary>
/// The kinds of arrow a moving object can show (LabObjectNewton.VectorNewton.strType), by the
/// names the setting panel uses when it writes them; the panel reads the same kinds back by text.
/// </summary>
public static class EnumVector
{
    public const string A = "速度";
    public const string Aosoa = "速度X";
    public const string Am = "速度Y";
    public const string Ag = "速度Z";
    public const string Aa = "速度锁定";
    public const string Aaxa = "速度锁定X";
    public const string Aam = "速度锁定Y";
    public const string Aag = "速度锁定Z";
    public const string Fg = "制动力";
    public const string Nt = "制动力X";
    public const string Vr = "制动力Y";
    public const string Mc = "制动力Z";
    public const string Fz = "支持力";
    public const string Fm = "摩擦力";
    public const string N = "电力";
    public const string Ft = "绳拉力";
    public const string Ftot = "弹力";
    public const string Fa = "浮力";
}
