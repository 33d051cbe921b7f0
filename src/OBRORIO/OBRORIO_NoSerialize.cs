/*
 * Declares a MonoBehaviour component with no members of its own.
 */
using OBRORIO.Attribute;
using UnityEngine;

namespace OBRORIO
{

    public class OBRORIO_NoSerialize : MonoBehaviour
    {
    }
}
