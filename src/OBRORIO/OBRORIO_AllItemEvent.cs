/*
 * Turns ray and click input from OBRORIO_Col into the three UnityEvents this component exposes.
 * Start picks the event source from OBRORIO_Utility.L_UseType, and OnDestroy removes the same
 * handlers through Destroy. Clicks always come from OBRORIO_Col.VRInput.OnClick. They are
 * forwarded only while Current, the selected object read from the input module, is non-null.
 */
using UnityEngine;
using UnityEngine.Events;

namespace OBRORIO
{
    //整合所有物体事件
    [AddComponentMenu("OBRORIO/Item/OBRORIO_AllItemEvent")]
    public class OBRORIO_AllItemEvent : MonoBehaviour
    {
        /// <summary>
        /// Raised with no arguments, so listeners learn nothing about which object the ray hit
        /// beyond what Current reports.
        /// </summary>
        public UnityEvent OnRayEnter;
        public UnityEvent OnClick;
        public UnityEvent OnRayExit;
       

        private GameObject current = null;
        public GameObject Current
        {
            get
            {
                // Current refreshes from the input module only while OBRORIO_Col.Ray is set;
                // otherwise it returns the last cached value, which starts as null.
                if (OBRORIO_Col.Ray)
                {
                    current=OBRORIO_Col.VRInputModule.CurrentSelectObj;
                }
                   
                return current;
            }
        }

        private void Start()
        {
            // In VR mode enter and exit come from the input module. In FP mode they come from
            // OBRORIO_Col.Ray if it exists; otherwise only enter is wired, so OnRayExit is never
            // raised in that case.
            switch (OBRORIO_Utility.L_UseType)
            {
                case OBRORIO_Utility.UseType.VR:
                    OBRORIO_Col.VRInputModule.OnRayEnter += Enter;
                    OBRORIO_Col.VRInputModule.OnRayExit += Exit;
                    break;
                case OBRORIO_Utility.UseType.FP:
                    if (OBRORIO_Col.Ray)
                    {
                        OBRORIO_Col.Ray.OnRayItemEnter += Enter;
                        OBRORIO_Col.Ray.OnRayItemExit += Exit;
                    }
                    else
                        OBRORIO_Col.VRInputModule.OnRayEnter += Enter;
                    break;
            }

            // The click listener is added for every use type, unlike the enter and exit handlers
            // chosen above.
            OBRORIO_Col.VRInput.OnClick.AddListener(Click);
        }
        //当射线进入物体时
        private void Enter()
        {
            // Handlers stay subscribed while the component is disabled, so this check is what
            // silences them.
            if (!enabled) return;
            OnRayEnter.Invoke();
        }
        //当射线退出物体时
        private void Exit()
        {
            if (!enabled) return;
            OnRayExit.Invoke();
        }
        //当点击物体时
        private void Click()
        {
            if (!enabled) return;
            // Unity's bool conversion treats a destroyed object as false, so a click on nothing,
            // or on an object destroyed since selection, raises no OnClick.
            if (Current)
                OnClick.Invoke();
        }

        private void OnDestroy()
        {
            Destroy();
        }

        private void Destroy()
        {
            OBRORIO_Col.VRInput.OnClick.RemoveListener(Click);

            // These branches mirror Start so the removed handlers match the added ones; removing a
            // handler that was never added has no effect on a C# event.
            if (OBRORIO_Utility.L_UseType == OBRORIO_Utility.UseType.FP)
            {
                if (OBRORIO_Col.Ray)
                {
                    OBRORIO_Col.Ray.OnRayItemEnter -= Enter;
                    OBRORIO_Col.Ray.OnRayItemExit -= Exit;
                }
                else
                    OBRORIO_Col.VRInputModule.OnRayEnter -= Enter;
            }
            else
            {
                OBRORIO_Col.VRInputModule.OnRayEnter -= Enter;
                OBRORIO_Col.VRInputModule.OnRayExit -= Exit;
            }
        }
    }
}
