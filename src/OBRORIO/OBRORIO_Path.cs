/*
 * Collects the string paths and names the program uses as public static fields of one class:
 * resource folders, UI object paths, save locations under StreamingAssets and the names for
 * reported appraisal data. Many fields are built by concatenating earlier fields, so their values
 * are fixed once, when the class is first initialized. C# runs static initializers in textual
 * order, so a field may only build on fields declared above it. Nothing here reads files or
 * scenes; the strings matter only where other code passes them on.
 */
using UnityEngine;

namespace OBRORIO
{
    /// <summary>
    /// The fields are static but not readonly, so code may reassign them at runtime. A derived
    /// field keeps the value computed at type initialization, so reassigning OBRORIO_Resources
    /// later leaves R_Prefabs, and everything built from it, unchanged.
    /// </summary>
    public class OBRORIO_Path
    {
        //--------------这里放的是文件夹路径--------------------
        public static string OBRORIO_Resources =                    "OBRORIOResources";
        /// <summary>
        /// For example, this gives "OBRORIOResources/Prefabs".
        /// </summary>
        public static string R_Prefabs =                        OBRORIO_Resources + "/Prefabs";                          //以预制体的形式存储的，生命周期由游戏控制
        /// <summary>
        /// Gives "OBRORIOResources/Prefabs/Materials"; R_Eye and R_Screenshot below build on it.
        /// </summary>
        public static string R_PrefabsMaterials =               R_Prefabs + "/Materials";
        /// <summary>
        /// This is built from R_Prefabs, not R_PrefabsMaterials, so changing R_PrefabsMaterials
        /// does not move it. Today both give
        /// "OBRORIOResources/Prefabs/Materials/VRVisualfocus.png".
        /// </summary>
        public static string R_VRVisualfocus =                  R_Prefabs + "/Materials/VRVisualfocus.png";      //VR模式摄像机十字材质
        /// <summary>
        /// Gives "OBRORIOResources/Prefabs/Materials/Eye.png", with the file extension kept in the
        /// string.
        /// </summary>
        public static string R_Eye =                            R_PrefabsMaterials + "/Eye.png";                      //眼睛，用于遮住眨眼的材质
        public static string R_Screenshot =                     R_PrefabsMaterials + "/Screenshot.png";               //统一的截屏图
        /// <summary>
        /// This gives "OBRORIOResources/Prefabs/Screenshot/title.png", a folder beside Materials,
        /// not inside it.
        /// </summary>
        public static string R_ScreenshotTitle =                R_Prefabs + "/Screenshot/title.png";                  //截屏标题滚动

        /// <summary>
        /// Stands alone with no shared prefix, so changing OBRORIO_Resources or UI_Base affects
        /// neither it nor Client_LoginCS.
        /// </summary>
        public static string Server_LoginCS =                   "OBRORIO_Server_Login/OBRORIO_Server_Login";                 //这个类是用来获取课课练的登录窗口
        public static string Client_LoginCS =                   "SELRENO_Client_Login/LoginScene/Client_Login";   //这个类是用来控制客户端的登录窗口
        //--------------这里放的是UI页面路径--------------------
        public static string UI_Base =                          "UIS/";
        /// <summary>
        /// UI_Base already ends in "/", so entries join it with no extra slash, giving
        /// "UIS/MonitorToggle" here.
        /// </summary>
        public static string UI_MonitorToggle =                    UI_Base + "MonitorToggle";                           //这个是监视器开关
        public static string UI_Clients =                       UI_Base + "Clients";                                 //这是客户端终端UI
        public static string UI_ProjectBG =                     UI_Base + "ProjectBG";
        public static string UI_Main_Menu =                     UI_Base + "Main_Menu";
        /// <summary>
        /// Unlike UI_Main_Menu_Main on the next line, this keeps a trailing slash so the four child
        /// names below can be appended directly, e.g. "UIS/Main_Menu/MainMenu/" + "Screenshot"
        /// gives "UIS/Main_Menu/MainMenu/Screenshot".
        /// </summary>
        public static string Menu_MainChildPath =                  UI_Main_Menu + "/MainMenu/";
        public static string UI_Main_Menu_Main =                   UI_Main_Menu + "/MainMenu";

