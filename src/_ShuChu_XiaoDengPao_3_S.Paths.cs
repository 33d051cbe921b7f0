public partial class _ShuChu_XiaoDengPao_3_S
{
    // Paths below the lamp of its point light and its filament.
    string PointLightPath() { return "Point light"; }
    string DengSiPath() { return "DengSi"; }
}
