/*
 * Moves, rotates or scales the assigned target in response to the four directional move events on
 * OBRORIO_Manager.VRInput, with UI controls choosing which property changes and how fast. Start
 * subscribes the four handlers, then reads the speed and mode from the slider and dropdown. Each
 * handler changes one component by Speed times Time.deltaTime. Speed is derived from Value and the
 * speed slider, so SetValue reruns SetSpeed to keep the two in step. ReSet returns the target to a
 * fixed pose.
 */
using System;
using OBRORIO.OX;
using UnityEngine;
using UnityEngine.UI;

public class TestOX : MonoBehaviour
{
    public OBRORIO_OX target;
    public float Speed;
    public float Value;

    /// <summary>
    /// Member order matters because SetCurrentType casts the dropdown index directly: option 0 is
    /// Position, 1 is EulerAngles and 2 is LocalScale.
    /// </summary>
    public enum ChangeType
    {
        Position,
        EulerAngles,
        LocalScale,
    }

    public ChangeType CurrentChangeType;

    // Use this for initialization
    void Start()
    {
        OBRORIO_Manager.VRInput.OnMoveUp.AddListener(OnMoveUp);
        OBRORIO_Manager.VRInput.OnMoveDown.AddListener(OnMoveDown);
        OBRORIO_Manager.VRInput.OnMoveLeft.AddListener(OnMoveLeft);
        OBRORIO_Manager.VRInput.OnMoveRight.AddListener(OnMoveRight);
        // Speed comes from Value, so it stays 0 here unless Value was set beforehand in the
        // inspector.
        SetSpeed();
        SetCurrentType();
    }

    public void OnMoveUp()
    {
        // Nothing happens when no target is assigned.
        if(target)
        switch(CurrentChangeType)
        {
            case ChangeType.Position:
                // The step is scaled by frame time. With Speed 1 at 60 fps, each call moves about
                // 0.0167 units, which adds up to a per-second rate only if the event fires once
                // per frame.
                target.position = new Vector3(target.position.x ,target.position.y + Speed * Time.deltaTime, target.position.z );
                break;

            case ChangeType.EulerAngles:
                // Up and down tilt about the x axis. Left and right turn about the y axis instead.
                target.eulerAngles = new Vector3(target.eulerAngles.x + Speed * Time.deltaTime, target.eulerAngles.y, target.eulerAngles.z );
                break;

            case ChangeType.LocalScale:
                target.localScale = new Vector3(target.localScale.x, target.localScale.y + Speed * Time.deltaTime, target.localScale.z );
                break;

            default:
                // This is reached only when CurrentChangeType holds a value outside the three
                // members, such as a dropdown index of 3 or more.
                throw new ArgumentOutOfRangeException();
        }
    }
    
    public void OnMoveDown()
    {
        if (target)
            switch (CurrentChangeType)
            {
                case ChangeType.Position:
                    target.position = new Vector3(target.position.x, target.position.y - Speed * Time.deltaTime, target.position.z );
                    break;

                case ChangeType.EulerAngles:
                    target.eulerAngles = new Vector3(target.eulerAngles.x - Speed * Time.deltaTime, target.eulerAngles.y, target.eulerAngles.z );
                    break;

                case ChangeType.LocalScale:
                    target.localScale = new Vector3(target.localScale.x, target.localScale.y - Speed * Time.deltaTime, target.localScale.z );
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
    }

    public void OnMoveLeft()
    {
        if (target)
            switch (CurrentChangeType)
            {
                case ChangeType.Position:
                    target.position = new Vector3(target.position.x - Speed * Time.deltaTime, target.position.y, target.position.z );
                    break;

                case ChangeType.EulerAngles:
                    // Left adds to y while right subtracts, the reverse of the sign used for
                    // position and scale.
                    target.eulerAngles = new Vector3(target.eulerAngles.x , target.eulerAngles.y + Speed * Time.deltaTime, target.eulerAngles.z );
                    break;

                case ChangeType.LocalScale:
                    target.localScale = new Vector3(target.localScale.x - Speed * Time.deltaTime, target.localScale.y, target.localScale.z );
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
    }

    public void OnMoveRight()
    {
        if (target)
            switch (CurrentChangeType)
            {
                case ChangeType.Position:
                    target.position = new Vector3(target.position.x + Speed * Time.deltaTime, target.position.y, target.position.z );
                    break;

                case ChangeType.EulerAngles:
                    target.eulerAngles = new Vector3(target.eulerAngles.x, target.eulerAngles.y - Speed * Time.deltaTime, target.eulerAngles.z );
                    break;

                case ChangeType.LocalScale:
                    target.localScale = new Vector3(target.localScale.x + Speed * Time.deltaTime, target.localScale.y, target.localScale.z );
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
    }

    public void SetTarget(OBRORIO_OX _target)
    {
        target = _target;
    }

    public Dropdown dropdown;
    public Slider SliderSpeed;
    public Slider SliderValue;
    /// <summary>
    /// For example, Value 2 and a slider value of 0.5 give Speed 1. Without a speed slider, the old
    /// Speed is kept.
    /// </summary>
    public void SetSpeed()
    {
        if (SliderSpeed)
            Speed = Value * SliderSpeed.value;
    }

    public void SetValue()
    {
        if (SliderValue)
            Value = SliderValue.value;
        // SetSpeed runs even without a value slider, so Speed is recomputed from the current Value
        // either way.
        SetSpeed();
    }

    public void SetCurrentType()
    {
        if (dropdown)
            CurrentChangeType = (ChangeType)dropdown.value;
    }

    public void ReSet()
    {
        if (target)
        {
            // The position is fixed at ten units along z, with no rotation and unit scale.
            target.position = new Vector3(0,0,10);
            target.eulerAngles = Vector3.zero;
            target.localScale = Vector3.one;
        }
    }
}
