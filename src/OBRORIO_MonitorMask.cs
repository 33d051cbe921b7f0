/*
 * Stops a UI element from responding to input while a monitor view is open and restores it when
 * the view closes. Awake subscribes to the static OnOpen_Monitor and OnClose_Monitor events of
 * OBRORIO_CSBase for client and server users. It also caches the Image, Button and
 * OBRORIO_ButtonBase on the same GameObject, and OnDestroy removes the same handlers. Enter saves
 * each component's current state into the bool fields and Exit writes those values back, so calls
 * must alternate.
 */
using OBRORIO;
using OBRORIO.NetWork;
using OBRORIO.UI;
using UnityEngine;
using UnityEngine.UI;

public class OBRORIO_MonitorMask : OBRORIO.OBRORIO_NoSerialize
{
    private Image targetImage;
    private Button UnityButton;
    private OBRORIO_ButtonBase OBRORIOButton;
    private bool targetImage_Value, UnityButton_Value, OBRORIOButton_Value;
    private void Awake()
    {
        // Both cases subscribe the same handlers; any other user type gets no subscription, so the
        // element is never masked.
        switch (OBRORIO_Utility.L_UseType)
        {
            case OBRORIO_Utility.UserType.Client:
                OBRORIO_CSBase.OnOpen_Monitor += OnMonitorEnter;
                OBRORIO_CSBase.OnClose_Monitor += OnMonitorExit;
                break;
            case OBRORIO_Utility.UserType.Server:
                OBRORIO_CSBase.OnOpen_Monitor += OnMonitorEnter;
                OBRORIO_CSBase.OnClose_Monitor += OnMonitorExit;
                break;
        }
        if (targetImage == null)
        {
            targetImage = GetComponent<Image>();
        }
        if (UnityButton == null)
        {
            UnityButton = GetComponent<Button>();
        }
        if (OBRORIOButton == null)
        {
            OBRORIOButton = GetComponent<OBRORIO_ButtonBase>();
        }
    }
    /// <summary>
    /// A second Enter without an Exit between them overwrites the saved values with the already
    /// disabled false state, so the next Exit leaves the element disabled.
    /// </summary>
    private void OnMonitorEnter()
    {
        if (targetImage)
        {
            targetImage_Value = targetImage.raycastTarget;
            targetImage.raycastTarget = false;
        }
        if (UnityButton)
        {
            UnityButton_Value = UnityButton.interactable;
            UnityButton.interactable = false;
        }
        if (OBRORIOButton)
        {
            OBRORIOButton_Value = OBRORIOButton.Interactable;
            OBRORIOButton.Interactable = false;
        }
    }
    /// <summary>
    /// Before any Enter the saved fields hold their default false, so an Exit on its own disables
    /// every component it restores.
    /// </summary>
    private void OnMonitorExit()
    {
        if (targetImage)
        {
            targetImage.raycastTarget = targetImage_Value;
        }
        if (UnityButton)
        {
            UnityButton.interactable = UnityButton_Value;
        }
        if (OBRORIOButton)
        {
            OBRORIOButton.Interactable = OBRORIOButton_Value;
        }
    }
    /// <summary>
    /// The events are static and hold a reference to this instance, so removing the handlers here
    /// keeps them from running on a destroyed component.
    /// </summary>
    private void OnDestroy()
    {
        switch (OBRORIO_Utility.L_UseType)
        {
            case OBRORIO_Utility.UserType.Client:
                OBRORIO_CSBase.OnOpen_Monitor -= OnMonitorEnter;
                OBRORIO_CSBase.OnClose_Monitor -= OnMonitorExit;
                break;
            case OBRORIO_Utility.UserType.Server:
                OBRORIO_CSBase.OnOpen_Monitor -= OnMonitorEnter;
                OBRORIO_CSBase.OnClose_Monitor -= OnMonitorExit;
                break;
        }
    }
}
