// Gap: the Newton settings panel (_NewtonGlobalSetting_S) finds the global settings panel and the
// run-time button's text by names kept in a tree of name holders, one per panel or control: each
// holds its object's name (strObjName) and its child panels and controls, and the program panel
// reaches its parent, the global settings panel. No file of the scripts holds them; declared from
// those two uses. The names are lost, so each reads as its own key ("#..."), like the other lost
// name tables.
public class PanelGlobalSetting_SS
{
    public static string strObjName = "#PanelGlobalSetting_SS";
    public PanelProgramAttemper_SS panelProgramAttemper_SS = new PanelProgramAttemper_SS();
}

public class PanelProgramAttemper_SS
{
    public static PanelGlobalSetting_SS panelGlobalSetting_SS = new PanelGlobalSetting_SS();
    public PanelPlayback_SS panelPlayback_SS = new PanelPlayback_SS();
}

public class PanelPlayback_SS
{
    public ButtonShowOrHidePlayback_SS iButtonShowOrHidePlayback = new ButtonShowOrHidePlayback_SS();
}

public class ButtonShowOrHidePlayback_SS
{
    public ButtonTime_SS buttonTime = new ButtonTime_SS();
}

public class ButtonTime_SS
{
    public Text_SS iText = new Text_SS();
}

public class Text_SS
{
    public string strObjName = "#ButtonTime.Text_SS";
}
