/*
 * Registers itself under a name at Start; OBRORIO_access ignores its input and always returns a
 * fresh one-pair payload.
 */
using UnityEngine;

public class ServerTestService : OBRORIO.NetWork.OBRORIO_Service
{
    void Start()
    {
        OBRORIO_Register("ServerTestService", this);
    }
    protected override OBRORIO.OBRORIO_Data OBRORIO_access(OBRORIO.OBRORIO_Data _data)
    {
        OBRORIO.OBRORIO_Data data = new OBRORIO.OBRORIO_Data();
        data.SetString("Back", "Hello");
        return data;
    }
}
