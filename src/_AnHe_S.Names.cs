public partial class _AnHe_S
{
    // Prefab of a left guide line, and its arrow and corner children (as the other pieces name them).
    const string LiftLinePrefabPath = "Prefab/LiftLine";
    const string JianTouChildName = "JianTou";
    const string AnglPointChildName = "AnglPoint";
}
