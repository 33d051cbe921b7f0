namespace OBRORIO
{
    /// <summary>Texts of OBRORIO_Data's "key not found" error: NOTFOUNDKEY + name + NOTFOUNDKEY_2.</summary>
    public static class SteamConfig
    {
        public const string OBRORIO_NOTFOUNDKEY = "OBRORIO_Data: key \"";
        public const string OBRORIO_NOTFOUNDKEY_2 = "\" not found";
    }
}
