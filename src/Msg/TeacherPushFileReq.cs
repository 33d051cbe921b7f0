/*
 * Protobuf-net request for pushing files: a list of NetFileInfo entries (field 1), an unsigned
 * user id (field 2) and an unsigned download id (field 3). Deserialization appends decoded file
 * entries to the list instance made with the message rather than replacing it.
 */
namespace Msg
{
    using ProtoBuf;
    using System.Collections.Generic;
    using System.Diagnostics;

    [ProtoContract]
    public class TeacherPushFileReq : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<NetFileInfo> _fileLists = new List<NetFileInfo>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _userId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _downloadId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Read-only list. Add files to the existing instance, which is created with the message.
        /// </summary>
        [ProtoMember(1, Name="fileList")]
        public List<NetFileInfo> fileLists
        {
            get
            {
                return this._fileLists;
            }
            private set
            {
                this._fileLists = value;
            }
        }

        /// <summary>
        /// Field 2 here, unlike messages where user_id is field 1; keep this number when editing so
        /// existing peers still decode it.
        /// </summary>
        [ProtoMember(2, Name="user_id")]
        public uint UserId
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

        /// <summary>
        /// No Name is given, so schema output takes the property name; the value travels as field
        /// 3, and zero is omitted when writing.
        /// </summary>
        [ProtoMember(3)]
        public uint downloadId
        {
            get
            {
                return this._downloadId;
            }
            set
            {
                this._downloadId = value;
            }
        }
    }
}
