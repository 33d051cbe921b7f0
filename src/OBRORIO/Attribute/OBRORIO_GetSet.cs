/*
 * Declares a field attribute derived from OBRORIO_Attribute that subclasses inherit and that one
 * field may carry several times.
 */
using System;
using OBRORIO.EditorSpace;
using UnityEngine;

namespace OBRORIO.Attribute
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class OBRORIO_GetSet : OBRORIO_Attribute
    {

        public OBRORIO_GetSet(string propertyName)
        {
        }

        /// <summary>
        /// Both range bounds default to zero.
        /// </summary>
        public OBRORIO_GetSet(string propertyName, float rangeMin = 0.0f, float rangeMax = 0.0f)
        {
        }

    }

}
