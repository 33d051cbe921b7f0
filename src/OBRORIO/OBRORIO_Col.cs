using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace OBRORIO
{
    /// <summary>
    /// Lazily resolved global access to the VR components on the object named "OBRORIO" under the
    /// object tagged OBRORIO_ID.Tag_OBRORIO.
    /// </summary>
    [DisallowMultipleComponent]
    public  class OBRORIO_Col : OBRORIO_OBRORIO
    {
        private static OBRORIO_Col ins;

        private OBRORIO_Ray ray;
        private OBRORIO_VRInput vrInputeventSystem;
        private OBRORIO_VRRotationSimulate vRRSimulate;
        private OBRORIO_VRVisualfocus vRVisualfocus;
        private OBRORIO.UI.OBRORIO_VRInputModule vrInputModule;
        private Camera _camera;
        private PhysicsRaycaster m_raycaster;

        /// <summary>
        /// Cached once so the same delegate is passed to OBRORIO_Init.Init on every call.
        /// </summary>
        private static Action action;

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static OBRORIO_Col Ins
        {
            get
            {
                if (ins == null)
                {
                    // If the manager has not finished initialising, Init is handed to
                    // OBRORIO_Init.Init instead, and ins may still be null on return. Every accessor
                    // below then dereferences it.
                    if (OBRORIO_Manager.IsInitFinish)
                    {
                        GameObject taggedRoot = GameObject.FindGameObjectWithTag(OBRORIO_ID.Tag_OBRORIO);
                        ins = OBRORIO_Kit.FindChild<OBRORIO_Col>(taggedRoot, "OBRORIO");
                    }
                    else
                    {
                        if (action == null)
                        {
                            action = Init;
                        }

                        OBRORIO_Init.Init(action);
                    }
                }

                return ins;
            }
        }

        public static OBRORIO_Ray Ray
        {
            get
            {
                // Unity's overloaded bool test also treats a destroyed component as missing, so it
                // is looked up again.
                if (!Ins.ray) Ins.ray = Ins.GetComponent<OBRORIO_Ray>();
                return Ins.ray;
            }
        }

        public static OBRORIO_VRInput VRInput
        {
            get
            {
                if (!Ins.vrInputeventSystem) Ins.vrInputeventSystem = Ins.GetComponent<OBRORIO_VRInput>();
                return Ins.vrInputeventSystem;
            }
        }

        public static OBRORIO_VRRotationSimulate VRRotationSimulate
        {
            get
            {
                if (!Ins.vRRSimulate) Ins.vRRSimulate = Ins.GetComponent<OBRORIO_VRRotationSimulate>();
                return Ins.vRRSimulate;
            }
        }

        public static OBRORIO_VRVisualfocus VRVisualfocus
        {
            get
            {
                // Found under the main camera, not under the OBRORIO object, so it depends on
                // MainCamera resolving first.
                if (!Ins.vRVisualfocus)
                    Ins.vRVisualfocus =
                        OBRORIO_Kit.FindChild<OBRORIO_VRVisualfocus>(MainCamera.gameObject, "VRVisualFcous");

                return Ins.vRVisualfocus;
            }
        }

        public static OBRORIO.UI.OBRORIO_VRInputModule VRInputModule
        {
            get
            {
                if (!Ins.vrInputModule)
                    Ins.vrInputModule =
                        OBRORIO_Kit.FindChild<OBRORIO.UI.OBRORIO_VRInputModule>(Ins.gameObject, "VRCam");

                return Ins.vrInputModule;
            }
        }

        

        public static PhysicsRaycaster Raycaster
        {
            get
            {
                if (!Ins.m_raycaster)
                    Ins.m_raycaster = MainCamera.GetComponent<PhysicsRaycaster>();

                return Ins.m_raycaster;
            }
        }

        private void OnDestroy()
        {
            // Clearing the static field lets the next access search the scene again instead of
            // holding a destroyed object.
            ins = null;
        }


        private static void Init()
        {
            GameObject taggedRoot = GameObject.FindGameObjectWithTag(OBRORIO_ID.Tag_OBRORIO);
            ins = OBRORIO_Kit.FindChild<OBRORIO_Col>(taggedRoot, "OBRORIO");
            // The instance is assigned before OnInit runs, so code called from OnInit can already
            // use Ins.
            OBRORIO_Manager.OnInit();
        }
    }
}
