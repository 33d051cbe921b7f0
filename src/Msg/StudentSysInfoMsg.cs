/*
 * Two protobuf-net messages pairing an unsigned user id (field 1) with a repeated AppInfo list
 * (field 2), one for the client side and one for the server side. Their wire shapes match, but
 * only the client type creates its list up front; the server type's list exists only once
 * deserialization assigns one.
 */
namespace Msg
{
    using ProtoBuf;
    using System.Collections.Generic;
    using System.Diagnostics;

    [ProtoContract]
    public class ClientSyncAppInfoReq : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _userId;
        /// <summary>
        /// Because this instance exists before decoding, deserialization appends decoded entries
        /// into it rather than supplying a new list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<AppInfo> _appLists = new List<AppInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name="user_id")]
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
        /// The setter is private, so callers fill the list in place. It starts empty and stays empty
        /// when the message carries no entries.
        /// </summary>
        [ProtoMember(2, Name="app_list")]
        public List<AppInfo> AppLists
        {
            get
            {
                return this._appLists;
            }
            private set
            {
                this._appLists = value;
            }
        }
    }

    [ProtoContract]
    public class ServerStudentAppInfo : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<AppInfo> _appLists;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _userId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// No initializer here: the list stays null unless deserialization finds entries, so check
        /// for null.
        /// </summary>
        [ProtoMember(2, Name="app_list")]
        public List<AppInfo> AppLists
        {
            get
            {
                return this._appLists;
            }
            private set
            {
                this._appLists = value;
            }
        }

        /// <summary>
        /// Declared after the list, but field numbers, not member order, define the encoding;
        /// protobuf-net writes fields in ascending number order.
        /// </summary>
        [ProtoMember(1, Name="user_id")]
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
    }
}
