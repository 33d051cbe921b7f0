/*
 * Types text into either a UGUI Text or a TextMesh on the same GameObject, chosen by TextType,
 * timing it with scaled or unscaled delta time per TimeMode. OnReloadText stores Info, resets the
 * timer, sets IsRun and raises OnStart. Each Update then writes the first Speed×timer characters
 * through SetText until Substring overruns the text. OnFinish then shows the full text and raises
 * OnEnd; in Loop mode it calls OnReloadText again to restart. With OnEnablePlay set, enabling
 * replays whatever Info holds.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace OBRORIO.Effect
{
    public class OBRORIO_Typewriter : OBRORIO_EffectBase
    {
                                [HideInInspector] public  bool    IsRun;                  //标记是否开始打字机
                                public bool    OnEnablePlay;           //初始化开始播放
                                public bool    UseDefaultInfo;         //使用默认文本

                                public TextModeType    TextType;               //文本控件类型

                                public TimeModeType    TimeMode;               //文本的时间刷新形态

                                public PlayModeType    PlayMode;               //文本的播放形态

        [Range(0, 100)]           public int        Speed;                  //控制文本速度 0表示立马输出完成
                                  public UnityEvent OnStart;                //输出时执行的事件
                                  public UnityEvent OnEnd;                  //输出完毕执行的事件
                                  private float     timer;                  //计时器
                                  private Text      mText;                  //脚本挂载对象的文本
                                  private TextMesh  meshText;               //脚本挂载对象的文本
                                  protected string      Info;                   //文本信息
        //文本的计时类型
        private float time
        {
            get
            {
                // Only Normal and Unscaled are handled; Normal stops typing while Time.timeScale
                // is 0, Unscaled keeps going.
                switch (TimeMode)
                {
                    case TimeModeType.Normal:
                        return Time.deltaTime;
                    case TimeModeType.Unscaled:
                        return Time.unscaledDeltaTime;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            } 
        }

        //文本控件引用 - UGUI 时间缩放会影响到打字机
        public Text Text_UGUI
        {
            get
            {
                // Fetched once and cached; Unity's null check also refetches it if the cached
                // component was destroyed. The setter lets a Text from elsewhere be used instead.
                if (!mText){ mText = GetComponent<Text>(); }
                return mText;
            }
            set => mText = value;
        }
        //文本控件引用 - TextMesh 适用于3d文本 可以让时间不受缩放影响
        public TextMesh Text_Mesh
        {
            get
            {
                if (!meshText) { meshText = GetComponent<TextMesh>(); }
                return meshText;
            }
            set => meshText = value;
        }


        //===处理基础游戏事件=========================================== 
        void Awake ()
        {
            timer   = 0f;                                                           //初始化计时器
            // From Awake on, Speed is at least 1, giving a minimum of one character per second.
            Speed   = Mathf.Max( 1, Speed );
        }
        //应用生命周期后重启
        void OnEnable ()
        {
            // Info is whatever the last OnReloadText stored, so re-enabling restarts that same
            // text from its first character.
            if (OnEnablePlay){   OnReloadText(Info); }

        }
        void Update ()
        {
            OnStartWriter();  
        }

        //===方法区==================================================
        //每帧执行打字机输出
        void OnStartWriter()
        {
          
            if (IsRun)
            {

                try
                {
                    // With Speed 20 and an 11-character text, length 12 is requested once timer
                    // reaches 0.6 s, so Substring throws and the catch finishes the run. An
                    // unknown TextType thrown from SetText is caught here too.
                    SetText( Info.Substring( 0, (int)(Speed*timer) ) );                             //每帧截取相应长度的字符串（文本）
                    timer += time;                                                                  //每帧积累时间
                }
                catch ( System.Exception )                                                          //当 截取字符串触发异常 程序已执行完毕 会触发异常
                {
                    OnFinish ();                                                                    //触发完成执行的方法
                }
            }
        }
        //完成时执行的方法
        void OnFinish ()
        {
            // Clearing sets IsRun false before the full text is written, so in Clamp mode the
            // finished text stays shown and Update stops typing.
            OnClearText(); timer = 0f; SetText(Info);                                               //设置文本
            try   { OnEnd.Invoke ();                                                 }
            catch ( System.Exception ){ Debug.Log( "Warning: 打字机组件 OnEnd 触发异常!" ); }

            // In Loop mode the text is cleared again straight after OnEnd, IsRun is set and
            // OnStart fires, so the next Update types from the start.
            if (PlayMode == PlayModeType.Loop){ OnReloadText(Info); }
            
            
        }
        //清除文本
        public void OnClearText ()
        {
            SetText(string.Empty);                                                                  //清空文本框
            IsRun = false;                                                                          //设置标记 清空文本
        }
        //重载文本
        public void OnReloadText ( string _Text )
        {

            // Timer is reset, so a reload mid-run starts the text again from the beginning.
            timer = 0f;
            SetText(string.Empty);  //清空文本框

            this.Info     =   _Text;                                                                //设置文本
            IsRun       =   true;                                                                      //设置标记 开始打字
            OnStart.Invoke();                                                                        //触发事件
        }
        //设置文本
        void SetText(string _text)
        {
            switch (TextType)
            {
                case TextModeType.TextUGUI:
                    Text_UGUI.text = _text;
                    break;
                case TextModeType.TextMesh:
                    Text_Mesh.text = _text;
                    break;
                default:
                    // Any other TextType value throws, from here and from every caller of SetText.
                    throw new System.ArgumentOutOfRangeException();
            }
        }
                public enum TextModeType
        {
            /// <summary>适用于UGUI文本</summary>
            TextUGUI,
            /// <summary>适用于MeshText文本</summary>
            TextMesh,
        }
                public enum TimeModeType
        {
            Normal,
            Unscaled,
        }
                public enum PlayModeType
        {
            Clamp,
            Loop,
        }
    }
}
