/*
 * Sends a monitor client's state to the server on a timer. Update counts unscaled time and, once
 * more than SendRate seconds have passed, calls On_MonitorUpdate. That method gathers a body from
 * the OBRORIO_CSBase.OnMonitorUpdate and OBRORIO_Client.OnUpdate_Monitor callbacks and, if
 * IsOpenDefaultSync is set, an input block from DefaultSendData, then sends both to
 * "OBRORIO_S_Monitor". Start forwards monitor open and close events to client callbacks, and hooks
 * sensor far and near events to a saved main camera pose. While the sensor reports far,
 * DefaultSendData writes that saved pose back onto the camera before reading it, so the camera
 * values sent stay frozen.
 */
using System.Runtime.CompilerServices;

using UnityEngine;

namespace OBRORIO.NetWork
{
    public class OBRORIO_C_Monitor : OBRORIO_Service
    {
        /// <summary>
        /// The Input block from DefaultSendData is added to a send only when this is true.
        /// </summary>
        [HideInInspector]
        public bool IsOpenDefaultSync = false;

        /// <summary>
        /// Each flag turns on one axis in the input block. P flags read world position and R flags
        /// read local Euler angles, of L_VRMain or L_MainCamera. They are hidden in the Inspector,
        /// so code must set them.
        /// </summary>
        [HideInInspector]
        public bool MDefaultSet_GearVRMainPX;
        [HideInInspector]
        public bool MDefaultSet_GearVRMainPY;
        [HideInInspector]
        public bool MDefaultSet_GearVRMainPZ;
        [HideInInspector]
        public bool MDefaultSet_GearVRMainRX;
        [HideInInspector]
        public bool MDefaultSet_GearVRMainRY;
        [HideInInspector]
        public bool MDefaultSet_GearVRMainRZ;
        [HideInInspector]
        public bool MDefaultSet_L_MainCameraPX;
        [HideInInspector]
        public bool MDefaultSet_L_MainCameraPY;
        [HideInInspector]
        public bool MDefaultSet_L_MainCameraPZ;
        [HideInInspector]
        public bool MDefaultSet_L_MainCameraRX;
        [HideInInspector]
        public bool MDefaultSet_L_MainCameraRY;
        [HideInInspector]
        public bool MDefaultSet_L_MainCameraRZ;

        // 데이터 보내는 타이밍
        public static float SendRate = 0.032f;

        // 경과 시간
        float Timer = 0;

        // 센서 플래그
        bool IsSensorFar = false;

        InputEventType CurrentInputData;

        // The camera pose saved when the sensor reports far.
        Vector3 SaveEule;
        /// <summary>
        /// The position is kept in world space and the angles in local space, the same spaces
        /// DefaultSendData uses when it writes them back.
        /// </summary>
        Vector3 SavePos;


