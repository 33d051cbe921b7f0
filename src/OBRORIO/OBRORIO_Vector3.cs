using UnityEngine;

namespace OBRORIO
{
    /// <summary>A copy of a Vector3's three values.</summary>
    public struct OBRORIO_Vector3
    {
        public float x;
        public float y;
        public float z;

        public static OBRORIO_Vector3 Conver(Vector3 _v)
        {
            return new OBRORIO_Vector3 { x = _v.x, y = _v.y, z = _v.z };
        }
    }
}
