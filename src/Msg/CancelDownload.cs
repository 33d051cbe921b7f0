/*
 * Protobuf-net message whose single declared field, number 1, holds an integer user id.
 */
namespace Msg
{
    using ProtoBuf;
    using System.Diagnostics;

    [ProtoContract]
    public class CancelDownload : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _userId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Only the field number goes on the wire, so renaming the property is harmless, but
        /// changing 1 breaks exchange with existing peers.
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
}
