using UnityEngine;

namespace OBRORIO.EditorSpace
{
    /// <summary>
    /// Shared base for the OBRORIO field attributes, so drawers can target them as one
    /// PropertyAttribute type.
    /// </summary>
    public class OBRORIO_Attribute : PropertyAttribute
    {
    }
}
