/*
 * A plain base class that holds an OBRORIO_OX set through OXInit and offers empty virtual
 * lifecycle hooks for subclasses to override.
 */
using UnityEngine;


namespace OBRORIO.OX
{
    public class OBRORIO_OXComponent
    {
        public OBRORIO_OX OX;

        public void OXInit(OBRORIO_OX _instence)
        {
            this.OX = _instence;
        }

        public virtual void Awake()
        {

        }
        public virtual void Start()
        {

        }

        public virtual void Update()
        {

        }

        public virtual void OnDestroy()
        {

        }
    }
}
