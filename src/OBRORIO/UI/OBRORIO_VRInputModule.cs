/*
 * Routes pointer input to the UI and scene objects in one of two ways: server builds use Unity's
 * standard mouse handling, gated by the monitor and blank-screen flags, while other builds cast a
 * ray from the fixed screen point Point every frame. On the gaze path, HandleSelection turns the
 * hovered object into enter, per-frame result and exit events and keeps the handler and
 * OBRORIO_Item that the confirm callbacks use. Those callbacks come from DA_CameraManager's
 * ConfirmDown, ConfirmUp and ConfirmStay, subscribed in Start and removed in OnDestroy, and they
 * turn into pointer down, up, click and hold calls on that target. One PointerEventData instance
 * is reused across frames and shared by raycasting and the confirm handlers.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using static OBRORIO.OBRORIO_Col;

namespace OBRORIO.UI
{
    /// <summary>
    /// VR射线处理,修改自VRInputModule
    /// </summary>
    public class OBRORIO_VRInputModule : StandaloneInputModule
    {
        /// <summary>
        /// Created lazily by whichever raycast path runs first, then reused; the confirm handlers
        /// write press and click state into this same instance.
        /// </summary>
        private PointerEventData pointerEventData;
        /// <summary>
        /// Set only when the hovered object carries an IEventSystemHandler component; the confirm
        /// handlers cast it to MonoBehaviour to reach its GameObject and do nothing while it is
        /// null.
        /// </summary>
        private IEventSystemHandler currentESHandler;
        private OBRORIO_Item item;

        public bool TargetIsUGUI;
        private GameObject currentSelectObj;
        public bool IsEnter;
        [HideInInspector]
        public Vector2 Point;
        public RaycastResult CurrentRaycastResult;
        public GameObject CurrentSelectObj
        {
            get
            {
                if (OBRORIO_Utility.L_UseType != OBRORIO_Utility.UserType.Server)
                {
                    currentSelectObj = CurrentRaycastResult.gameObject;
                    return currentSelectObj;
                }
                if (OBRORIO_Server.ServerInfo.IsMonitor == false)
                    return CurrentRaycastResult.gameObject;
                // A monitoring server reports the selection tracked by OBRORIO_Col.Ray rather
                // than its own raycast.
                currentSelectObj = OBRORIO_Col.Ray.CurrentSelect;
                return currentSelectObj;
            }
        }

        /// <summary>
        /// 如果部署的是客户端,则会停用UnityUI的自动处理
        /// </summary>
        public bool IsUseUnity
        {
            // Only the Server user type returns true, sending Process to OnUseUnity; every other
            // type takes the gaze ray path.
            get
            {
                var t = OBRORIO_Utility.L_UseType;
                if (t == OBRORIO_Utility.UserType.Server)
                    return true;
                if (t == OBRORIO_Utility.UserType.Client)//客户端则强制交出UnityUI的处理权
                    return false;
                return false;
            }
        }

        public event Action OnRayEnter;
        public event Action<RaycastResult> OnRaycastResult;
        public event Action OnRayExit;
        #region UNITY_FUNC
        /// <summary>
        /// DA_CameraManager.Inl is read here, so it has to be set before this Start runs.
        /// </summary>
        public void Start()
        {
            base.Start();
            DA_CameraManager.Inl.ConfirmDown += OnEventDown;
            DA_CameraManager.Inl.ConfirmUp += OnEventUp;
            DA_CameraManager.Inl.ConfirmStay += OnEventStay;
        }

        private bool CheckUseBaseProcess;
        private GameObject rayLast;
        /// <summary>
        /// 我们使用的是固定不变的射线
        /// UNITY的射线每帧都会刷新
        /// </summary>
        public override void Process()
        {
            if (IsUseUnity)
            {
                OnUseUnity();
            }
            else
            {
                // The cast runs first so ProcessMove has updated pointerEnter before
                // HandleSelection reads it.
                CastRayFromGaze();
                HandleSelection();
            }
        }
        
        /// <summary>
        /// 如果使用UNITY原版来处理,需要注意是现在还存在的类型
        /// </summary>
        private void OnUseUnity()
        {
            // Once the last hit was on the IEM layer, the whole standard module handles the next
            // frame; the flag is then recomputed from that module's own last mouse hit.
            if(CheckUseBaseProcess == true)
            {
                base.Process();
                var last = GetLastPointerEventData(kMouseLeftId);
                CheckUseBaseProcess = last != null && OBRORIO_Kit.CheckObjLayer(last.pointerCurrentRaycast.gameObject, OBRORIO_ID.Layer_IEM);
                return;
            }
            if (pointerEventData == null)
                pointerEventData = new PointerEventData(eventSystem);
            pointerEventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            eventSystem.RaycastAll(pointerEventData, m_RaycastResultCache);
            var c = FindFirstRaycast(m_RaycastResultCache);
            pointerEventData.pointerCurrentRaycast = c;
            CurrentRaycastResult = c;
            // A server that is not monitoring only records the raycast result and dispatches no
            // events, so CurrentSelectObj returns that raw hit.
            int q = OBRORIO_Server.ServerInfo.IsMonitor ? 1 : 0;
            if (q == 0)
            {
                m_RaycastResultCache.Clear();
                return;
            }
            // With a blank screen the standard module handles every frame on its own.
            if (OBRORIO_Server.ServerInfo.IsBlankScreen == true)
            {
                base.Process();
                return;
            }
            CheckUseBaseProcess = OBRORIO_Kit.CheckObjLayer(CurrentRaycastResult.gameObject, OBRORIO_ID.Layer_IEM);
            // ProcessMove runs only when the hit object changes, so enter and exit events fire on
            // transitions rather than every frame.
            if (rayLast != CurrentRaycastResult.gameObject)
            {
                ProcessMove(pointerEventData);
            }
            pointerEventData.delta = Vector2.zero;
            rayLast = CurrentRaycastResult.gameObject;
            m_RaycastResultCache.Clear();
        }

        private void CastRayFromGaze()
        {
            if (pointerEventData == null)
                pointerEventData = new PointerEventData(eventSystem);
            // Reset clears the used flag that last frame's handlers may have set.
            pointerEventData.Reset();
            pointerEventData.position = new Vector2(Screen.width * Point.x, Screen.height * Point.y);
            pointerEventData.delta = Vector2.zero;
            eventSystem.RaycastAll(pointerEventData, m_RaycastResultCache);
            var c = FindFirstRaycast(m_RaycastResultCache);
            pointerEventData.pointerCurrentRaycast = c;
            CurrentRaycastResult = c;
            ProcessMove(pointerEventData);
            m_RaycastResultCache.Clear();
        }
        /// <summary>
        /// 处理选择物品时的过场,事件
        /// </summary>
        private void HandleSelection()
        {
            // GetEventHandler walks up from the entered object to the first one handling
            // IPointerEnterHandler, so hitting a child selects the parent that handles it.
            currentSelectObj = ExecuteEvents.GetEventHandler<IPointerEnterHandler>
                (pointerEventData.pointerEnter);
            if (currentSelectObj)
            {
                UpdateCurrentObject(currentSelectObj);
                currentESHandler =
                    currentSelectObj.GetComponent<IEventSystemHandler>();
                if (currentESHandler != null)
                {
                    item = currentSelectObj.GetComponent<OBRORIO_Item>();
                    if (currentSelectObj.GetComponent<RectTransform>())
                        TargetIsUGUI = true;
                    else
                        TargetIsUGUI = false;
                    // IsEnter makes OnRayEnter fire once per entry, while OnRaycastResult below
                    // fires on every frame something is hovered.
                    if (IsEnter == false)
                    {
                        OnRayEnter?.Invoke();
                        IsEnter = true;
                    }
                }
                OnRaycastResult?.Invoke(CurrentRaycastResult);
            }
            else if (IsEnter)
            {
                OnRayExit?.Invoke();
                currentESHandler = null;
                item = null;
                IsEnter = false;
            }
        }
        
        /// <summary>
        ///更新指定GAMEOBJ 
        /// </summary>
        private void UpdateCurrentObject(GameObject _selected)
        {
            HandlePointerExitAndEnter(pointerEventData, _selected);

            // An object that is already selected gets an updateSelected event each frame instead
            // of being selected again.
            if (_selected == eventSystem.currentSelectedGameObject)
            {
                ExecuteEvents.Execute(eventSystem.currentSelectedGameObject,
                    GetBaseEventData(), ExecuteEvents.updateSelectedHandler);
                return;
            }
            eventSystem.SetSelectedGameObject(_selected, pointerEventData);
        }
        #endregion
        #region 注册响应
        /// <summary>
        /// Pointer down bubbles up from the handler's GameObject, after which the shared event data
        /// is marked as a single click that is still eligible.
        /// </summary>
        private void OnEventDown()
        {
            if (currentESHandler == null)
                return;
            ExecuteEvents.ExecuteHierarchy(((MonoBehaviour)currentESHandler).
                gameObject, pointerEventData, ExecuteEvents.pointerDownHandler);
            pointerEventData.rawPointerPress = ((MonoBehaviour)currentESHandler).gameObject;
            pointerEventData.eligibleForClick = true;
            pointerEventData.clickCount = 1;
            pointerEventData.clickTime = Time.unscaledTime;
            EventSystem.current.SetSelectedGameObject(currentSelectObj);
        }
        /// <summary>
        /// VR版状态下TRIGGER抬起会执行此方法
        /// </summary>
        private void OnEventUp()
        {
            // Up and click go to the object hovered at release, not necessarily the one that was
            // pressed, and then the press and click state is cleared.
            if (currentESHandler == null)
                return;
            ExecuteEvents.ExecuteHierarchy(((MonoBehaviour)currentESHandler).gameObject,
                pointerEventData, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(((MonoBehaviour)currentESHandler).gameObject,
                pointerEventData, ExecuteEvents.pointerClickHandler);
            pointerEventData.pointerPress = null;
            pointerEventData.rawPointerPress = null;
            pointerEventData.eligibleForClick = false;
            pointerEventData.clickCount = 0;
        }
        private void OnEventStay()
        {
            // Hold events only reach targets with a OBRORIO_Item; item is cleared on ray exit, so
            // holding off target does nothing.
            if (item == null)
                return;
            item.OnPointerStayDown(pointerEventData);
        }
        #endregion
        private void OnDestroy()
        {
            // Unsubscribing stops the camera manager from calling into a destroyed module.
            DA_CameraManager.Inl.ConfirmDown -= OnEventDown;
            DA_CameraManager.Inl.ConfirmUp -= OnEventUp;
            DA_CameraManager.Inl.ConfirmStay -= OnEventStay;
        }
    }
}