        public static string UI_Main_Menu_Main_Screenshot =        Menu_MainChildPath + "Screenshot";
        public static string UI_Main_Menu_Main_BlankScreen =       Menu_MainChildPath + "BlankScreen";
        public static string UI_Main_Menu_Main_AntiBlueRay =       Menu_MainChildPath + "AntiBlueRay";
        public static string UI_Main_Menu_Main_ClientState =       Menu_MainChildPath + "ClientState";
        /// <summary>
        /// Gives "UIS/Main_Menu/SceneMenu", a sibling of MainMenu under Main_Menu.
        /// </summary>
        public static string UI_Main_Scene =                    UI_Main_Menu +     "/SceneMenu";
        public static string UI_Plane_Label =                   UI_Base +          "PlaneLabel";
        /// <summary>
        /// Has no UI_Base prefix, so it is only a bare name and not a full path; the same holds for
        /// UI_StateInfo.
        /// </summary>
        public static string UI_Main_Title_SceneMode_Buttons =  "Buttons";                                         //场景模式按钮
        public static string UI_Main_Title_Prompt_Info =        UI_Base +          "TitlePrompt/Info";               //主页面信息提示
        public static string UI_SceneMode =                     UI_Base +          "SceneModeSwitch";
        /// <summary>
        /// Built on UI_SceneMode, giving "UIS/SceneModeSwitch/Freedom"; the Guidance and Click
        /// entries follow the same pattern.
        /// </summary>
        public static string UI_SceneMode_Freedom =             UI_SceneMode +     "/Freedom";                          //自由模式
        public static string UI_SceneMode_Guidance =            UI_SceneMode +     "/Guidance";                         //指引模式
        public static string UI_SceneMode_Click =               UI_SceneMode +     "/Click";                            //点击演示模式
        public static string UI_StateInfo =                     "Info";                               //状态页面

