/// <summary>
/// The constructors the devices call: each item starts with its value (without notifying), an
/// input keeps its range and which of its bounds are allowed, a list keeps its options.
/// </summary>
public partial class ElecPropertyItemInputFloat
{
    public ElecPropertyItemInputFloat(float value, float min, bool minClosed, float max, bool maxClosed)
    {
        _value = value;
        _mix = min;
        _mixClosed = minClosed;
        _max = max;
        _maxClosed = maxClosed;
    }
}

public partial class ElecPropertyItemToggle
{
    public ElecPropertyItemToggle(bool value)
    {
        _value = value;
    }
}

public partial class ElecPropertyItemDropdown
{
    public ElecPropertyItemDropdown(string value, string[] options)
    {
        _value = value;
        Options = options;
    }
}
