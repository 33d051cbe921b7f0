using UnityEngine;

namespace OBRORIO.OX.NetWork
{
    public partial class OBRORIO_OXData
    {
        // The transform that an OBRORIO_OX keeps and syncs.
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale;
    }
}
