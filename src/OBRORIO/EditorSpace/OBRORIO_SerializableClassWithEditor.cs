/*
 * Empty serializable class whose only member is a no-argument constructor with inlining disabled.
 */
using UnityEngine;

namespace OBRORIO.EditorSpace
{
    [System.Serializable]
    public class OBRORIO_SerializableClassWithEditor
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OBRORIO_SerializableClassWithEditor() {
		}
	}
}
