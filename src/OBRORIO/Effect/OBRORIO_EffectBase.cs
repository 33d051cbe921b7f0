using UnityEngine;

namespace OBRORIO.Effect
{
    /// <summary>
    /// Shared base for the effect components; its empty Start and Update add no behaviour.
    /// </summary>
    public class OBRORIO_EffectBase : OBRORIO_OBRORIO
    {
        // Start is called before the first frame update
        void Start()
        {
        
        }

        // Update is called once per frame
        void Update()
        {
        
        }
    }
}
