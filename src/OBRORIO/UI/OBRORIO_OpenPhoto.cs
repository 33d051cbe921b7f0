/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace OBRORIO.UI
{
    public class OBRORIO_OpenPhoto : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }
    }
}
