using OBRORIO;
using UnityEngine;

namespace OBRORIO
{
    /// <summary>
    /// Static accessors that cache scene objects taken from DA_CameraManager after making sure
    /// initialisation has been requested.
    /// </summary>
    public class OBRORIO_OBRORIO : OBRORIO_Utility
    {
        private static GameObject L_gearVRMain;
        private static GameObject L_mainCamera;
        private static Camera _camera;
        private static GameObject L_leftHand;
        private static GameObject L_rightHand;
        private static GameObject L_ies;
        private static System.Action empty;

        /// <summary>
        /// DA camera manager HandUI showing flag.
        /// </summary>
        /// <value><c>true</c> if DA script hand user interface showing flag; otherwise, <c>false</c>.</value>
        public static bool L_IsShowHandUI
        {
            // Init runs first so the flag is set only after initialisation has been requested; the
            // getter reads it without doing so.
            set
            {
                Init();
                DA_CameraManager.IsShowHandUI = value;
            }
            get
            {
                return DA_CameraManager.IsShowHandUI;
            }
        }

        /// <summary>
        /// Gets IES.
        /// </summary>
        /// <value>The IES object.</value>
        public static GameObject L_IES
        {
            get
            {
                if(L_ies == null)
                {
                    Init();
                    L_ies = DA_CameraManager.IES;
                }
                return L_ies;
            }
        }

        /// <summary>
        /// Initialisation is requested only when DA_CameraManager.Inl is null and the manager has
        /// not finished. Otherwise the call does nothing.
        /// </summary>
        private static void Init()
        {
            if (DA_CameraManager.Inl == null)
            {
                if (!OBRORIO_Manager.IsInitFinish)
                {
                    // Cached so the same delegate instance is passed to OBRORIO_Init.Init each time.
                    if (empty == null)
                    {
                        empty = OBRORIO_Manager.OnInit;
                    }

                    OBRORIO_Init.Init(empty);
                }
            }
        }

        /// <summary>
        /// Gets the left hander.
        /// </summary>
        /// <value>The left hander.</value>
        public static GameObject L_LeftHand
        {
            get
            {
                if (L_leftHand == null)
                {
                    // Nothing here ever assigns L_leftHand, so this returns null unless it was set
                    // elsewhere.
                    Init();
                }
                return L_leftHand;
            }
        }

        /// <summary>
        /// Gets the right hander.
        /// </summary>
        /// <value>The right hander.</value>
        public static GameObject L_RightHand
        {
            get
            {
                if (L_rightHand == null)
                {
                    // Nothing here ever assigns L_rightHand, so this returns null unless it was
                    // set elsewhere.
                    Init();
                }
                return L_rightHand;
            }
        }

        /// <summary>
        /// Gets the one camera.
        /// </summary>
        /// <value>The one camera.</value>
        public static GameObject L_VRMain
        {
            get
            {
                // Unity's null test also catches a destroyed object, so the value is fetched again
                // after a scene change.
                if (L_gearVRMain == null)
                {
                    Init();
                    L_gearVRMain = DA_CameraManager.VRMain;
                }
                return L_gearVRMain;
            }
            set
            {
                L_gearVRMain = value;
            }
        }

        /// <summary>
        /// Gets the current Camera.
        /// </summary>
        /// <value>The current camera.</value>
        public static Camera LCamera
        {
            get
            {
                // Read straight through on every access, with no caching or Init call.
                return DA_CameraManager.LCamera;
            }
        }

        public static GameObject L_MainCamera
        {
            get
            {
                if (L_mainCamera == null)
                {
                    Init();
                    L_mainCamera = DA_CameraManager.currentCamera;
                }
                return L_mainCamera;
            }
            // Changing this does not reset the cached _camera, so MainCamera keeps returning the
            // old Camera until that one is destroyed.
            set
            {
                L_mainCamera = value;
            }
        }

        public static Camera MainCamera
        {
            get
            {
                // Cached on first access; after that it is looked up again only once the cached
                // Camera has been destroyed.
                if (!_camera) _camera = L_MainCamera.GetComponent<Camera>();

                return _camera;
            }
        }

        public static void CameraRefresh()
        {

        }

        /// <summary>
        /// Log the specified info.
        /// </summary>
        /// <param name="_info">Info.</param>
        public static void Log(string _info)
        {
            OBRORIO_Log.Log(_info);
        }

        /// <summary>
        /// Prints error messages to Console.
        /// </summary>
        /// <param name="_info">Error message.</param>
        public static void LogError(string _info)
        {
            OBRORIO_Log.LogError(_info);
        }
    }
}
