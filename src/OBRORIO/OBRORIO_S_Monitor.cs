/*
 * Runs the monitoring side of a session. When a monitor session opens it sets the local device
 * type to DT_NONE, and when the session closes or the monitored client goes offline it restores
 * the type saved in Start. Start hooks the handlers to the open, close and offline events, so it
 * must run before any of those events can reach them. Incoming packets go to OBRORIO_access, which
 * acts only while the server is in monitor mode: it can apply the remote pose to the local rig and
 * camera through DefaultSendData, then it passes the Sender block to two update events. Twelve
 * MDefaultSet flags choose, for each axis, whether a transform component keeps its local value or
 * takes the remote one.
 */
using OBRORIO;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using UnityEngine;

namespace OBRORIO
{
    namespace NetWork
    {
        /// <summary>
        /// 监控器服务
        /// </summary>
        public class OBRORIO_S_Monitor : OBRORIO_Service
        {
            static GameObject SelectClient;
            /// <summary>
            /// 被控制中的客户端
            /// </summary>
            public static OBRORIO_ClientInfo CurMonitorClient;
            /// <summary>
            /// Device type read in Start, before any session opens. On_MonitorEnter clears
            /// L_DeviceType to DT_NONE, and the exit and offline handlers write this value back.
            /// Because it is static, every instance of the service shares it.
            /// </summary>
            public static OBRORIO_Utility.DeviceType device;
            /// <summary>
            /// When true, OBRORIO_access applies the Input block to the rig and camera through
            /// DefaultSendData. When false, only the Sender block is dispatched. It is hidden from
            /// the Inspector, so it has to be set from code.
            /// </summary>
            [HideInInspector]
            public bool IsOpenDefaultSync;


            [MethodImpl(MethodImplOptions.NoInlining)]
            void Start()
            {
                // This registers the service under the name "OBRORIO_S_Monitor".
                OBRORIO_Register("OBRORIO_S_Monitor", this);
                // Captured here so both exit paths can restore it. If L_DeviceType were already
                // DT_NONE at this point, DT_NONE is what would be restored later.
                device = OBRORIO_Utility.L_DeviceType;
                // Session open and close arrive through OBRORIO_CSBase events, while client
                // dropouts arrive from OBRORIO_Server on the next line.
                OBRORIO_CSBase.OnOpen_Monitor += On_MonitorEnter;
                OBRORIO_CSBase.OnClose_Monitor += On_MonitorExit;

                // A dropped client also ends the session locally, so the device type is restored
                // even when no close event arrives. On_MonitorOffLineExit ignores clients that are
                // not the current monitor.
                OBRORIO_Server.OnClientOffLine += On_MonitorOffLineExit;
            }


            [MethodImpl(MethodImplOptions.NoInlining)]
            void Update()
            {
                
            }


            /// <summary>
            /// 监控服务打开（只对控制者生效）
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void On_MonitorEnter()
            {
                ///信标的外部监视器要关掉
                OBRORIO_Utility.L_DeviceType = OBRORIO_Utility.DeviceType.DT_NONE;
                // CurrentMonitor is dereferenced without a check, so whenever a listener is
                // attached, ServerInfo.CurrentMonitor must already be set before the open event
                // fires.
                if (OBRORIO_Server.OnMonitorEnter != null)
                {
                    OBRORIO_Server.OnMonitorEnter.Invoke(OBRORIO_Server.ServerInfo.CurrentMonitor.ClientInfo);
                }
            }


            /// <summary>
            /// 监控服务关闭(只对控制者生效)
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void On_MonitorExit()
            {
                // Restored before the listeners run, so they already see the original device type.
                OBRORIO_Utility.L_DeviceType = device;
                // CurrentMonitor is tested through its conversion to bool. When that is false,
                // listeners receive null instead of client info.
                if (OBRORIO_Server.ServerInfo.CurrentMonitor)
                {
                    if (OBRORIO_Server.OnMonitorExit != null)
                        OBRORIO_Server.OnMonitorExit.Invoke(OBRORIO_Server.ServerInfo.CurrentMonitor.ClientInfo);
                }
                else if (OBRORIO_Server.OnMonitorExit != null)
                    OBRORIO_Server.OnMonitorExit.Invoke(null);
            }


