/*
 * Defines editable named properties whose typed setters store a value and then raise
 * OnValueChanged through the base class's NotifyValueChanged. Each subclass keeps its own backing
 * field and its own rule: the float input accepts or rejects a value against two bounds, the
 * slider clamps it, and the toggle and dropdown store anything. Listeners are told on every
 * assignment, whether or not the stored value changed.
 */
using System;

public abstract class ElecPropertyItem
{
    public string Name { get; set; }
    public bool Editable { get; set; }

    public Action OnValueChanged;

    /// <summary>
    /// Invokes the single public delegate, which is a field and not an event, so outside code can
    /// also replace it or invoke it directly.
    /// </summary>
    protected void NotifyValueChanged()
    {
        if (OnValueChanged != null)
            OnValueChanged();
    }
}

public partial class ElecPropertyItemInputFloat : ElecPropertyItem
{
    private float _mix;
    private float _max;
    private bool _mixClosed;
    private bool _maxClosed;

    private float _value;
    public float Value
    {
        get { return _value; }

        set
        {
            var ok = true;

            // Each bound is inclusive when its closed flag is set and exclusive otherwise, and
            // both checks must pass for the assignment to take effect.
            ok &= _mixClosed ? value >= _mix : value > _mix;
            ok &= _maxClosed ? value <= _max : value < _max;

            if (ok)
                _value = value;

            // Runs even when the value was rejected, so listeners should re-read Value rather than
            // assume the new number was kept.
            NotifyValueChanged();
        }
    }
}

public partial class ElecPropertyItemToggle : ElecPropertyItem
{
    private bool _value;
    public bool Value
    {
        get { return _value; }

        set
        {
            _value = value;
            NotifyValueChanged();
        }
    }
}

public class ElecPropertyItemSliderFloat : ElecPropertyItem
{
    private float _value;
    public float Value
    {
        get { return _value; }

        set
        {
            // Out-of-range input is clamped, not rejected: with ValueMin 0 and ValueMax 10,
            // assigning 12 stores 10 and assigning -3 stores 0.
            if (value < ValueMin)
            {
                _value = ValueMin;
            }
            else if (value > ValueMax)
            {
                _value = ValueMax;
            }
            else
            {
                _value = value;
            }

            NotifyValueChanged();
        }
    }

    public float ValueMin { get; private set; }
    public float ValueMax { get; private set; }

    public bool WholeNumbers { get; private set; }
}

public partial class ElecPropertyItemDropdown : ElecPropertyItem
{
    private string _value;
    private string[] _options;

    public string Value
    {
        get { return _value; }

        set
        {
            _value = value;
            NotifyValueChanged();
        }
    }

    public string[] Options
    {
        get { return _options; }
        private set { _options = value; }
    }
}
