/*
 * Declares a field attribute, allowed once per field, that takes an optional label plus edit-mode
 * and play-mode flags.
 */
using System;
using OBRORIO.EditorSpace;

namespace OBRORIO.Attribute
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class OBRORIO_Label : OBRORIO_Attribute
    {
        public OBRORIO_Label(string label = null, bool editMode = true, bool playMode = true)
        {
            
        }
    }
}
