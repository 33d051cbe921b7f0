/*
 * Protobuf-net message holding a single integer action code, written on the wire as field number
 * 1.
 */
namespace Msg
{
    using ProtoBuf;
    using System.Diagnostics;

    [ProtoContract]
    public class BackToHome : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _backToHomeAction;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Unrecognised fields from incoming data are parked in this store, created on demand,
            // so re-serializing a received message keeps them.
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name="back_to_home_action")]
        public int BackToHomeAction
        {
            get
            {
                return this._backToHomeAction;
            }
            set
            {
                this._backToHomeAction = value;
            }
        }
    }
}
