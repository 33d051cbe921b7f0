/*
 * Turns the main camera by right-mouse drags on PC or one-finger drags on a pad, in place of
 * headset rotation. Update dispatches on the shared OBRORIO_Utility.L_DeviceType. While that value
 * is DT_NONE, the stored pitch and yaw keep being resynced from the camera, so dragging later
 * resumes from wherever the camera is. Setting Interactable to false saves the device type and
 * writes DT_NONE into that shared field, and setting it true restores it. Pitch is clamped to
 * -80..80 degrees, while yaw is never bounded.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 用来模拟VR眼镜的旋转,用来代替陀螺仪的功能
/// </summary>
namespace OBRORIO
{
    [DisallowMultipleComponent]
    [AddComponentMenu("OBRORIO/Input/OBRORIO_VRRotationSimulate")]
    public class OBRORIO_VRRotationSimulate : OBRORIO_OBRORIO
    {
        [Header("模拟VR眼镜旋转的速度:")]
        public float RotateSpeed;

        /// <summary>
        /// Pitch and yaw in degrees, written back to the camera as local Euler angles with zero
        /// roll.
        /// </summary>
        private float RotationX;
        private float RotationY;
        /// <summary>
        /// Screen y in pixels: touches at or below it do not turn the view.
        /// </summary>
        [HideInInspector] public float bottomLimit;
        private float minLimit = -80f;
        private float maxLimit = 80f;

        /// <summary>
        /// Holds the real device type while Interactable is false.
        /// </summary>
        private OBRORIO_Utility.DeviceType tempDevice;
        private bool interactable = true;

        public bool Interactable
        {
            get { return interactable; }
            set
            {
                // Without this guard, setting false twice would overwrite tempDevice with DT_NONE
                // and lose the real device.
                if (interactable == value)
                {
                    return;
                }

                if (value)
                {
                    OBRORIO_Utility.L_DeviceType = tempDevice;
                }
                else
                {
                    tempDevice = OBRORIO_Utility.L_DeviceType;
                    OBRORIO_Utility.L_DeviceType = OBRORIO_Utility.DeviceType.DT_NONE;
                }

                interactable = value;
            }
        }

        /// <summary>
        /// 关闭选中Ui时的模拟
        /// </summary>
        [Tooltip("当选择UI时关闭模拟,此功能之作用于Pad!")]
        public bool OnSelectUIUnActive = false;

        void Start()
        {
            CorrectRotation();
        }

        /// <summary>
        /// 矫正旋转。如果在转之前旋转过场景以后调用这个方法才可以矫正视角
        /// </summary>
        public void CorrectRotation()
        {
            RotationX = L_MainCamera.transform.localEulerAngles.x;
            RotationY = L_MainCamera.transform.localEulerAngles.y;
            // localEulerAngles reads 0..360, so looking up 10 degrees reads 350; ChangeAnlge turns
            // that into 350-360 = -10, so the later clamp doesn't snap it to 80.
            RotationX = ChangeAnlge(RotationX, minLimit, maxLimit);
        }

        void Update()
        {
            switch (OBRORIO_Utility.L_DeviceType)
            {
                case OBRORIO_Utility.DeviceType.DT_NONE:
                    CorrectRotation();
                    break;
                case OBRORIO_Utility.DeviceType.DT_PC:
                    OnPCMouseMove();
                    break;
                case OBRORIO_Utility.DeviceType.DT_PAD:
                    // On a monitor, pad touch control is skipped entirely.
                    if (OBRORIO_Server.ServerInfo.IsMonitor)
                    {
                        return;
                    }

                    OnAndroidCameraCOntrol();
                    break;
            }
        }

        /// <summary>
        /// PC端鼠标移动操作
        /// </summary>
        private void OnPCMouseMove()
        {
            if (Input.GetMouseButton(1))
            {
                ///计算偏移量
                RotationX -= Input.GetAxis("Mouse Y") * RotateSpeed * 0.008f;
                // With RotateSpeed 100, an axis value of 1 turns 0.8 degrees.
                RotationY += Input.GetAxis("Mouse X") * RotateSpeed * 0.008f;
                RotationX = ClampAnlge(RotationX, minLimit, maxLimit);
                ///设置摄像机的角度
                L_MainCamera.transform.localEulerAngles = new Vector3(RotationX, RotationY, 0);
            }
        }

        /// <summary>
        /// Only sets the stored angles; the camera takes them on the next drag.
        /// </summary>
        public void ResetPadCamera(float x, float y)
        {
            RotationX = x;
            RotationY = y;
        }

        /// <summary>
        /// Android端鼠标移动操作
        /// </summary>
        private void OnAndroidCameraCOntrol()
        {
            // Only this pad path reads OnSelectUIUnActive.
            if (OnSelectUIUnActive)
            {
                if (EventSystem.current)
                {
                    if (EventSystem.current.IsPointerOverGameObject())
                    {
                        return;
                    }
                }
            }

            if (Input.touchCount <= 0)
            {
                return;
            }
            else
            {
                // Only the first touch is read.
                Touch touch = Input.GetTouch(0);
                Vector2 deltaPosition = touch.deltaPosition;
                // Only touches whose screen position is above bottomLimit rotate the view.
                // Other moves are ignored for that frame.
                if (touch.position.y > bottomLimit)
                {
                    // Pixel deltas scale by 0.003: a 50 px move with RotateSpeed 100 turns 15
                    // degrees.
                    RotationY += Input.GetTouch(0).deltaPosition.x * RotateSpeed * 0.003f;
                    RotationX -= Input.GetTouch(0).deltaPosition.y * RotateSpeed * 0.003f;
                    RotationX = ClampAnlge(RotationX, minLimit, maxLimit);
                    L_MainCamera.transform.localEulerAngles = new Vector3(RotationX, RotationY, 0);
                }
            }
        }

        private float ClampAnlge(float _angle, float _min, float _max)
        {
            // Wraps by 360 at most once before clamping, so 370 becomes 10.
            if (_angle > 360)
            {
                _angle -= 360;
            }

            if (_angle < -360)
            {
                _angle += 360;
            }

            return Mathf.Clamp(_angle, _min, _max);
        }

        /// <summary>
        /// 角度转换(超出360),避免万向节死锁
        /// 参考文章
        /// http://wiki.unity3d.com/index.php?title=ClampAngle
        /// </summary>
        private float ChangeAnlge(float _angle, float _min, float _max)
        {
            if (_angle > 360)
                _angle -= 360;
            else if (_angle < -360)
                _angle += 360;

            // Shifts by 360 at most once each way without clamping: 200 goes to -160, then back to
            // 200, so values between 80 and 280 come out unchanged and are pinned by the next
            // ClampAnlge.
            if (_angle > _max)
                _angle -= 360;
            if (_angle < _min)
                _angle += 360;
            return _angle;
        }
    }
}
