/// <summary>The IEM log, kept in the classroom log (OBRORIO_Log).</summary>
public class IEM_Log
{
    private static IEM_Log instance;

    public static IEM_Log ins()
    {
        if (instance == null) instance = new IEM_Log();
        return instance;
    }

    public void Log(string _info)
    {
        OBRORIO.OBRORIO_Log.Log(_info);
    }
}
