namespace OBRORIO.UI {

    /// <summary>
    /// 按钮组件
    /// <para>继承自：OBRORIO_ButtonBase</para>
    /// </summary>
    [UnityEngine.AddComponentMenu("OBRORIO/UI/Button/OBRORIO_Button")]
    public class OBRORIO_Button : OBRORIO_ButtonBase {
        //================================================================================
        //临时存储按钮状态（一般是在按钮按下时不能立即更改按钮状态时使用）
        private ButtonState TempState;
        //================================================================================
        /// <summary>
        /// 在按钮被鼠标或者手指按下的时候触发
        /// </summary>
        /// <param name="eventData"> 鼠标参数（如果是手机，记录的是手指的参数） </param>
        public override void OnDown(UnityEngine.EventSystems.PointerEventData eventData) {
            //记录按钮变化前状态（记录按钮按下之时按钮状态）
            TempState = CurrentState;
            //改变按钮状态
            CurrentState = ButtonState.Down;
        }//Func_End
         //--------------------------------------------------------------------------------
         /// <summary>
         /// 在按钮被抬起的时候触发
         /// </summary>
         /// <param name="eventData"> 鼠标参数（如果是手机，记录的是手指的参数） </param>
        public override void OnUp(UnityEngine.EventSystems.PointerEventData eventData) {
            //改变为 按下抬起前的状态
            CurrentState = TempState;
        }//Func_End
         //--------------------------------------------------------------------------------
         /// <summary>
         /// 在按钮被点击的时候触发
         /// </summary>
         /// <param name="eventData"> 鼠标参数（如果是手机，记录的是手指的参数） </param>
        public override void OnClick(UnityEngine.EventSystems.PointerEventData eventData) {
            //改变按钮状态
            CurrentState = ButtonState.Click;
            //调用父类
            base.OnClick(eventData);
        }//Func_End
         //--------------------------------------------------------------------------------
        public override void OnReset() {
            //改变按钮状态
            CurrentState = ButtonState.Normal;
        }//Func_End
         //--------------------------------------------------------------------------------
    }//Class_End
}//NameSpace_End
