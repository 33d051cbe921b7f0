using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace OBRORIO
{
    [DisallowMultipleComponent]
    [AddComponentMenu("OBRORIO/Input/OBRORIO_VRInput")]
    public class OBRORIO_VRInput : MonoBehaviour
    {
        [HideInInspector]
        public InputEventType evenType;
        [SerializeField, HideInInspector]
        UnityEvent onClick;
        [SerializeField, HideInInspector]
        UnityEvent onDown;
        [SerializeField, HideInInspector]
        UnityEvent onDownStay;
        [SerializeField, HideInInspector]
        UnityEvent onUp;
        [SerializeField, HideInInspector]
        UnityEvent onCancel;
        [SerializeField, HideInInspector]
        UnityEvent onCancelOnce;
        [SerializeField, HideInInspector]
        UnityEvent onCancelOnceUp;
        [SerializeField, HideInInspector]
        UnityEvent onMoveUp;
        [SerializeField, HideInInspector]
        UnityEvent onMoveDown;
        [SerializeField, HideInInspector]
        UnityEvent onMoveLeft;
        [SerializeField, HideInInspector]
        UnityEvent onMoveRight;
        [SerializeField, HideInInspector]
        UnityEvent onMoveUpOnce;
        [SerializeField, HideInInspector]
        UnityEvent onMoveDownOnce;
        [SerializeField, HideInInspector]
        UnityEvent onMoveLeftOnce;
        [SerializeField, HideInInspector]
        UnityEvent onMoveRightOnce;
        [SerializeField, HideInInspector]
        UnityEvent onMoveUpOnceUp;
        [SerializeField, HideInInspector]
        UnityEvent onMoveDownOnceUp;
        [SerializeField, HideInInspector]
        UnityEvent onMoveLeftOnceUp;
        [SerializeField, HideInInspector]
        UnityEvent onMoveRightOnceUp;
        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        public OBRORIO_VRInput() { }
        public UnityEvent OnClick
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onClick != null)
                    return onClick;
                onClick = new UnityEvent();
                return onClick;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onClick = value; }
        }

        public UnityEvent OnDown
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onDown != null)
                    return onDown;
                onDown = new UnityEvent();
                return onDown;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onDown = value; }
        }

        public UnityEvent OnDownStay
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onDownStay != null)
                    return onDownStay;
                onDownStay = new UnityEvent();
                return onDownStay;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onDownStay = value; }
        }

        public UnityEvent OnUp
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onUp != null)
                    return onUp;
                onUp = new UnityEvent();
                return onUp;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onUp = value; }
        }

        public UnityEvent OnCancel
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onCancel != null)
                    return onCancel;
                onCancel = new UnityEvent();
                return onCancel;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onCancel = value; }
        }

        public UnityEvent OnCancelOnce
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onCancelOnce != null)
                    return onCancelOnce;
                onCancelOnce = new UnityEvent();
                return onCancelOnce;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onCancelOnce = value; }
        }

        public UnityEvent OnCancelOnceUp
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onCancelOnceUp != null)
                    return onCancelOnceUp;
                onCancelOnceUp = new UnityEvent();
                return onCancelOnceUp;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onCancelOnceUp = value; }
        }

        public UnityEvent OnMoveUp
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveUp != null)
                    return onMoveUp;
                onMoveUp = new UnityEvent();
                return onMoveUp;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveUp = value; }
        }

        public UnityEvent OnMoveDown
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveDown != null)
                    return onMoveDown;
                onMoveDown = new UnityEvent();
                return onMoveDown;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveDown = value; }
        }

        public UnityEvent OnMoveLeft
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveLeft != null)
                    return onMoveLeft;
                onMoveLeft = new UnityEvent();
                return onMoveLeft;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveLeft = value; }
        }

        public UnityEvent OnMoveRight
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveRight != null)
                    return onMoveRight;
                onMoveRight = new UnityEvent();
                return onMoveRight;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveRight = value; }
        }

        public UnityEvent OnMoveUpOnce
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveUpOnce != null)
                    return onMoveUpOnce;
                onMoveUpOnce = new UnityEvent();
                return onMoveUpOnce;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveUpOnce = value; }
        }

        public UnityEvent OnMoveDownOnce
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveDownOnce != null)
                    return onMoveDownOnce;
                onMoveDownOnce = new UnityEvent();
                return onMoveDownOnce;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveDownOnce = value; }
        }

        public UnityEvent OnMoveLeftOnce
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveLeftOnce != null)
                    return onMoveLeftOnce;
                onMoveLeftOnce = new UnityEvent();
                return onMoveLeftOnce;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveLeftOnce = value; }
        }

        public UnityEvent OnMoveRightOnce
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveRightOnce != null)
                    return onMoveRightOnce;
                onMoveRightOnce = new UnityEvent();
                return onMoveRightOnce;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveRightOnce = value; }
        }

        public UnityEvent OnMoveUpOnceUp
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveUpOnceUp != null)
                    return onMoveUpOnceUp;
                onMoveUpOnceUp = new UnityEvent();
                return onMoveUpOnceUp;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveUpOnceUp = value; }
        }

        public UnityEvent OnMoveDownOnceUp
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveDownOnceUp != null)
                    return onMoveDownOnceUp;
                onMoveDownOnceUp = new UnityEvent();
                return onMoveDownOnceUp;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveDownOnceUp = value; }
        }

        public UnityEvent OnMoveLeftOnceUp
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveLeftOnceUp != null)
                    return onMoveLeftOnceUp;
                onMoveLeftOnceUp = new UnityEvent();
                return onMoveLeftOnceUp;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveLeftOnceUp = value; }
        }

        public UnityEvent OnMoveRightOnceUp
        {
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            get
            {
                if (onMoveRightOnceUp != null)
                    return onMoveRightOnceUp;
                onMoveRightOnceUp = new UnityEvent();
                return onMoveRightOnceUp;
            }
            #if ENABLE_IL2CPP
            [MethodImpl(MethodImplOptions.NoInlining)]
            #endif
            set { onMoveRightOnceUp = value; }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEnable()
        {

        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnDisable()
        {

        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        public void ClearEvent(InputEventType _type)
        {
            switch(_type)
            {
                case InputEventType.OnClick:
                {
                    onClick = null;
                    break;
                }
                case InputEventType.OnDown:
                {
                    onDown = null;
                    break;
                }
                case InputEventType.OnDownStay:
                {
                    onDownStay = null;
                    break;
                }
                case InputEventType.OnUp:
                {
                    onUp = null;
                    break;
                }
                case InputEventType.OnCancel:
                {
                    onCancel = null;
                    break;
                }
                case InputEventType.OnCancelDown:
                {
                    onCancelOnce = null;
                    break;
                }
                case InputEventType.OnCancelUp:
                {
                    onCancelOnceUp = null;
                    break;
                }
                case InputEventType.OnMoveUp:
                {
                    onMoveUp = null;
                    break;
                }
                case InputEventType.OnMoveDown:
                {
                    onMoveDown = null;
                    break;
                }
                case InputEventType.OnMoveLeft:
                {
                    onMoveLeft = null;
                    break;
                }
                case InputEventType.OnMoveRight:
                {
                    onMoveRight = null;
                    break;
                }
                case InputEventType.OnMoveUpOnce:
                {
                    onMoveUpOnce = null;
                    break;
                }
                case InputEventType.OnMoveDownOnce:
                {
                    onMoveDownOnce = null;
                    break;
                }
                case InputEventType.OnMoveLeftOnce:
                {
                    onMoveLeftOnce = null;
                    break;
                }
                case InputEventType.OnMoveRightOnce:
                {
                    onMoveRightOnce = null;
                    break;
                }
                default:
                {
                    throw new ArgumentOutOfRangeException(nameof(_type), _type, null);
                }
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_Click()
        {
            if (onClick == null)
                return;
            if (!Check())
            {
                onClick.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_Down()
        {
            if (!Check())
            {
                if (onDown == null)
                    return;
                onDown.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_DownStay()
        {
            if (onDownStay == null)
                return;
            if (!Check())
            {
                onDownStay.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_Up()
        {
            if (!Check())
            {
                if (onUp == null)
                    return;
                onUp.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_Cancel()
        {
            if (onCancel == null)
                return;
            if (!Check())
            {
                onCancel.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_CancelOnce()
        {
            if (onCancelOnce == null)
                return;
            if (!Check())
            {
                onCancelOnce.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_CancelOnceUp()
        {
            if (onCancelOnceUp == null)
                return;
            if (!Check())
            {
                onCancelOnceUp.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveUp()
        {
            if (onMoveUp == null)
                return;
            if (!Check())
            {
                onMoveUp.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveDown()
        {
            if (onMoveDown == null)
                return;
            if (!Check())
            {
                onMoveDown.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveLeft()
        {
            if (onMoveLeft == null)
                return;
            if (!Check())
            {
                onMoveLeft.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveRight()
        {
            if (onMoveRight == null)
                return;
            if (!Check())
            {
                onMoveRight.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveUpOnce()
        {
            if (onMoveUpOnce == null)
                return;
            if (!Check())
            {
                onMoveUpOnce.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveDownOnce()
        {
            if (onMoveDownOnce == null)
                return;
            if (!Check())
            {
                onMoveDownOnce.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveLeftOnce()
        {
            if (onMoveLeftOnce == null)
                return;
            if (!Check())
            {
                onMoveLeftOnce.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveRightOnce()
        {
            if (onMoveRightOnce == null)
                return;
            if (!Check())
            {
                onMoveRightOnce.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveUpOnceUp()
        {
            if (onMoveUpOnceUp == null)
                return;
            if (!Check())
            {
                onMoveUpOnceUp.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveDownOnceUp()
        {
            if (onMoveDownOnceUp == null)
                return;
            if (!Check())
            {
                onMoveDownOnceUp.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveLeftOnceUp()
        {
            if (onMoveLeftOnceUp == null)
                return;
            if (!Check())
            {
                onMoveLeftOnceUp.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnEvent_MoveRightOnceUp()
        {
            if (onMoveRightOnceUp == null)
                return;
            if (!Check())
            {
                onMoveRightOnceUp.Invoke();
            }
        }

        #if ENABLE_IL2CPP
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        protected void OnDestroy()
        {
            OnDisable();

            onClick = null;
            onDown = null;
            onUp = null;
            onCancel = null;
            onCancelOnce = null;
            onCancelOnceUp = null;
            onMoveUp = null;
            onMoveDown = null;
            onMoveLeft = null;
            onMoveRight = null;
            onMoveUpOnce = null;
            onMoveDownOnce = null;
            onMoveLeftOnce = null;
            onMoveRightOnce = null;
            onMoveUpOnceUp = null;
            onMoveDownOnceUp = null;
            onMoveLeftOnceUp = null;
            onMoveRightOnceUp = null;
        }

        bool Check()
        {
            return OBRORIO_Kit.CheckBecauseOBRORIOIsDisable();
        }
    }
}
