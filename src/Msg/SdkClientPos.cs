/*
 * Protocol Buffers contracts, serialized with protobuf-net, for client position data. One message
 * carries a single SdkClientPosInfo and the other a repeated list of them, each under field 1.
 * Both keep an extension slot, so fields not declared here are held rather than lost when a
 * message is read and written again.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [ProtoContract()]
    public class SdkClientPosPostMsg : IExtensible
    {
        private SdkClientPosInfo bfo;
        /// <summary>
        /// Optional field 1. A null value is simply left out when serializing.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"clientPosInfo", DataFormat = DataFormat.Default)]
        public SdkClientPosInfo clientPosInfo
        {
            get { return bfo; }
            set { bfo = value; }
        }
        /// <summary>
        /// This slot is created only when GetExtensionObject is called with createIfMissing set to
        /// true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }


    [ProtoContract()]
    public class SdkClientPosGetMsg : IExtensible
    {
        /// <summary>
        /// Starts as an empty list so deserialization can add items to it. Because the setter is
        /// private, callers fill the list through the getter.
        /// </summary>
        private List<SdkClientPosInfo> bfp = new List<SdkClientPosInfo>();
        [ProtoMember(1, Name = @"clientPosInfoList", DataFormat = DataFormat.Default)]
        public List<SdkClientPosInfo> clientPosInfoLists
        {
            get { return bfp; }
            private set { bfp = value; }
        }
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
