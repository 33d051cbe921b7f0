// Stand-in for UnityEngine.TextEditor (the IMGUI text editor) and GUIUtility's clipboard: Copy puts
// the editor's text (all of it, once focused) on the clipboard, which is kept in memory.
namespace UnityEngine
{
    public class TextEditor
    {
        public string text = string.Empty;
        bool hasSelection;

        public void OnFocus()
        {
            hasSelection = true;
        }

        public void Copy()
        {
            if (hasSelection)
            {
                GUIUtility.systemCopyBuffer = text;
            }
        }
    }

    public static partial class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }
}
