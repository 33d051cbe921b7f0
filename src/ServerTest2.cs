using UnityEngine;

/// <summary>
/// Server sample that nests data inside the sync payload and seeds login data.
/// </summary>
public class ServerTest2 : OBRORIO_SDKServer
{
    void Start()
    {
    }
    void Update()
    {
    }
    protected override void OnSync(ref OBRORIO.OBRORIO_Data _setData)
    {
        OBRORIO.OBRORIO_Data d = new OBRORIO.OBRORIO_Data();
        d.SetBool("Test", true);
        // A whole OBRORIO_Data can be stored under a key, nesting one payload inside another.
        _setData.SetData("Test",d);

        _setData.SetString("Sync1", "Sync2");
    }
    protected override void OnSync_Call(OBRORIO.OBRORIO_Data _data)
    {

    }
    protected override void OnLoginSync(ref OBRORIO.OBRORIO_Data _data)
    {
        // The data set here is what a client reads in OnLoginSync.
        _data.SetString("Login1","Login2");
    }
}
