/// <summary>
/// The kinds of row a property panel shows (PropertySet.strType): a title, a label, an input
/// field, a check box, a drop-down list.
/// </summary>
public partial class PropertySet
{
    public const string TITLE = "title";
    public const string LABEL = "label";
    public const string STRING_STATIC_TEXT = LABEL;
    public const string STRING_BLANK = "blank";
    public const string IS = "string";
    public const string ID = "double";
    public const string IB = "bool";
    public const string STRING_INPUT_FIELD = "input";
    public const string STRING_IN_PUT_FIELD = STRING_INPUT_FIELD;
    public const string PT_INPUT = STRING_INPUT_FIELD;
    public const string STRING_CHECKBOX_Toggle_V = IB;
    public const string PT_POPUPLIST = "dropdown";
}

/// <summary>The same row kinds under the names that some lab objects use.</summary>
public static class PropertySetType
{
    public const string Col1 = PropertySet.IS;
    public const string Col2 = PropertySet.PT_POPUPLIST;
    public const string CInVn = PropertySet.ID;
    public const string CBool = PropertySet.IB;
    public const string String = PropertySet.IS;
    public const string Int = "int";
    public const string Bool = PropertySet.IB;
    public const string Tag = PropertySet.LABEL;
}

public static class PropertyTypes
{
    public const string InputField = PropertySet.ID;
}

public static class PropertyType
{
    public const string Label = PropertySet.LABEL;
    public const string Input = PropertySet.ID;
    public const string Toggle = PropertySet.IB;
}