            /// <summary>
            /// 监控服务关闭(只对控制者生效)
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void On_MonitorOffLineExit(OBRORIO_ClientInfo _info)
            {
                // Returns early only when a session is active and belongs to a different client.
                // With no active monitor, any client going offline restores the device type.
                // Example: the monitor is client A; B drops and nothing happens; A drops and the
                // type is restored.
                if (OBRORIO_Server.ServerInfo.CurrentMonitor && !object.Equals(OBRORIO_Server.ServerInfo.CurrentMonitor.ClientInfo, _info))
                    return;
                // Same restore as On_MonitorExit, but no exit event is raised here.
                OBRORIO_Utility.L_DeviceType = device;
            }

            /// <summary>
            /// 服务执行接口
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
            {
                ///客户端接收的是远程的数据
                if (OBRORIO_Server.ServerInfo.IsMonitor)
                {
                    // Null packets, and any packet that arrives while not in monitor mode, are
                    // dropped without raising any event.
                    if (_data!=null)
                    {
                        // The rig and camera are moved only when default sync is switched on and
                        // the packet carries the pose block (Input). The app's Sender block is
                        // handed to both listener events below.
                        if (IsOpenDefaultSync && _data.CheckData(OBRORIO_Protocol.Input))
                            DefaultSendData(_data.GetData(OBRORIO_Protocol.Input));

                        // Stays null when the packet has no Sender block, so both events still
                        // fire, but with null, and listeners must accept that.
                        OBRORIO_Data _sendData = null;
                        if (_data.CheckData("Sender"))
                        {
                            _sendData = _data.GetData("Sender");
                        }
                        // The OBRORIO_CSBase listeners run before the OBRORIO_Server listeners,
                        // and both receive the same object.
                        if (OBRORIO_CSBase.OnMonitorUpdate != null)
                            OBRORIO_CSBase.OnMonitorUpdate.Invoke(_sendData);
                        if (OBRORIO_Server.OnUpdate_Monitor != null)
                            OBRORIO_Server.OnUpdate_Monitor.Invoke(_sendData);
                    }
                }
                // Always returns null, whatever the input, so the service never sends a reply.
                return null;
            }

            /// <summary>
            /// 默认同步
            /// </summary>
            /// <param name="_data"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            void DefaultSendData(OBRORIO_Data _data)
            {
                // Without a TempData block no transform is touched, and only the forwarding at the
                // end of the method runs.
                if (_data != null && _data.CheckData("TempData"))
                {
                    OBRORIO_Data _tempData = _data.GetData("TempData");
                    // Each of the twelve blocks sets one component. If its MDefaultSet flag is
                    // true, the value is rebuilt from the current transform through Conver;
                    // otherwise it comes from the matching TempData float. The transform is read
                    // again before each write, so axes set earlier are kept. Example: with PX and
                    // PZ false, L_VRMainPX 5 and L_VRMainPZ 7 give x 5 and z 7, while y is taken
                    // from the rig's current position.
                    if (MDefaultSet_GearVRMainPX)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.position);
                        float _x = _v3.x;
                        OBRORIO_OBRORIO.L_VRMain.transform.position = new Vector3(_x, _v3.y, _v3.z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.position);
                        float _x = _tempData.GetFloat("L_VRMainPX");
                        OBRORIO_OBRORIO.L_VRMain.transform.position = new Vector3(_x, _v3.y, _v3.z);
                    }


                    if (MDefaultSet_GearVRMainPY)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.position);
                        float _y = _v3.y;
                        OBRORIO_OBRORIO.L_VRMain.transform.position = new Vector3(_v3.x, _y, _v3.z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.position);
                        float _y = _tempData.GetFloat("L_VRMainPY");
                        OBRORIO_OBRORIO.L_VRMain.transform.position = new Vector3(_v3.x, _y, _v3.z);
                    }


