/*
 * Reveals a string on this GameObject's TextMesh a few characters at a time. OnReloadText stores
 * the text and sets isActive, and typing starts only then. Each Update shows the first
 * Speed×elapsed-seconds characters. When the requested length passes the end of the text,
 * Substring throws, and that exception is what routes control into OnFinish. OnFinish shows the
 * whole text, clears isActive and raises OnEnd.
 */
using UnityEngine;
using UnityEngine.Events;
namespace OBRORIO.Effect
{
    public class OBRORIO_Effect_Typewriter : OBRORIO_EffectBase
    { 
        [Range(0, 10)]      public  int         Speed;                          //控制文本速度 0表示立马输出完成
        public          UnityEvent  OnStart;                                    //输出时执行的事件
        public          UnityEvent  OnEnd;                                      //输出完毕执行的事件
        [HideInInspector]   public bool isActive;                               //标记是否开始打字机
                            private float timer;                                //计时器
                            private string words;                               //要输出的文本
                            private TextMesh mText;                             //脚本挂载对象的文本
        //===处理基础游戏事件===========================================
        void Start  ()
        {
            timer   = 0f;                                                       //初始化计时器
            // Clamped before the first Update, so Speed is characters per second with a minimum of
            // one.
            Speed   = Mathf.Max( 1, Speed );
        }
        //应用生命周期后重启
        void OnEnable ()
        {
            mText       = GetComponent<TextMesh>();                             //获取文本框
            mText.text  = "";                                                   //清空文本
            timer = 0f;                                                         //初始化计时器
            // OnStart fires on every enable, before any text has been loaded.
            OnStart.Invoke();                                                   //触发事件
        }
        void Update ()
        {
            OnStartWriter();
        }
        //===方法区==================================================
        //每帧执行打字机输出
        void OnStartWriter ()
        {
            if( isActive )
            {
                try
                {
                    // Length is Speed×timer truncated, and timer grows only after this line, so
                    // the first frame shows nothing. For "Hello" at Speed 5, timer reaches 1.2 s,
                    // length 6 overruns the text, and Substring throws into the catch.
                    mText.text = words.Substring( 0, (int)(Speed*timer) );      //每帧截取相应长度的字符串（文本）
                    timer +=  Time.deltaTime;                                   //每帧积累时间
                }
                catch ( System.Exception )                                      //当 截取字符串触发异常 程序已执行完毕 会触发异常
                {
                    // Any exception ends the run here, including a null words.
                    OnFinish ();                                                //触发完成执行的方法
                }
            }
        }
        //完成时执行的方法
        void OnFinish ()
        {
            // Clearing first sets isActive false so later Updates stop; the full text is written
            // afterwards so it is what stays shown.
            OnClearText();                                                      //清空字符串
            timer = 0f;                                                         //初始化计时器
            GetComponent<TextMesh>().text = words;                              //设置文本
            try
            {
                // Listener exceptions are caught and logged so the run still finishes.
                OnEnd.Invoke ();                                                //触发事件
            }
            catch ( System.Exception )
            {
                Debug.Log( "Warning: 打字机组件 OnEnd 触发异常!" );
            }
        }
        //清除文本
        public void OnClearText ()
        {
            mText = GetComponent<TextMesh>();                                   //获取文本框    可能会开始发送过早 这里多运行一次
            mText.text = string.Empty;                                          //清空文本框
            isActive = false;                                                   //设置标记 清空文本
        }
        //重载文本
        public void OnReloadText ( string _Text )
        {
            mText = GetComponent<TextMesh>();                                   //获取文本框 可能会开始发送过早 这里多运行一次
            mText.text = string.Empty;                                          //清空文本框
            // timer is reset here, so a reload during a run starts from the first character of
            // the new text.
            timer       =   0f;                                                 //初始化计时器
            words       =   _Text;                                              //设置文本
            isActive    =   true;                                               //设置标记 开始打字
        }
        // -----------------------------------
        /// <summary>是否让打字机特效生效</summary>
        /// <param name="_isActive">true/false</param>
        public void IsTypewriter (bool _isActive)
        {
            // Only the flag changes; timer and the shown text are kept, so false pauses and true
            // resumes at the same character count.
            isActive = _isActive;  
        }
    }
}
