/*
 * Scene singleton that exposes its inspector settings as static properties for the rest of the
 * OBRORIO code. Ins finds the instance lazily with FindObjectOfType and caches it; Awake claims
 * the cache if it is empty and OnDestroy clears it. Every setter except AutoCreate_VRVisualfocus's
 * drops writes until OnInit has set isInitFinish, and the focus distance and scale setters also
 * need AutoCreate_VRVisualfocus, so values set from code before OnInit are lost while inspector
 * values remain. All static members but VRInput go through Ins, so each of them needs an
 * OBRORIO_Manager in the loaded scene.
 */
using UnityEngine;

public class OBRORIO_Manager : OBRORIO.OBRORIO_OBRORIO
{
    static OBRORIO_Manager Ins
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Unity's bool conversion treats a destroyed manager as false, so a stale reference
            // triggers a fresh search; if none is found Ins returns null and the caller's member
            // access throws.
            if (!ins)
                ins = GameObject.FindObjectOfType<OBRORIO_Manager>();
            return ins;
        }
    }
    static OBRORIO_Manager ins;

    bool isInitFinish = false;
    public static bool IsInitFinish
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Before OnInit this reads false, which is what blocks the guarded setters below.
            return Ins.isInitFinish;
        }
    }

    [SerializeField] bool auto_VRVisualfocus = false;
    public static bool AutoCreate_VRVisualfocus
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return Ins.auto_VRVisualfocus; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { Ins.auto_VRVisualfocus = value; }
    }

    [SerializeField]float vrVisualfocusDistance = 10f;
    public static float VRVisualfocusDistance
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return Ins.vrVisualfocusDistance; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            // Both conditions must hold: before OnInit, or with the focus marker disabled,
            // assigning 20 is dropped and the getter still returns the stored value, 10 by
            // default.
            if (IsInitFinish && AutoCreate_VRVisualfocus)
                Ins.vrVisualfocusDistance = value;
        }
    }

    [SerializeField]float vrVisualfocusScale = 1f;
    public static float VRVisualfocusScale
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return Ins.vrVisualfocusScale; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            if (IsInitFinish && AutoCreate_VRVisualfocus)
                Ins.vrVisualfocusScale = value;
        }
    }
    [SerializeField] float SimulateSpeed = 1f;
    public static float VRSimulateSpeed
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return Ins.SimulateSpeed; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            // Same pattern as the remaining setters: writes are ignored until OnInit, with no
            // other condition.
            if (IsInitFinish)
                Ins.SimulateSpeed = value;
        }
    }

    [SerializeField] bool onSelectUIUnActive = false;
    public static bool OnSelectUIUnActive
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return Ins.onSelectUIUnActive; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            if (IsInitFinish)
                Ins.onSelectUIUnActive = value;
        }
    }

    [SerializeField] bool interactable_Simulate = true;
    public static bool Interactable_Simulate
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return Ins.interactable_Simulate; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            if (IsInitFinish)
                Ins.interactable_Simulate = value;
        }
    }

    [SerializeField] bool isShowDebugRay = false;
    public static bool IsShowDebugRay
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return Ins.isShowDebugRay; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            if (IsInitFinish)
                Ins.isShowDebugRay = value;
        }
    }

    [SerializeField] LayerMask layerMask;
    public static LayerMask RayMask
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return Ins.layerMask; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            if (IsInitFinish)
                Ins.layerMask = value;
        }
    }

    /// <summary>
    /// Reads straight from OBRORIO_Col instead of through Ins, so it works without a manager;
    /// OBRORIO_Col is one of the components CreateOBRORIOCol adds.
    /// </summary>
    public static OBRORIO.OBRORIO_VRInput VRInput { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get { return OBRORIO.OBRORIO_Col.VRInput; } }

    public OBRORIO.InputEventType evenType;
	[SerializeField] UnityEngine.Events.UnityEvent Input_Up;
	[SerializeField] UnityEngine.Events.UnityEvent Input_Down;
	[SerializeField] UnityEngine.Events.UnityEvent Input_DownStay;
	[SerializeField] UnityEngine.Events.UnityEvent Input_Click;
	[SerializeField] UnityEngine.Events.UnityEvent Input_CancelDown;
	[SerializeField] UnityEngine.Events.UnityEvent Input_Cancel;
	[SerializeField] UnityEngine.Events.UnityEvent Input_CancelOnceUp;
	[SerializeField] UnityEngine.Events.UnityEvent Input_MoveUp;
	[SerializeField] UnityEngine.Events.UnityEvent Input_MoveDown;
	[SerializeField] UnityEngine.Events.UnityEvent Input_MoveLeft;
	[SerializeField] UnityEngine.Events.UnityEvent Input_MoveRight;    
	[SerializeField] UnityEngine.Events.UnityEvent Input_MoveUpOnce;
	[SerializeField] UnityEngine.Events.UnityEvent Input_MoveDownOnce;
	[SerializeField] UnityEngine.Events.UnityEvent Input_MoveLeftOnce;
	[SerializeField] UnityEngine.Events.UnityEvent Input_MoveRightOnce;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
        // A second manager does not replace the cached one; only the first to run Awake, or the
        // one Ins already found, keeps the slot.
        if (!ins)
        {
            ins = this;
        }
        L_VRMain = L_VRMain;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void OnInit()
    {
        // OnInit runs its body once per manager instance; later calls return at once.
        if (IsInitFinish)
        {
            return;
        }
        // The flag is set before the self-assignments below, so each value now passes its setter's
        // init check and is written back.
        Ins.isInitFinish = true;
        RayMask = RayMask;
        IsShowDebugRay = IsShowDebugRay;
        Interactable_Simulate = Interactable_Simulate;
        OnSelectUIUnActive = OnSelectUIUnActive;
        VRSimulateSpeed = VRSimulateSpeed;
        VRVisualfocusScale = VRVisualfocusScale;
        // With AutoCreate_VRVisualfocus off, this and the scale assignment are skipped, which
        // leaves the stored values as they were.
        VRVisualfocusDistance = VRVisualfocusDistance;
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnDestroy()
    {
		// Clears the cache so the next Ins access searches the scene again.
		ins = null;
	}

	OBRORIO.OBRORIO_Effect effect;
	public static OBRORIO.OBRORIO_Effect Effect { get {
		// The effect is created lazily on first access and lives on the current manager, so a
		// replacement manager starts with a new one.
		if (Ins.effect == null) {
			Ins.effect = new OBRORIO.OBRORIO_Effect();
			return Ins.effect;
		}
		return Ins.effect;
	} }
}
