using UnityEngine;

//实验中的菜单处理
public partial class LabMenu
{
    public bool isSettingEnable;
    //菜单是否显示
    public bool isShowing = false;
    //实验菜单显示类型  0表示默认  1表示实验中显示部分 2表示实验中显示全部
    public int iShowType = 0;
    //菜单名称
    public string[] strMenu;
    //菜单状态
    public int[] iMenuState;
    //菜单个数
    public int iCount = 15;
}
