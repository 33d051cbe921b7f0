/// <summary>
/// Texts and type names that some electric devices read under names of their own (menu items,
/// variable types and notes, units, the ohmmeter's hot areas).
/// </summary>
public static class RunElectrics
{
    public const string strNAME = "名称";
    public const string strDIANZHAO = "电照";
    public const string strSHEZHI = "设置";
    public const string strSHIFOUXIANSHI = "是否显示";
    public const string strElectricLabMenu = "ElectricLabMenu";
}

public static class BLTypes
{
    /// <summary>Type of a read-only variable that shows a measured quantity.</summary>
    public const string Double = LabProgram.strCAP;
}

public static class BLType
{
    public const string strReadOnly = LabProgram.strCAP;
}

public static class BLNotes
{
    public const string ObjNoEdit = "只读";
}

public static class CommonString
{
    public const string Current = LabProgram.strCAP;
    public const string String = PropertySet.IS;
    public const string Resistance = PropertySet.PT_INPUT;
    public const string Bool = PropertySet.IB;
}

namespace OtherFormula
{
    public static class OtherFormula
    {
        public const string unit_V = "V";
        public const string unit_i = "Ω";
    }
}

namespace Lab
{
    /// <summary>States of a lab menu item (LabMenu.iMenuState).</summary>
    public static class LabMenuState
    {
        public const int STATE_NORMAL = 2;
    }
}

namespace Lab.GraphEditor
{
    public static class PropertySettingWindow
    {
        public const string PTString = PropertySet.IS;
        public const string PTFloat = PropertySet.PT_INPUT;
        public const string PTBool = PropertySet.IB;
    }
}

/// <summary>Names of the children a device reacts to when clicked.</summary>
public static class Device
{
    public static class HotArea
    {
        public static class Electric_Ohm_Meter
        {
            public const string switcher = "switcher";
            public const string dial = "dial";
            public const string dial2 = "dial2";
            public const string dial_sub = "dial_sub";
        }
    }
}
