/*
 * Two protobuf-net teacher commands, shutdown and reboot, with identical shape: one integer user
 * id as field 1. Their encodings are byte-for-byte alike, so which command a payload means must be
 * known from outside the bytes.
 */
namespace Msg
{
    using ProtoBuf;
    using System.Diagnostics;

    [ProtoContract]
    public class TeacherRequestShutdown : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _userId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Zero is the protobuf default and protobuf-net omits it when writing, so a zero id and a
        /// missing id read back the same.
        /// </summary>
        [ProtoMember(1, Name="user_id")]
        public int UserId
        {
            get
            {
                return this._userId;
            }
            set
            {
                this._userId = value;
            }
        }
    }

    [ProtoContract]
    public class TeacherRequestReboot : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _userId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name="user_id")]
        public int UserId
        {
            get
            {
                return this._userId;
            }
            set
            {
                this._userId = value;
            }
        }
    }
}
