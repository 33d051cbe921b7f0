// Written for the build: phy_zenvano_003 shows its prompts with TiShiMess(text, time, false, 0.05f),
// a form TiShiCtrl does not have. No file says what the flag and the 0.05 do, so the prompt shows
// as the two-value form shows it, for the given time.
public partial class TiShiCtrl
{
    public void TiShiMess(string text, float Pertime, bool flag, float value)
    {
        TiShiMess(text, Pertime);
    }
}