        /// <summary>
        /// Subscriptions start here, so sensor or monitor events raised before this object's Start
        /// reach none of these handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Start()
        {
            OBRORIO_CSBase.OnClose_Monitor += OnMonitorExit;
            OBRORIO_CSBase.OnOpen_Monitor += OnMonitorEnter;
            DA_CameraManager.Inl.SensorFar += OnSensorFar;
            DA_CameraManager.Inl.SensorNear += OnSensorNear;

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void Update()
        {
            if(OBRORIO_Client.ClientInfo.IsMonitor)
            {
                Timer += UnityEngine.Time.unscaledDeltaTime;

                // The test is strictly greater. At 60 fps each frame adds about 0.0167 s, so the
                // timer passes 0.032 on the second frame (0.0333) and sends about 30 times a
                // second. Resetting to zero drops the overshoot instead of carrying it. Because
                // the time is unscaled, sending goes on even when Time.timeScale is 0.
                if(Timer > SendRate)
                {
                    On_MonitorUpdate();
                    Timer = 0.0f;
                }
            }
        } 

        /// <summary>
        /// Passes the base class's monitor-open event on to the client callback with a null
        /// argument. The null check skips the call when no handler is attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnMonitorEnter()
        {
            if (OBRORIO_Client.OnMonitorEnter != null)
                OBRORIO_Client.OnMonitorEnter(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnMonitorExit()
        {
            if (OBRORIO_Client.OnMonitorExit != null)
                OBRORIO_Client.OnMonitorExit(null);
        }


        /// <summary>
        /// Saves the camera pose at the moment the sensor goes far. DefaultSendData restores it on
        /// each send until OnSensorNear clears the flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnSensorFar()
        {
            SaveEule = OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles;

            SavePos = OBRORIO_OBRORIO.L_MainCamera.transform.position;

            IsSensorFar = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnSensorNear()
        {
            IsSensorFar = false;
        }





        #region Update

        [MethodImpl(MethodImplOptions.NoInlining)]
        void On_MonitorUpdate()
        {
            OBRORIO_Data totalData = null;
            OBRORIO_Data data2 = null;

            if(OBRORIO_Client.ClientInfo.IsMonitor)
            {
                // While loading, nothing is built or sent, so the server gets no monitor packets
                // during loads.
                if(OBRORIO_Kit.CheckIsLoading() == false)
                {
                    totalData = new OBRORIO_Data();

                    if(OBRORIO_CSBase.OnMonitorUpdate != null)
                    {
                        // This result replaces the fresh instance made above. It may be null,
                        // which the checks below allow for.
                        totalData = OBRORIO_CSBase.OnMonitorUpdate(null);

                        if (totalData != null && totalData.CheckIsNull() == false)
                        {
                            totalData.SetInt(OBRORIO_Protocol.NW_ID, OBRORIO_Client.ClientInfo.ID);
                            totalData.SetString(OBRORIO_Protocol.NW_Name, OBRORIO_Client.ClientInfo.ClientName);
                        }
                    }

                    if (OBRORIO_Client.OnUpdate_Monitor != null)
                    {
                        // Makes sure the ref callback always gets an object. The callback may fill
                        // it or swap in another one.
                        if (totalData == null)
                            totalData = new OBRORIO_Data();

                        OBRORIO_Client.OnUpdate_Monitor(ref totalData);

                        // The ID and name are added only when CheckIsNull reports false, so an
                        // empty body is left unstamped and is not attached below.
                        if (totalData.CheckIsNull() == false)
                        {
                            totalData.SetInt(OBRORIO_Protocol.NW_ID, OBRORIO_Client.ClientInfo.ID);
                            totalData.SetString(OBRORIO_Protocol.NW_Name, OBRORIO_Client.ClientInfo.ClientName);
                        }
                    }

                    // data2 is sent on every tick that passes the loading check, even when it
                    // holds neither a body nor an input block.
                    data2 = new OBRORIO_Data();

                    if (totalData != null && totalData.CheckIsNull() == false)
                    {
                        data2.SetData(OBRORIO_Protocol.NW_Body, totalData);
                    }

                    if (IsOpenDefaultSync == true)
                    {
                        data2.SetData(OBRORIO_Protocol.Input, DefaultSendData());
                    }
                    OBRORIO_Client.SendToServer("OBRORIO_S_Monitor", data2);
                }
            }
        }

        #endregion

        #region DafaultSend
        [MethodImpl(MethodImplOptions.NoInlining)]
        OBRORIO_Data DefaultSendData()
        {
            OBRORIO_Data headData = null;
            OBRORIO_Data data = null;
            OBRORIO_Data stateData2 = null;

            data = new OBRORIO_Data();
            {
                if (MDefaultSet_GearVRMainPX)
                    data.SetFloat(OBRORIO_Protocol.NW_VRMainPx, OBRORIO_OBRORIO.L_VRMain.transform.position.x);
                if (MDefaultSet_GearVRMainPY)
                    data.SetFloat(OBRORIO_Protocol.NW_VRMainPy, OBRORIO_OBRORIO.L_VRMain.transform.position.y);
                if (MDefaultSet_GearVRMainPZ)
                    data.SetFloat(OBRORIO_Protocol.NW_VRMainPz, OBRORIO_OBRORIO.L_VRMain.transform.position.z);

                if (MDefaultSet_GearVRMainRX)
                    data.SetFloat(OBRORIO_Protocol.NW_VRMainRx, OBRORIO_OBRORIO.L_VRMain.transform.localEulerAngles.x);
                if (MDefaultSet_GearVRMainRY)
                    data.SetFloat(OBRORIO_Protocol.NW_VRMainRy, OBRORIO_OBRORIO.L_VRMain.transform.localEulerAngles.y);
                if (MDefaultSet_GearVRMainRZ)
                    data.SetFloat(OBRORIO_Protocol.NW_VRMainRz, OBRORIO_OBRORIO.L_VRMain.transform.localEulerAngles.z);
            }

            // The camera's axes join the rig's in one block (NW_Move and NW_State name the same key).
            headData = data;

            // The saved pose is written onto the camera transform itself, not only into the
            // packet, so the camera in the scene holds still as well.
            if (IsSensorFar == true)
            {
                OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles = SaveEule;
                OBRORIO_OBRORIO.L_MainCamera.transform.position = SavePos;
            }

            // MainCameraTransform
            {
                if (MDefaultSet_L_MainCameraPX)
                    headData.SetFloat(OBRORIO_Protocol.NW_MainCameraPx, OBRORIO_OBRORIO.L_MainCamera.transform.position.x);
                if (MDefaultSet_L_MainCameraPY)
                    headData.SetFloat(OBRORIO_Protocol.NW_MainCameraPy, OBRORIO_OBRORIO.L_MainCamera.transform.position.y);
                if (MDefaultSet_L_MainCameraPZ)
                    headData.SetFloat(OBRORIO_Protocol.NW_MainCameraPz, OBRORIO_OBRORIO.L_MainCamera.transform.position.z);
                if (MDefaultSet_L_MainCameraRX)
                    headData.SetFloat(OBRORIO_Protocol.NW_MainCameraRx, OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles.x);
                if (MDefaultSet_L_MainCameraRY)
                    headData.SetFloat(OBRORIO_Protocol.NW_MainCameraRy, OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles.y);
                if (MDefaultSet_L_MainCameraRZ)
                    headData.SetFloat(OBRORIO_Protocol.NW_MainCameraRz, OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles.z);
            }

            // data and headData are the same object, so the same instance goes under both keys.
            stateData2 = new OBRORIO_Data();
            stateData2.SetData(OBRORIO_Protocol.NW_Move, data);
            stateData2.SetData(OBRORIO_Protocol.NW_State, headData);

            // Through ref, OBRORIO_C_Input can add to stateData2 or replace it before it is
            // returned.
            OBRORIO_C_Input.On_MonitorUpdate(ref stateData2);

            // Only a rotation flag lets the block be returned. With position flags alone the
            // method returns null, and nothing built above, including what OBRORIO_C_Input added,
            // is returned to the caller.
            if (MDefaultSet_L_MainCameraRX || MDefaultSet_L_MainCameraRY || MDefaultSet_L_MainCameraRZ
                || MDefaultSet_GearVRMainRX || MDefaultSet_GearVRMainRY || MDefaultSet_GearVRMainRZ)
            {
                return stateData2;
            }

            return null;
        }



        #endregion

    }
}
