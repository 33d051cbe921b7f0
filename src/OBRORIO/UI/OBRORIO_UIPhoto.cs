namespace OBRORIO.UI
{
    /// <summary>The photo panel; choosing another student refreshes it.</summary>
    public class OBRORIO_UIPhoto : OBRORIO_UIPanel
    {
        public void OnSelectClient()
        {
            Refresh();
        }
    }
}
