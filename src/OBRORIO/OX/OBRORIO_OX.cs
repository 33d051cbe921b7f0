/*
 * Keeps a GameObject's position, rotation and scale in two places: the live Transform and a
 * serialized backupData copy. Role and scene mode decide which of the two each write reaches. The
 * setters check forwardPower for the Transform and backupPower for the copy, while the getters
 * read only the copy. Awake fills the copy from the Transform and registers the object. Each
 * Update then reapplies the copy, and data exports the copy and imports straight onto the
 * Transform.
 */
using UnityEngine;
using OBRORIO.OX.NetWork;
using OBRORIO;

namespace OBRORIO.OX
{
    /// <summary>
    /// 物体变换类
    /// </summary>
    public class OBRORIO_OX : MonoBehaviour
    {

        /// <summary>
        /// 物体是否能互动
        /// </summary>
        public bool interactable = false;

        [SerializeField]
        protected OBRORIO_OXData backupData;


        [SerializeField]
        private SyncType m_SyncMode;


        /// <summary>
        /// True when writes may reach the live Transform. Server and Client roles defer to the
        /// overridable SetSFPower and SetCFPower, and any other role gets false.
        /// </summary>
        private bool forwardPower
        {
            get
            {
                OBRORIO_Utility.UserType _userType = OBRORIO_Utility.L_UseType;
                switch (_userType)
                {
                    case OBRORIO_Utility.UserType.Server:

                        return SetSFPower();
                    case OBRORIO_Utility.UserType.Client:

                        return SetCFPower();
                    default:
                        return false;

                }
            }
        }

        /// <summary>
        /// Uses the same role dispatch as forwardPower, but gates writes into backupData instead.
        /// </summary>
        private bool backupPower
        {
            get
            {
                OBRORIO_Utility.UserType _userType = OBRORIO_Utility.L_UseType;
                switch (_userType)
                {
                    case OBRORIO_Utility.UserType.Server:

                        return SetSBPower();
                    case OBRORIO_Utility.UserType.Client:

                        return SetCBPower();
                    default:
                        return false;

                }
            }
        }



        public OBRORIO_Data data
        {
            get { return GetData(); }
            set { SetData(value); }
        }

        public SyncType SyncMode
        {
            get { return m_SyncMode; }
            // Also copied into backupData, because OBRORIO_OXData decides from its own SyncMode
            // whether data is packed or unpacked.
            set { m_SyncMode = value; backupData.SyncMode = value; }
        }





        /// <summary>
        /// Server forward rule: only a monitor server in Freedom mode is refused, while Guidance,
        /// Click and unlisted modes keep the default true.
        /// </summary>
        protected virtual bool SetSFPower()
        {
            bool backValue = true;
            SceneMode _sceneMode = OBRORIO_Utility.L_SceneMode;
            switch (_sceneMode)
            {
                case SceneMode.Freedom:
                    if (OBRORIO_Server.ServerInfo.IsMonitor)
                    {
                        backValue = false;
                    }
                    else
                    {
                        backValue = true;
                    }
                    break;
                case SceneMode.Guidance:
                    backValue = true;
                    break;
                case SceneMode.Click:

                    break;
                default:
                    break;
            }
            return backValue;

        }

        /// <summary>
        /// Client forward rule: Guidance refuses, so in that mode the setters leave the client's
        /// Transform alone, and every other mode allows.
        /// </summary>
        protected virtual bool SetCFPower()
        {
            bool _backValue = true;
            SceneMode _sceneMode = OBRORIO_Utility.L_SceneMode;
            switch (_sceneMode)
            {
                case SceneMode.Freedom:
                    _backValue = true;
                    break;
                case SceneMode.Guidance:
                    _backValue = false;
                    break;
                case SceneMode.Click:

                    break;
                default:
                    break;
            }
            return _backValue;

        }

        /// <summary>
        /// The server backup rule returns true for every scene mode.
        /// </summary>
        protected virtual bool SetSBPower()
        {
            bool _backValue = true;
            SceneMode _sceneMode = OBRORIO_Utility.L_SceneMode;
            switch (_sceneMode)
            {
                case SceneMode.Freedom:
                    _backValue = true;
                    break;
                case SceneMode.Guidance:
                    _backValue = true;
                    break;
                case SceneMode.Click:

                    break;
                default:
                    break;
            }
            return _backValue;

        }

        /// <summary>
        /// The client backup rule matches SetCFPower, and only Guidance refuses.
        /// </summary>
        protected virtual bool SetCBPower()
        {
            bool _backValue = true;
            SceneMode _sceneMode = OBRORIO_Utility.L_SceneMode;
            switch (_sceneMode)
            {
                case SceneMode.Freedom:
                    _backValue = true;
                    break;
                case SceneMode.Guidance:
                    _backValue = false;
                    break;
                case SceneMode.Click:

                    break;
                default:
                    break;
            }
            return _backValue;

        }


        public Vector3 position
        {
            // Reads the stored copy rather than transform.position, so the two can differ after a
            // write made while forwardPower was false.
            get { return backupData.position; }
            set
            {
                if (forwardPower)
                {
                    transform.position = value;
                }
                if (backupPower)
                {
                    backupData.position = value;
                }

            }
        }

        public Vector3 eulerAngles
        {
            get { return backupData.eulerAngles; }
            set
            {

                if (forwardPower)
                {
                    transform.eulerAngles = value;
                }
                if (backupPower)
                {
                    backupData.eulerAngles = value;
                }
            }
        }

        public Vector3 localScale
        {
            get { return backupData.localScale; }
            set
            {
                if (forwardPower)
                {
                    transform.localScale = value;
                }
                if (backupPower)
                {
                    backupData.localScale = value;
                }

            }
        }


        public virtual void Awake()
        {
            OnInit(this);
        }

        /// <summary>
        /// The Transform is copied into backupData first, otherwise the first Update would push the
        /// copy's serialized values onto the Transform. Assigning SyncMode to itself runs its
        /// setter so backupData gets the same flags. Registration uses _instance, which Awake
        /// passes as this.
        /// </summary>
        public void OnInit(OBRORIO_OX _instance)
        {
            backupData.position = transform.position;
            backupData.eulerAngles = transform.eulerAngles;
            backupData.localScale = transform.localScale;
            SyncMode = SyncMode;
            OBRORIO_OXManager.Register(_instance);
        }

        /// <summary>
        /// Each property is read from backupData and written back through its setter, so the copy
        /// is unchanged and, with forwardPower true, the Transform is reset to it every frame.
        /// Example: on a non-monitor server in Freedom mode, a Transform moved directly snaps back
        /// next frame unless backupData is changed too.
        /// </summary>
        void Update()
        {
            position = position;
            eulerAngles = eulerAngles;
            localScale = localScale;
        }

        private OBRORIO_Data GetData()
        {
            return backupData.data;
        }

        /// <summary>
        /// Writes straight onto the Transform, skipping both power checks and leaving backupData as
        /// it was, so a later Update with forwardPower true replaces these values. A key missing
        /// from _data arrives as Vector3.zero.
        /// </summary>
        private void SetData(OBRORIO_Data _data)
        {
            transform.position = OBRORIO_OXData.ParssPosition(_data);
            transform.eulerAngles = OBRORIO_OXData.ParssEulerAngles(_data);
            transform.localScale = OBRORIO_OXData.ParssLocaleScale(_data);

        }


    }
}
