using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace OBRORIO.NetWork
{
    /// <summary>
    /// 提供客户端和服务端共享的核心信息与逻辑的抽象基类。
    /// 包含了场景管理、用户状态标志位等通用功能。
    /// </summary>
    public abstract class OBRORIO_CSInfo
    {
        /// <summary>
        /// 表示是否处于黑屏状态。
        /// </summary>
        protected bool isBlankScreen;

        /// <summary>
        /// 表示是否处于监视模式。
        /// </summary>
        protected bool isMonitor;

        /// <summary>
        /// 表示当前是否允许截屏。
        /// </summary>
        protected bool isScreenshot;

        /// <summary>
        /// 当前应用的场景模式。
        /// </summary>
        protected SceneMode currentSceneMode;

        /// <summary>
        /// 同一个场景加载的次数计数器。
        /// </summary>
        public int SameSceneLoadCount;

        /// <summary>
        /// 当前活动场景的名称。
        /// </summary>
        public string CurrentScene;

        /// <summary>
        /// 应用启动时的初始场景。
        /// </summary>
        private string startScene;

        /// <summary>
        /// 当设置 <see cref="IsBlankScreen"/> 属性时会调用此方法来实际执行逻辑，由派生类实现。
        /// </summary>
        /// <param name="_value">要设置的新值。</param>
        protected abstract void SetIsBlankScreen(bool _value);

        /// <summary>
        /// 当设置 <see cref="IsMonitor"/> 属性时会调用此方法来实际执行逻辑，由派生类实现。
        /// </summary>
        /// <param name="_value">要设置的新值。</param>
        protected abstract void SetIsMonitor(bool _value);

        /// <summary>
        /// 当设置 <see cref="IsScreenshot"/> 属性时会调用此方法来实际执行逻辑，由派生类实现。
        /// </summary>
        /// <param name="_value">要设置的新值。</param>
        protected abstract void SetIsScreenshot(bool _value);

        /// <summary>
        /// 当设置 <see cref="CurrentSceneMode"/> 属性时会调用此方法来实际执行逻辑，由派生类实现。
        /// </summary>
        /// <param name="_value">要设置的新值。</param>
        protected abstract void SetCurrentSceneMode(SceneMode _value);

        /// <summary>
        /// 获取或设置核心业务数据。
        /// </summary>
        public abstract OBRORIO_Data Data { get; set; }

        /// <summary>
        /// 获取或设置一个值，指示当前是否为黑屏状态。
        /// </summary>
        public bool IsBlankScreen
        {
            // Reads return the backing field; only derived classes update it, through their Set
            // methods.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => isBlankScreen;
            // The setter never writes isBlankScreen itself; if the derived SetIsBlankScreen does
            // not store _value, reads keep returning the old value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetIsBlankScreen(value);
        }

        /// <summary>
        /// 获取或设置一个值，指示是否处于监视模式。
        /// </summary>
        public bool IsMonitor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => isMonitor;
            // Delegates to SetIsMonitor, so the derived side decides whether and when isMonitor
            // changes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetIsMonitor(value);
        }

        /// <summary>
        /// 获取或设置一个值，指示截图功能是否启用。
        /// </summary>
        public bool IsScreenshot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => isScreenshot;
            // Same pattern: the stored flag changes only if SetIsScreenshot assigns isScreenshot.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetIsScreenshot(value);
        }

        /// <summary>
        /// 获取或设置当前的场景模式。
        /// </summary>
        public SceneMode CurrentSceneMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => currentSceneMode;
            // The mode is stored in currentSceneMode only by the derived SetCurrentSceneMode.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetCurrentSceneMode(value);
        }

        /// <summary>
        /// 获取应用的启动场景名称（只读）。
        /// </summary>
        public string StartScene
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => startScene;
        }

        /// <summary>
        /// 更新当前场景名到 CurrentScene 字段。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateScene()
        {
            // Takes the name of the scene that is active right now; with additively loaded scenes
            // that is only the active one.
            CurrentScene = SceneManager.GetActiveScene().name;
        }

        /// <summary>
        /// 初始化核心信息，在应用启动时设置初始状态和场景。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnInit()
        {
            // Resets only blanking and monitoring; isScreenshot and currentSceneMode keep whatever
            // values they already hold.
            isBlankScreen = false;
            // CurrentScene and startScene are both taken from the active scene here, so right
            // after init they are equal.
            UpdateScene();
            // OnInit is the only place startScene is assigned; calling it again after a scene
            // change moves the start scene to the new one.
            startScene = SceneManager.GetActiveScene().name;
            isMonitor = false;
        }
    }
}
