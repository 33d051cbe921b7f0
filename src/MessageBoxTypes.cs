/// <summary>
/// Kinds of message box the program editor asks for (Lab3D.ShowMessageBox's type; 0 is the plain
/// box every other caller gives, and the type does not change the box).
/// </summary>
public static class MessageBox
{
    public static class EType
    {
        public const int error = 0;
    }
}
