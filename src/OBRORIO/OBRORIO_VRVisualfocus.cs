/*
 * Drives a VR gaze reticle that switches between three child visuals (normal, selected, clicked)
 * and follows where the pointer ray lands. Awake waits until the manager reports initialisation
 * finished, then OnInit subscribes to ray events that depend on the user type, plus the shared
 * click event. Ray enter, exit and click events change CurrentState, which shows exactly one
 * child. Hit callbacks move, scale and orient the reticle at the hit. While nothing is hit and the
 * state is Normal, Update parks it a fixed distance in front of the camera.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace OBRORIO
{
    [AddComponentMenu("OBRORIO/Input/OBRORIO_VRVisualfocus")]
    public class OBRORIO_VRVisualfocus : OBRORIO_OBRORIO
    {
        /// <summary>
        /// Each value corresponds to one child object that the CurrentState setter leaves active.
        /// </summary>
        public enum StateType
        {
            Normal, //默认
            Select, //选中
            Click   //点击
        }

        [SerializeField]
        private GameObject normal;
        [SerializeField]
        private GameObject select;
        [SerializeField]
        private GameObject click;
        [SerializeField]
        private GameObject vrVisualfocus;
        /// <summary>
        /// Cache filled on first read of MainCamera from the camera component on L_MainCamera.
        /// </summary>
        private Camera camera;

        [HideInInspector]
        public OBRORIO_AnimatonEvent ClickAton;
        [HideInInspector]
        public OBRORIO_AnimatonEvent SelectAton;

        private StateType currentState;

        private Quaternion originalRotation;
        private Vector3 originalScale;

        [SerializeField]
        public float DefaultDistance; //默认距离
        [Range(0.1f, 1)]
        public float Scale;

        public Camera MainCamera
        {
            get
            {
                if (camera == null)
                {
                    camera = L_MainCamera.GetComponent<Camera>();
                }
                return camera;
            }
        }

        /// <summary>
        /// On first read, finds the child by name under the reticle and zeroes its local position
        /// so it sits on the reticle's origin; the setter lets OnInit force this lookup.
        /// </summary>
        public GameObject Normal
        {
            get
            {
                if (normal == null)
                {
                    normal = VRVisualfocus.FindChild("L01_Normal");
                    normal.transform.localPosition = Vector3.zero;
                }
                return normal;
            }

            set { normal = value; }
        }

        public GameObject Select
        {
            get
            {
                if (select == null)
                {
                    select = VRVisualfocus.FindChild("L02_Selection");
                    select.transform.localPosition = Vector3.zero;
                }
                return select;
            }

            set { select = value; }
        }

        /// <summary>
        /// Uses Unity's object-to-bool test, so a destroyed child counts as missing. Looking the
        /// child up also fills ClickAton when it is still empty.
        /// </summary>
        public GameObject Click
        {
            get
            {
                if (!click)
                {
                    click = VRVisualfocus.FindChild("Animation");
                    if (!ClickAton) ClickAton = click.GetComponent<OBRORIO_AnimatonEvent>();
                }
                return click;
            }
        }

        /// <summary>
        /// The first read binds to this GameObject, points the parent Canvas at the main camera and
        /// stores the scale and rotation that every later placement scales from or restores. Update
        /// does nothing until this has run once, because ReSetPosition reads the raw field.
        /// </summary>
        public GameObject VRVisualfocus
        {
            get
            {
                if (vrVisualfocus == null)
                {
                    vrVisualfocus = this.gameObject;
                    Canvas _canvas = transform.parent.GetComponent<Canvas>();
                    if (_canvas)
                    {
                        _canvas.worldCamera = MainCamera;
                    }
                    if (vrVisualfocus)
                    {
                        originalScale = vrVisualfocus.transform.localScale;
                        originalRotation = vrVisualfocus.transform.localRotation;
                    }
                    if (vrVisualfocus)
                    {
                        ReSetPosition();
                    }
                }
                return vrVisualfocus;
            }
        }

        public StateType CurrentState
        {
            get { return currentState; }

            set
            {
                // Setting the current value again is a no-op. Because currentState starts at
                // Normal, an early assignment of Normal does not toggle any child.
                if (currentState == value) return;
                switch (value)
                {
                    case StateType.Normal:
                        Normal.SetActive(true);
                        Select.SetActive(false);
                        Click.SetActive(false);
                        break;
                    case StateType.Select:
                        Normal.SetActive(false);
                        Click.SetActive(false);
                        Select.SetActive(true);
                        break;
                    case StateType.Click:
                        Normal.SetActive(false);
                        Select.SetActive(false);
                        Click.SetActive(true);
                        break;
                }
                currentState = value;
            }
        }
        #region callback registration
        /// <summary>
        /// Client and PlayerMode listen to the input module's events, and Server listens to the
        /// ray's hit and item events. Any other user type throws.
        /// </summary>
        private void OnInit()
        {
            switch (L_UseType)
            {
                case UserType.Client:
                case UserType.PlayerMode:
                    OBRORIO_Col.VRInputModule.OnRayEnter += RayEnter; //射线掠过目标对象的时候
                    OBRORIO_Col.VRInputModule.OnRayExit += RayExit;   //射线离开目标对象的时候
                    //射线追踪到某个目标时触发
                    OBRORIO_Col.VRInputModule.OnRaycastResult += OnRaycastResult;
                    break;
                case UserType.Server:
                    OBRORIO_Col.Ray.OnRaycasthit += SetPosition;//射线击中目标对象的时候
                    OBRORIO_Col.Ray.OnRayItemEnter += RayEnter; //射线掠过目标对象的时候
                    OBRORIO_Col.Ray.OnRayItemExit += RayExit;   //射线离开目标对象的时候
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
            OBRORIO_Manager.VRInput.OnClick.AddListener(OnClick);
            // Self-assignment only triggers the Normal getter, so the child is found and zeroed
            // here.
            Normal = Normal;
            if (!SelectAton) SelectAton = Select.GetComponent<OBRORIO_AnimatonEvent>();
            // OnClipEnd is subscribed only inside this branch, so the click animation's end
            // handler is attached only if ClickAton is still empty at this point.
            if (!ClickAton)
            {
                ClickAton = Click.GetComponent<OBRORIO_AnimatonEvent>();
                ClickAton.OnClipEnd.AddListener(OnClickAnimFinish);
            }
        }
        #endregion
        private void Awake()
        {
            // OnInit needs the manager and input module to exist, so it is deferred until
            // IsInitFinish is true, polled in unscaled time.
            OBRORIO_Kit.DelayedInvoke(this, () => OBRORIO_Manager.IsInitFinish, OnInit, TimeType.Unscaled);
        }

        private void RayEnter() //掠过
        {
            CurrentState = StateType.Select;
            // Replays on every enter, even when the state was already Select and the setter
            // changed nothing.
            if(SelectAton) SelectAton.RePlay();
        }

        private void RayExit() //离开
        {
            CurrentState = StateType.Normal;
        }


        /// <summary>
        /// When the click animation ends, the reticle returns to the Select visual with its
        /// animation paused.
        /// </summary>
        private void OnClickAnimFinish()
        {
            if (SelectAton)
            {
                SelectAton.Pause();
            }
            CurrentState = StateType.Select;
        }

        public void OnClick()  //点击按钮
        {
            // In PlayerMode a click shows only when this instance is a monitor and something is
            // selected. The method then returns at the next check because the type is not Client.
            // Server never reaches the Click state here.
            if (L_UseType == UserType.PlayerMode)
            {
                if (OBRORIO_Server.ServerInfo.IsMonitor && OBRORIO_Col.VRInputModule.CurrentSelectObj)
                {
                    CurrentState = StateType.Click;
                }
            }
            if (L_UseType != UserType.Client) return;
            if (!OBRORIO_Col.VRInputModule.CurrentSelectObj)
            {
                return;
            }
            CurrentState = StateType.Click;
        }

        private void Update()
        {
            if (!enabled)
                return;
            // Only the Normal state is pulled back in front of the camera each frame. Select and
            // Click keep the position the last hit gave them.
            if (CurrentState == StateType.Normal)
            {
                ReSetPosition();
            }
        }

        private void ReSetPosition()
        {
            if (vrVisualfocus == null)
                return;
            if (!enabled)
                return;
            // Places the reticle DefaultDistance units along the camera's forward axis. For
            // example, with DefaultDistance 2 it sits 2 units ahead.
            vrVisualfocus.transform.position = L_MainCamera.transform.position + L_MainCamera.transform.forward * DefaultDistance;
            // Scale grows with distance so the on-screen size stays roughly fixed. With
            // originalScale 1, DefaultDistance 2 and Scale 0.5, the result is 1.
            vrVisualfocus.transform.localScale = originalScale * DefaultDistance * Scale;
            vrVisualfocus.transform.localRotation = originalRotation;
            
        }

        private void SetPosition(RaycastHit _hit)
        {
            if (VRVisualfocus == null)
                return;
            if (!enabled)
                return;
            VRVisualfocus.transform.position = _hit.point;
            // Same distance-based scaling. A hit 4 units away with Scale 0.5 and originalScale 1
            // gives a scale of 2.
            VRVisualfocus.transform.localScale = originalScale * _hit.distance * Scale;
            if (CurrentState == StateType.Normal)
            {
                // In Normal state the reticle's forward axis is turned to match the surface
                // normal, so it lies flat on the surface. Other states keep the stored rotation.
                VRVisualfocus.transform.rotation = Quaternion.FromToRotation(Vector3.forward, _hit.normal);
            }
            else
            {
                VRVisualfocus.transform.localRotation = originalRotation;
            }
        }

        /// <summary>
        /// UGUI targets are placed through screen-space conversion, and other targets are placed at
        /// the raycast's world point.
        /// </summary>
        private void OnRaycastResult(RaycastResult _hit)
        {
            if (!enabled)
                return;
            if (OBRORIO_Col.VRInputModule.TargetIsUGUI)
            {
                SetUGUIPosition(_hit);
            }
            else
            {
                SetPosition(_hit);
            }
        }

        private void SetPosition(RaycastResult _hit)
        {
            if (VRVisualfocus == null)
                return;
            VRVisualfocus.transform.position = _hit.worldPosition;
            VRVisualfocus.transform.localScale = originalScale * _hit.distance * Scale;
            if (CurrentState == StateType.Normal)
            {
                VRVisualfocus.transform.rotation = Quaternion.FromToRotation(Vector3.forward, _hit.worldNormal);
            }
            else
            {
                VRVisualfocus.transform.localRotation = originalRotation;
            }
        }

        private void SetUGUIPosition(RaycastResult _hit)
        {
            if (VRVisualfocus == null)
                return;
            // The camera-to-target-object distance becomes the depth for ScreenToWorldPoint, so
            // the reticle lands at the hit pixel at that depth. The scale below still uses the
            // raycast's own distance.
            float _distance = Vector3.Distance(_hit.gameObject.transform.position, MainCamera.transform.position);
            Vector3 _screenPosition = new Vector3(_hit.screenPosition.x, _hit.screenPosition.y, _distance); 
            Vector3 _worldPosition = MainCamera.ScreenToWorldPoint(_screenPosition);
            VRVisualfocus.transform.position = _worldPosition;
            VRVisualfocus.transform.localScale = originalScale * _hit.distance * Scale;
            if (CurrentState == StateType.Normal)
            {
                VRVisualfocus.transform.rotation = Quaternion.FromToRotation(Vector3.forward, _hit.worldNormal);
            }
            else
            {
                VRVisualfocus.transform.localRotation = originalRotation;
            }
        }
    }
}
