/// <summary>
/// 电器库装置静态方法
/// </summary>
public static class  ElecDevKaiGuanHelper
{
    /// <summary>
    /// Maps a state number to its text. 0 gives "Disconnect", and 1 or any other value gives
    /// "Grounding".
    /// </summary>
    public static string GetStateTextDZ(int state)
    {
        string str;        
        switch (state)
        {
            case 0:
                str = "Disconnect";
                break;
            case 1:
                str = "Grounding";
                break;
            default:
                str = "Grounding";
                break;
        }
        return str;
    }

    /// <summary>
    /// 获取隔离点状态选项
    /// </summary>
    public static string[] GetStateTextDZ()
    {
        // Builds a new array on each call. An option's position equals the number GetStateDZ
        // returns for it.
        return new string[2] { "Disconnect", "Grounding" };
    }

    /// <summary>
    /// Any unmatched string, null included, falls to the default and returns 1, the same as
    /// "Grounding".
    /// </summary>
    public static int GetStateDZ(string str)
    {
        int result;       
        switch (str)
        {
            case "Disconnect":
                result = 0;
                break;
            case "Grounding":
                result = 1;
                break;
            default:
                result = 1;
                break;            
        }
        return result;
    }


    /// <summary>
    /// 获得剪刀阵状态
    /// </summary>
    public static string GetStateTextSZ(int state)
    {
        // 0 is Close, 1 Disconnect, 2 TG60 and 3 TG90. Any other number falls back to
        // "Disconnect", which matches GetStateSZ returning 1 for unknown text.
        string str;
        switch (state)
        {
            case 0:
                str = "Close";
                break;
            case 1:
                str = "Disconnect";
                break;
            case 2:
                str = "TG60";
                break;
            case 3:
                str = "TG90";
                break;
            default:
                str = "Disconnect";
                break;
        }

        return str;
    }

    /// <summary>
    /// 获取剪刀阵选项
    /// </summary>
    public static string[] GetStateTextSZ()
    {
        // The array order follows the state numbers, so index 2 is "TG60" and maps back to 2.
        return new string[]
        {
                                "Close",
                                "Disconnect",
                                "TG60",
                                "TG90"
        };
    }

    /// <summary>
    /// 获得剪刀阵状态
    /// </summary>
    public static int GetStateSZ(string str)
    {
        // Unrecognised text returns 1, the "Disconnect" state.
        int result;        
        switch (str)
        {
            case "Close":
                result = 0;
                break;
            case "Disconnect":
                result = 1;
                break;
            case "TG60":
                result = 2;
                break;
            case "TG90":
                result = 3;
                break;
            default:
                result = 1;
                break;          
              
        }

        return result;
    }

    /// <summary>
    /// 获得避雷器状态
    /// </summary>
    public static string GetStateTextBoDuan(int state)
    {
        // Clamping to 0..5 keeps the index inside the six BoDuanDangWei entries. For example, 9
        // gives "L5" and -2 gives "Disconnect".
        if (state >5)
        {
            state = 5;
        }
        if (state <0)
        {
            state = 0;
        }

       return  BoDuanDangWei[state];    
    }

    /// <summary>
    /// 获得避雷器状态
    /// </summary>
    public static string[] GetStateTextBoDuan()
    {
        // Returns the shared static array itself. Any write to it changes the text that the other
        // BoDuan methods read and match against.
        return BoDuanDangWei;
      
    }

    /// <summary>
    /// 获得避雷器状态
    /// </summary>
    public static int GetStateBoDuan(string str)
    {
        // Does a linear search by exact string match. Text that matches nothing returns 0, the
        // "Disconnect" entry.
        for (int i = 0; i < BoDuanDangWei.Length; i++)
        {
            if(str == BoDuanDangWei[i])
            {
                return i;
            }
        }
        return 0;                  
    }

    /// <summary>
    /// 避雷器挡位
    /// </summary>
    private static string[] BoDuanDangWei = new string[]
    {
        "Disconnect",
        "L1",
        "L2",        
        "L3",
        "L4",
        "L5",        
    };
}
