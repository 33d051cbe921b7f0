using UnityEngine;
namespace OBRORIO
{
    /// <summary>
    /// Add to animator states to forward enter, update and exit to the shared OBRORIO_AnimatorCol,
    /// keyed by the animator's GameObject name.
    /// </summary>
    public class OBRORIO_ClipCol : StateMachineBehaviour
    {
        override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // If no instance exists the callbacks are dropped silently.
            if (OBRORIO_AnimatorCol.Instance)
            {
                OBRORIO_AnimatorCol.Instance.OnEnter(animator.name, stateInfo);
            }
        }
        override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (OBRORIO_AnimatorCol.Instance)
            {
                OBRORIO_AnimatorCol.Instance.OnUpdate(animator.name, stateInfo);
            }
        }

        override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (OBRORIO_AnimatorCol.Instance)
            {
                OBRORIO_AnimatorCol.Instance.OnExit(animator.name, stateInfo);
            }
        }
    }
}
