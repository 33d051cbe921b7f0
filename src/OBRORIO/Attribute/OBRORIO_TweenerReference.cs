/*
 * Declares a sealed field marker attribute, visible only inside its assembly, allowed once per
 * field.
 */
using System;
using OBRORIO.EditorSpace;
using UnityEngine;

namespace OBRORIO.Attribute
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    internal sealed class OBRORIO_TweenerReference : OBRORIO_Attribute
    {
    }

}
