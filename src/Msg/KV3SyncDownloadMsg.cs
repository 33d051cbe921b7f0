/*
 * Protobuf-net messages for download progress: a teacher request with no fields, a server reply
 * with an unsigned count plus a list of AppDownloadInfo entries, and a student message carrying
 * one AppDownloadInfo. Unknown incoming fields go to each message's extension store.
 */
namespace Msg
{
    using ProtoBuf;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Declares nothing, so its encoding holds only extension data.
    /// </summary>
    [ProtoContract]
    public class TeacherRequestDownloadInfo : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
    }

    [ProtoContract]
    public class ServerSyncDownloadPercentAck : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<AppDownloadInfo> _downloadInfoLists;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _sumCount;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Field 1, set independently of the list below; nothing in this class ties it to the
        /// list's length.
        /// </summary>
        [ProtoMember(1)]
        public uint sumCount
        {
            get
            {
                return this._sumCount;
            }
            set
            {
                this._sumCount = value;
            }
        }

        /// <summary>
        /// Null until deserialization assigns it, since the field has no initializer and the setter
        /// is private; check for null before reading entries.
        /// </summary>
        [ProtoMember(2, Name="downloadInfoList")]
        public List<AppDownloadInfo> downloadInfoLists
        {
            get
            {
                return this._downloadInfoLists;
            }
            private set
            {
                this._downloadInfoLists = value;
            }
        }
    }

    [ProtoContract]
    public class StudentSyncDownloadInfoToServer : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AppDownloadInfo _downloadInfo;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// A nested message written as field 1; a null value is left off the wire, and a received
        /// message lacking the field leaves it null.
        /// </summary>
        [ProtoMember(1)]
        public AppDownloadInfo downloadInfo
        {
            get
            {
                return this._downloadInfo;
            }
            set
            {
                this._downloadInfo = value;
            }
        }
    }
}
