public partial class _FanSheGuangXian_S
{
    // Material colour that tints a beam and its arrow (the one the other pieces set by name).
    const string TransColorName = "_EmissionColor";
}