        /// <summary>
        /// These state-page paths write "UIS/" as a literal instead of using UI_Base, so changing
        /// UI_Base does not move them.
        /// </summary>
        public static string UI_State_ClassName =                  "UIS/StateInfo/ClassName_Text";            //班级名字，用来查看是哪个班级的状态页面
        public static string UI_State_OnLineCount =                "UIS/StateInfo/OnlineCount";               //上线人数文本
        public static string UI_State_OffLineCount =                "UIS/StateInfo/OfflineCount";              //下线人数文本
        /// <summary>
        /// Entries under StateInfoContent sit one level deeper than the counts above, e.g.
        /// "UIS/StateInfo/StateInfoContent/IsOnline".
        /// </summary>
        public static string UI_State_ClientIDAndName =             "UIS/StateInfo/StateInfoContent/ClientIDAndName";       //学生ID和姓名文本
        public static string UI_State_StudentNo =                   "UIS/StateInfo/StateInfoContent/StudentNo";          //学号，在ID和姓名之后
        public static string UI_State_IsOnline =                    "UIS/StateInfo/StateInfoContent/IsOnline";           //是否在线
        public static string UI_State_Thumbs =                      "UIS/StateInfo/StateInfoContent/Thumbs";             //缩略图
        public static string UI_State_ThumbsRoot =                  "UIS/StateInfo/StateInfoContent/ThumbsRoot";         //缩略图
        public static string UI_State_UnImage =                     "UIS/StateInfo/StateInfoContent/UnImage";         //缩略图的
        /// <summary>
        /// Gives "UIS/Record/param/TeacherText". The Record fields split into a param group of
        /// displayed values and an OKButton group of buttons.
        /// </summary>
        public static string UI_Record_TeacherText =                UI_Base +          "Record/param/TeacherText";          //这些是显示课堂评价的属性，老师姓名
        public static string UI_Record_ClassNameText =              UI_Base +          "Record/param/ClassNameText";        //班级名字
        public static string UI_Record_LessonNameText =             UI_Base +          "Record/param/LessonNameText";       //课题名字
        public static string UI_Record_ClassroomEffect =            UI_Base +          "Record/param/ClassroomEffect";      //课堂效果，学生完成好坏
        public static string UI_Record_AppraiseText =               UI_Base +          "Record/param/AppraiseText";         //评价标语
        public static string UI_Record_CustomAppraiseText =         UI_Base +          "Record/param/CustomAppraiseText";   //自定义评论
        /// <summary>
        /// Gives "UIS/Record/OKButton/AppraiseButton".
        /// </summary>
        public static string UI_Record_AppraiseButton =             UI_Base +          "Record/OKButton/AppraiseButton";  //确定上报按钮
        public static string UI_Record_ClassRegister =              UI_Base +          "Record/OKButton/ClassRegister";   //班级点名
        public static string UI_Record_Quit =                       UI_Base +          "Record/OKButton/QuitButton";     //单机校对模式的退出按钮，直接退出程序
        public static string UI_Record_MBSQuit =                    UI_Base +          "Record/OKButton/MBSQuitButton";  //MBS校对模式的退出按钮，点击此按钮会出现返回MBS登录窗口
        public static string UI_Hint_Confirm =                      UI_Base +          "Hint/Confirm";           //提示弹窗
        public static string UI_Photo_Buttons =                     UI_Base +          "Photo/Buttons";                  //      拍照截图
        public static string UI_Photo_Images =                      UI_Base +          "Photo/Photo";                    //截的图片拿来显示
        /// <summary>
        /// Built on UI_Photo_Buttons, giving "UIS/Photo/Buttons/SaveReminder".
        /// </summary>
        public static string UI_Photo_Buttons_SaveReminder =           UI_Photo_Buttons + "/SaveReminder";         //提醒用户把截的图保存
        public static string UI_Photo_Buttons_SaveCancel =             UI_Photo_Buttons + "/SaveCancel";           //摧毁这张图片，清空图片
        public static string UI_Photo_Buttons_DisabledBtn =            UI_Photo_Buttons + "/DisabledBtn";          //禁用按钮
        public static string UI_Photo_Buttons_ImageReminder =          UI_Photo_Buttons + "/ImageReminder";        //图片左上角的提示
        /// <summary>
        /// These two hang directly under UI_Base, not under Photo, giving "UIS/ThumbAnimaton" and
        /// "UIS/LoadIAnimaton".
        /// </summary>
        public static string UI_Photo_ThumbAnimaton =               UI_Base + "ThumbAnimaton";       //缩略图动画
        public static string UI_Photo_LoadIAnimaton =               UI_Base + "LoadIAnimaton";       //加载动画
        //-------------本地储存路径---------------------
        public static string Save_Path =                        "/StreamingAssets/OBRORIO_Save";           //目录
        /// <summary>
        /// This gives "/StreamingAssets/OBRORIO_Save/OBRORIO_Eva(Readable).csv". It begins with
        /// "/", so on its own it reads as a rooted path.
        /// </summary>
        public static string Save_EstimatePath =                Save_Path + "/OBRORIO_Eva(Readable).csv";            //csv文本，数据可查阅版，这个文本用来储存老师在客户端上报的评价，上报的比如有这节课点名情况、课堂效果
        /// <summary>
        /// This gives "/StreamingAssets/OBRORIO_Save/OBRORIO_QuitType.cs".
        /// </summary>
        public static string Save_QuitInfoPath =                Save_Path + "/OBRORIO_QuitType.cs";       //txt文本，退出数据版，这个文本用来储存退出有没有反馈上报的情况
        //----------上报的资料-------------
        public static string Save_Appraise_Teacher =                "Appraise_Teacher";          //老师姓名
        /// <summary>
        /// Like the other Save_Appraise fields, this is a fixed name string, not a path, and its
        /// value starts with "Appraise_".
        /// </summary>
        public static string Save_Appraise_GradeName =              "Appraise_GradeName";        //年级名称
        public static string Save_Appraise_ClassName =              "Appraise_ClassName";        //班级名字
        public static string Save_Appraise_ProjectName =            "Appraise_ProjectName";      //项目名字
        public static string Save_Appraise_LessonName =             "Appraise_LessonName";       //课题名字
        public static string Save_Appraise_BundleIdentifier =       "Appraise_BundleIdentifier"; //包名
        public static string Save_Appraise_StarCount =              "Appraise_StarCount";        //星星数量
        public static string Save_Appraise_Title =                  "Appraise_Title";            //标题
        public static string Save_Appraise_AppraiseInfo =           "Appraise_AppraiseInfo";     //评价内容
        public static string Save_Appraise_StartTime =              "Appraise_StartTime";        //开始时间
        public static string Save_Appraise_EndTime =                "Appraise_EndTime";          //结束时间
        public static string Save_Appraise_TeacherID =              "Appraise_TeacherID";        //老师ID
        /// <summary>
        /// The value is "Appraise_QuitType", which keeps the same prefix as the appraisal names
        /// even though the field name lacks it.
        /// </summary>
        public static string Save_QuitType =                        "Appraise_QuitType";         //退出类型
        //学生页面下，题目缩略图路径，如果你换了模板，一定要换路径，因为这个图片是存到本地的
        public static string ThumbPath_Server =                     "/StreamingAssets/OBRORIO_Thumb";               //缩略图



        /// <summary>
        /// Written as a full literal starting with "/StreamingAssets" rather than built from
        /// Path_Base, as are Save_Path and ThumbPath_Server, so changing Path_Base moves none of
        /// them.
        /// </summary>
        public static string ImagePath_Server =                     "/StreamingAssets/OBRORIO_PicSave";             //截图图片路径
        /// <summary>
        /// Path_Base has no trailing slash, which is why ImagePath_Save supplies a leading one.
        /// </summary>
        public static string Path_Base =                            "/StreamingAssets";
        /// <summary>
        /// This has slashes on both ends. Path_PIC includes its own dot. For example, Path_Base +
        /// ImagePath_Save + "a" + Path_PIC gives "/StreamingAssets/OBRORIO/a.png".
        /// </summary>
        public static string ImagePath_Save =                       "/OBRORIO/";
        public static string Path_PIC =                             ".png";



        /// <summary>
        /// Private, so these two names cannot be read from outside this class.
        /// </summary>
        private static string ClientLog =                           "Client_Json_Save";
        private static string ServerLog =                           "Server_Json_Save";

    }


}
