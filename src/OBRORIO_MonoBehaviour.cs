using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 可视化继承自MonoBehaviour的类， 可视化设置方法的执行时机， 以防运行前希望执行的逻辑与方法不匹配
/// <para /> EN:
/// A class that inherits from &quot;MonoBehaviour&quot;,
/// can select the execution timing of the method on the visualization to prevent the logic and the method that hope to execute before the operation do not match
/// </summary>
[AddComponentMenu("OBRORIO/Base/OBRORIO_MonoBehaviour")]
public class OBRORIO_MonoBehaviour : OBRORIO.OBRORIO_OBRORIO
{
    /// <summary> 事件委托类型：Monobehavour方法类型选择 /  EN: Event delegation type: Monobehavour method type selection </summary>
    [Flags]
    public enum EventType
    {
        /// <summary> OnAwake </summary>
        OnAwake = 1,
        /// <summary> OnStart </summary>
        OnStart = 2,
        /// <summary> OnEnable </summary>
        OnEnable = 4,
        /// <summary> OnDisable </summary>
        OnDisable = 8,
        /// <summary> OnLevelWasLoaded </summary>
        OnLevelWasLoaded = 16,
        /// <summary> OnUpdate </summary>
        OnUpdate = 32,
        /// <summary> OnDestroy </summary>
        OnDestroy = 64,
    }
    /// <summary> 事件委托类型  /  EN: Event delegation type </summary>
    [HideInInspector] public EventType MonoEventType = EventType.OnAwake;
    /// <summary> Awake时执行的逻辑 /  EN: Logic at execution of Awake </summary>
    [HideInInspector] public UnityEvent On_Awake = new UnityEvent();
    /// <summary> Start时执行的逻辑 /  EN: Logic at execution of Start </summary>
    [HideInInspector] public UnityEvent On_Start = new UnityEvent();
    /// <summary> OnEnable时执行的逻辑 /  EN: Logic at execution of OnEnable </summary>
    [HideInInspector] public UnityEvent On_Enable = new UnityEvent();
    /// <summary> OnDisable时执行的逻辑 /  EN: Logic at execution of OnDisable </summary>
    [HideInInspector] public UnityEvent On_Disable = new UnityEvent();
    /// <summary> OnLevelWasLoaded时执行的逻辑 /  EN: Logic when OnLevelWasLoaded is executed </summary>
    [HideInInspector] public UnityEvent On_LevelWasLoaded = new UnityEvent();
    /// <summary> Update时执行的逻辑 /  EN: Logic at execution of Update </summary>
    [HideInInspector] public UnityEvent On_Update = new UnityEvent();
    /// <summary> OnDestroy时执行的逻辑 /  EN: Logic at execution of OnDestroy </summary>
    [HideInInspector] public UnityEvent On_Destroy = new UnityEvent();

    /// <summary>
    /// Flags may be combined, so one component can fire several lifecycle events.
    /// </summary>
    bool IsDestroyAction = false;

    /// <summary> 对应到MonoBehaviour的Awake /  EN: Corresponding to MonoBehaviour's Awake </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void Awake()
    {
        // A bitwise test, so this event fires whenever the OnAwake bit is set, whatever other bits
        // are present.
        if ((MonoEventType & EventType.OnAwake) != 0)
        {
            On_Awake.Invoke();
        }
    }

    /// <summary> 对应到MonoBehaviour的Start /  EN: Corresponding to MonoBehaviour's Start </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void Start()
    {
        if ((MonoEventType & EventType.OnStart) != 0)
        {
            On_Start.Invoke();
        }
    }

    /// <summary> 对应到MonoBehaviour的OnEnable /  EN: Corresponding to MonoBehaviour's OnEnable </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnEnable()
    {
        if ((MonoEventType & EventType.OnEnable) != 0)
        {
            On_Enable.Invoke();
        }
    }

    /// <summary> 对应到MonoBehaviour的OnDisable /  EN: Corresponding to MonoBehaviour's OnDisable </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnDisable()
    {
        if ((MonoEventType & EventType.OnDisable) != 0)
        {
            On_Disable.Invoke();
        }
    }

    /// <summary> 对应到MonoBehaviour的OnLevelWasLoaded /  EN: Corresponding to MonoBehaviour's OnLevelWasLoaded </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnLevelWasLoaded(int level)
    {
        // The level index is not passed on; listeners only learn that a level loaded.
        if ((MonoEventType & EventType.OnLevelWasLoaded) != 0)
        {
            On_LevelWasLoaded.Invoke();
        }
    }

    /// <summary> 对应到MonoBehaviour的Update /  EN: Corresponding to MonoBehaviour's Update </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void Update()
    {
        // Tested every frame; listeners run once per frame while the OnUpdate bit is set.
        if ((MonoEventType & EventType.OnUpdate) != 0)
        {
			On_Update.Invoke();
        }
    }

    /// <summary> 对应到MonoBehaviour的OnDestroy /  EN: Corresponding to MonoBehaviour's OnDestroy </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnDestroy()
    {
        if ((MonoEventType & EventType.OnDestroy) != 0)
        {
            On_Destroy.Invoke();
        }
    }
}