                    if (MDefaultSet_GearVRMainPZ)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.position);
                        float _z = _v3.z;
                        OBRORIO_OBRORIO.L_VRMain.transform.position = new Vector3(_v3.x, _v3.y, _z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.position);
                        float _z = _tempData.GetFloat("L_VRMainPZ");
                        OBRORIO_OBRORIO.L_VRMain.transform.position = new Vector3(_v3.x, _v3.y, _z);
                    }


                    // The rig's rotation blocks read eulerAngles but write localEulerAngles. The
                    // camera's rotation blocks further down read and write localEulerAngles.
                    if (MDefaultSet_GearVRMainRX)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.eulerAngles);
                        float _x = _v3.x;
                        OBRORIO_OBRORIO.L_VRMain.transform.localEulerAngles = new Vector3(_x, _v3.y, _v3.z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.eulerAngles);
                        float _x = _tempData.GetFloat("L_VRMainRX");
                        OBRORIO_OBRORIO.L_VRMain.transform.localEulerAngles = new Vector3(_x, _v3.y, _v3.z);
                    }


                    if (MDefaultSet_GearVRMainRY)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.eulerAngles);
                        float _y = _v3.y;
                        OBRORIO_OBRORIO.L_VRMain.transform.localEulerAngles = new Vector3(_v3.x, _y, _v3.z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.eulerAngles);
                        float _y = _tempData.GetFloat("L_VRMainRY");
                        OBRORIO_OBRORIO.L_VRMain.transform.localEulerAngles = new Vector3(_v3.x, _y, _v3.z);
                    }


                    if (MDefaultSet_GearVRMainRZ)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.eulerAngles);
                        float _z = _v3.z;
                        OBRORIO_OBRORIO.L_VRMain.transform.localEulerAngles = new Vector3(_v3.x, _v3.y, _z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_VRMain.transform.eulerAngles);
                        float _z = _tempData.GetFloat("L_VRMainRZ");
                        OBRORIO_OBRORIO.L_VRMain.transform.localEulerAngles = new Vector3(_v3.x, _v3.y, _z);
                    }



                    // The rig blocks run first, so a camera axis whose flag is true takes the
                    // camera's world position as it stands after the rig has moved.
                    if (MDefaultSet_L_MainCameraPX)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.position);
                        float _x = _v3.x;
                        OBRORIO_OBRORIO.L_MainCamera.transform.position = new Vector3(_x, _v3.y, _v3.z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.position);
                        float _x = _tempData.GetFloat("L_MainCameraPX");
                        OBRORIO_OBRORIO.L_MainCamera.transform.position = new Vector3(_x, _v3.y, _v3.z);
                    }


                    if (MDefaultSet_L_MainCameraPY)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.position);
                        float _y = _v3.y;
                        OBRORIO_OBRORIO.L_MainCamera.transform.position = new Vector3(_v3.x, _y, _v3.z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.position);
                        float _y = _tempData.GetFloat("L_MainCameraPY");
                        OBRORIO_OBRORIO.L_MainCamera.transform.position = new Vector3(_v3.x, _y, _v3.z);
                    }


                    if (MDefaultSet_L_MainCameraPZ)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.position);
                        float _z = _v3.z;
                        OBRORIO_OBRORIO.L_MainCamera.transform.position = new Vector3(_v3.x, _v3.y, _z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.position);
                        float _z = _tempData.GetFloat("L_MainCameraPZ");
                        OBRORIO_OBRORIO.L_MainCamera.transform.position = new Vector3(_v3.x, _v3.y, _z);
                    }


                    // Camera rotation reads and writes local angles, so a true flag rewrites that
                    // axis from its current local value.
                    if (MDefaultSet_L_MainCameraRX)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles);
                        float _x = _v3.x;
                        OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles = new Vector3(_x, _v3.y, _v3.z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles);
                        float _x = _tempData.GetFloat("L_MainCameraRX");
                        OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles = new Vector3(_x, _v3.y, _v3.z);
                    }


                    if (MDefaultSet_L_MainCameraRY)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles);
                        float _y = _v3.y;
                        OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles = new Vector3(_v3.x, _y, _v3.z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles);
                        float _y = _tempData.GetFloat("L_MainCameraRY");
                        OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles = new Vector3(_v3.x, _y, _v3.z);
                    }


                    if (MDefaultSet_L_MainCameraRZ)
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles);
                        float _z = _v3.z;
                        OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles = new Vector3(_v3.x, _v3.y, _z);
                    }
                    else
                    {
                        OBRORIO_Vector3 _v3 = OBRORIO_Vector3.Conver(OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles);
                        float _z = _tempData.GetFloat("L_MainCameraRZ");
                        OBRORIO_OBRORIO.L_MainCamera.transform.localEulerAngles = new Vector3(_v3.x, _v3.y, _z);
                    }

                }
                // Input data is forwarded whenever the pose block is non-null, even when it has
                // no TempData and no transform was changed above.
                if (_data != null)
                {
                    // Passes the whole Input block to OBRORIO_S_Input, not just TempData.
                    OBRORIO_S_Input.OnMonitorInputData(_data);
                }
            }



            /// <summary>
            /// Per-axis overrides for L_VRMain used by DefaultSendData: true rebuilds the position
            /// or rotation component from the current transform, and false takes the TempData
            /// value. They start at the C# default of false, so unless they are set every axis
            /// follows the remote data.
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


            /// <summary>
            /// Same per-axis overrides for L_MainCamera. They are applied after all the rig flags,
            /// in the order position x, y, z, then rotation x, y, z.
            /// </summary>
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
        }
    }
}
