using System.Collections.Generic;

/// <summary>
/// What the lab objects use of the program (variables) module beyond LabProgram.cs: the type
/// names of variables and properties, the language table, and the state of the running program.
/// </summary>
public static partial class LabProgram
{
    public const string strSTRING = "string";
    public const string strDOUBLE = "double";
    public const string strBOOL = "bool";
    /// <summary>Type of a variable that shows a measured quantity (read-only).</summary>
    public const string strCAP = "Float";

    /// <summary>The language table of the program module; its texts are keyed.</summary>
    public static readonly LabLanguageTable cLang = new LabLanguageTable();

    /// <summary>Set when the program stopped on an error, so it is not run again.</summary>
    public static bool hasError;

    /// <summary>Program lines shown by the curtain after an error.</summary>
    public static List<string> strCXs_tmp = new List<string>();

    /// <summary>The value being written to an object's variable (WriteBLToObj reads it).</summary>
    public static string strValue_tmp;

    public partial class BL
    {
        /// <summary>Lab time at which an object last wrote the variable's value.</summary>
        public double dLabTime;

        /// <summary>Type of a read-only variable: WriteBLToObj skips it.</summary>
        public const string CSCS_Float = strCAP;
        public const string CSCS_注释_ = "注释";
        public const string CSCS_只读_注释_ = "只读注释";
    }
}

/// <summary>Keyed texts of the program module (LabProgram.cLang.xmlLang["key"]).</summary>
public class LabLanguageTable
{
    public readonly KeyedStrings xmlLang = new KeyedStrings();
}
