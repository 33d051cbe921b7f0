/*
 * Declares a field attribute, repeatable per field, that takes a name, an offset and a text width.
 */
using System;
using OBRORIO.EditorSpace;

namespace OBRORIO.Attribute
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class OBRORIO_Vec3Toogle : OBRORIO_Attribute
    {

        public OBRORIO_Vec3Toogle(string _name, float _offset = 40f, float _textwidth = 12f)
        {
            
        }
    }

}
