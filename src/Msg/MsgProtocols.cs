/*
 * Defines two protobuf-net message contracts: one for a user's id, type, device id and battery
 * capacity, and one for an app's id, package name and version code. Each property maps to a
 * numbered protobuf field through its ProtoMember tag. Both classes implement IExtensible, so
 * fields read from the wire whose tags they do not declare are kept in a private extension object.
 */
namespace Msg
{
    using ProtoBuf;
    using System.ComponentModel;
    using System.Diagnostics;

    [ProtoContract]
    public class NetUserInfo : IExtensible
    {
        /// <summary>
        /// Holds fields read from the wire that match no declared tag, so they can be written back
        /// out; stays null until protobuf-net requests it with createIfMissing set.
        /// </summary>
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint userId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint userType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string deviceId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint batteryCapacity;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name="user_id")]
        public uint UserId
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }
        [ProtoMember(2, Name="user_type")]
        public uint UserType
        {
            get
            {
                return this.userType;
            }
            set
            {
                this.userType = value;
            }
        }
        /// <summary>
        /// Tag 4 is declared ahead of tag 3; tag numbers, not declaration order, identify fields on
        /// the wire, so changing one breaks reading data written with the old number.
        /// </summary>
        [ProtoMember(4, Name="battery_capacity")]
        public uint BatteryCapacity
        {
            get
            {
                return this.batteryCapacity;
            }
            set
            {
                this.batteryCapacity = value;
            }
        }
        /// <summary>
        /// DefaultValue marks the empty string as this field's default, so protobuf-net leaves an
        /// empty DeviceId out when serialising.
        /// </summary>
        [ProtoMember(3, Name="device_id"), DefaultValue("")]
        public string DeviceId
        {
            get
            {
                return this.deviceId;
            }
            set
            {
                this.deviceId = value;
            }
        }
    }

    [ProtoContract]
    public class AppInfo : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint appId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string appPackage;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint appVersionCode;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
        /// <summary>
        /// Members are declared in reverse tag order, which has no effect on the encoded layout.
        /// </summary>
        [ProtoMember(3, Name="app_version_code")]
        public uint AppVersionCode
        {
            get
            {
                return this.appVersionCode;
            }
            set
            {
                this.appVersionCode = value;
            }
        }
        [ProtoMember(2, Name="app_package"), DefaultValue("")]
        public string AppPackage
        {
            get
            {
                return this.appPackage;
            }
            set
            {
                this.appPackage = value;
            }
        }
        [ProtoMember(1, Name="app_id")]
        public uint AppId
        {
            get
            {
                return this.appId;
            }
            set
            {
                this.appId = value;
            }
        }
    }
}
