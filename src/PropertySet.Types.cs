/// <summary>
/// The kinds of row a property panel shows (PropertySet.strType), as the property form
/// (_CommonPropertySetting_S) builds them: "LABEL" a title or text, "SPACE", "LINE", "STR" a text
/// input, "FLT"/"DBL"/"INT" number inputs, "TF" a check box, "DropDown" a list, "FLT_Range" a
/// slider, "COL" a colour.
/// </summary>
public partial class PropertySet
{
    public const string TITLE = "LABEL";
    public const string LABEL = "LABEL";
    public const string STRING_STATIC_TEXT = LABEL;
    public const string STRING_BLANK = "SPACE";
    public const string IS = "STR";
    public const string ID = "DBL";
    public const string IB = "TF";
    public const string STRING_INPUT_FIELD = ID;
    public const string STRING_IN_PUT_FIELD = ID;
    public const string PT_INPUT = "FLT";
    public const string STRING_CHECKBOX_Toggle_V = IB;
    public const string PT_POPUPLIST = "DropDown";
}

/// <summary>The same row kinds under the names that some lab objects use.</summary>
public static class PropertySetType
{
    public const string Col1 = PropertySet.IS;
    public const string Col2 = PropertySet.PT_POPUPLIST;
    public const string CInVn = PropertySet.PT_INPUT;
    public const string CBool = PropertySet.IB;
    public const string String = PropertySet.IS;
    public const string Int = PropertySet.PT_INPUT;
    public const string Bool = PropertySet.IB;
    public const string Tag = PropertySet.LABEL;
}

public static class PropertyTypes
{
    public const string InputField = PropertySet.PT_INPUT;
}

public static class PropertyType
{
    public const string Label = PropertySet.LABEL;
    public const string Input = PropertySet.PT_INPUT;
    public const string Toggle = PropertySet.IB;
}
