/*
 * Protobuf-net battery messages: a teacher request with no fields, a server message carrying a
 * list of BatteryInfo entries, and a student message with one unsigned capacity value. Each stores
 * unknown incoming fields in its extension store.
 */
namespace Msg
{
    using ProtoBuf;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Carries no fields, so an instance serializes to nothing beyond extension data.
    /// </summary>
    [ProtoContract]
    public class TeacherRequestBatteryInfo : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
    }

    [ProtoContract]
    public class ServerSyncBatteryToTeacher : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<BatteryInfo> _batteryInfoes;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// The field has no initializer and the setter is private, so the list stays null until
        /// deserialization assigns it; a received message with no entries leaves it null, so
        /// readers should check before iterating. The repeated field is named batteryInfo in schema
        /// output.
        /// </summary>
        [ProtoMember(1, Name="batteryInfo")]
        public List<BatteryInfo> batteryInfoes
        {
            get
            {
                return this._batteryInfoes;
            }
            private set
            {
                this._batteryInfoes = value;
            }
        }
    }

    [ProtoContract]
    public class StudentSyncBatteryToServer : IExtensible
    {
        private IExtension __pbn__extensionData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _capacity;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name="capacity")]
        public uint Capacity
        {
            get
            {
                return this._capacity;
            }
            set
            {
                this._capacity = value;
            }
        }
    }
}
