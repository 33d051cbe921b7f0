/*
 * Three protobuf-net messages: an empty client heartbeat request, a server acknowledgement with
 * one unsigned field, and a request carrying a device id string. Each keeps unknown incoming
 * fields in its own extension store, so a received message re-serializes with them intact.
 */
namespace Msg
{
    using ProtoBuf;
    using System.ComponentModel;
    using System.Diagnostics;

    /// <summary>
    /// With no declared fields, a serialized instance holds only extension data, so one created
    /// locally encodes to zero bytes.
    /// </summary>
    [ProtoContract]
    public class ClientHeartBeatReq : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
    }

    [ProtoContract]
    public class ServerHeartBeatAck : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _pad;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name="pad")]
        public uint Pad
        {
            get
            {
                return this._pad;
            }
            set
            {
                this._pad = value;
            }
        }
    }

    [ProtoContract]
    public class SdkCheckUserStateReq : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _deviceId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// No Name is given, so schema output uses the property name; the DefaultValue attribute
        /// tells protobuf-net which value counts as the default when it decides whether to write
        /// the field.
        /// </summary>
        [DefaultValue(""), ProtoMember(1)]
        public string deviceId
        {
            get
            {
                return this._deviceId;
            }
            set
            {
                this._deviceId = value;
            }
        }
    }
}
