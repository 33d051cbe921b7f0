/*
 * Declares protobuf-net message contracts for SDK traffic: a user-state check acknowledgement, a
 * typed text message, a video stream payload with frame counters, a video stream request, a camera
 * rotation and position offset request, and a client position and rotation record. Each class is a
 * plain property bag, and its ProtoMember numbers and member types alone set the wire layout. No
 * class holds logic: callers set properties and hand the object to the serializer, or read them
 * back after deserializing. Every class also keeps an extension buffer through IExtensible, so
 * protobuf-net can hold fields it does not recognize and write them out again.
 */
using global::ProtoBuf;
using global::System.ComponentModel;

namespace Msg
{
	[global::ProtoBuf.ProtoContract()]
	public class SdkCheckUserStateAck : global::ProtoBuf.IExtensible
	{
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject the first time protobuf-net needs to
        /// store an unrecognized field. It stays null for messages that carry only the declared
        /// members.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;

        private uint _errorCode;
        [global::ProtoBuf.ProtoMember(1, Name = @"error_code")]
        public uint ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        /// <summary>
        /// Stays null unless the payload has field 2. protobuf-net writes nothing for a null
        /// reference, so a sender that leaves this unset produces no field 2, and a reader must
        /// check for null before using it.
        /// </summary>
        private NetUserInfo _userInfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public NetUserInfo userInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }

        /// <summary>
        /// The "" initializer and DefaultValue("") agree. An empty string counts as the default and
        /// is not written, and a payload without field 3 leaves the property at "" rather than
        /// null. Change the two together.
        /// </summary>
        private string _targetScene = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"target_scene")]
        [global::System.ComponentModel.DefaultValue("")]
        public string TargetScene
        {
            get { return _targetScene; }
            set { _targetScene = value; }
        }

        private string _videoDevice = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"video_device")]
        [global::System.ComponentModel.DefaultValue("")]
        public string VideoDevice
        {
            get { return _videoDevice; }
            set { _videoDevice = value; }
        }

        private uint _videoQuality;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"video_quality")]
        public uint VideoQuality
        {
            get { return _videoQuality; }
            set { _videoQuality = value; }
        }

        /// <summary>
        /// Explicit interface implementation, so the hook is reachable only through an IExtensible
        /// reference. Passing the field by ref lets the helper store a newly created buffer back
        /// into it when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }

    /// <summary>
    /// msgType and netUserId have no Name, so protobuf-net uses the property names for them.
    /// Content takes number 4 and number 3 is unused. Only the numbers have to match between sender
    /// and receiver, so none of them may be renumbered.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SdkCommonMsg : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;

        protected int _msgType;
        /// <summary>
        /// Backing fields here are protected, so a subclass can read or set them without going
        /// through the properties.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public int msgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }

        protected int _netUserId;
        [global::ProtoBuf.ProtoMember(2)]
        public int netUserId
        {
            get { return _netUserId; }
            set { _netUserId = value; }
        }

        private string _content = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"content")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }

    /// <summary>
    /// videoFrameIndex is a long while the other counters are int, so it is encoded as a 64-bit
    /// varint. A peer that decodes it into a 32-bit type would lose large values.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class VideoStream : global::ProtoBuf.IExtensible
	{
        private global::ProtoBuf.IExtension __pbn__extensionData;

        protected int _netUserId;
        [global::ProtoBuf.ProtoMember(1)]
        public int netUserId
        {
            get { return _netUserId; }
            set { _netUserId = value; }
        }

        protected int _netFrameCount;
        [global::ProtoBuf.ProtoMember(2)]
        public int netFrameCount
        {
            get { return _netFrameCount; }
            set { _netFrameCount = value; }
        }

        protected int _netFrameIndex;
        [global::ProtoBuf.ProtoMember(3)]
        public int netFrameIndex
        {
            get { return _netFrameIndex; }
            set { _netFrameIndex = value; }
        }

        protected int _format;
        [global::ProtoBuf.ProtoMember(4, Name = @"format")]
        public int Format
        {
            get { return _format; }
            set { _format = value; }
        }

        protected long _videoFrameIndex;
        [global::ProtoBuf.ProtoMember(5)]
        public long videoFrameIndex
        {
            get { return _videoFrameIndex; }
            set { _videoFrameIndex = value; }
        }

        /// <summary>
        /// Has no initializer, so Content is null until set. A null array is not written, and a
        /// reader that receives no field 6 sees null rather than an empty array.
        /// </summary>
        private byte[] _content;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"content")]
        public byte[] Content
        {
            get { return _content; }
            set { _content = value; }
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }

    [global::ProtoBuf.ProtoContract()]
    public class RequestVideoStream : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;

        /// <summary>
        /// With no Name given, the wire name is the property name deviceId, which is what a
        /// generated schema would show.
        /// </summary>
        private string _deviceId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        private int _quality;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"quality")]
        public int Quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        /// <summary>
        /// A 64-bit field with no default attribute. A value of zero is treated as protobuf-net's
        /// implicit default, so it may be left out of the payload, and a reader then sees 0.
        /// </summary>
        private long _other;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"other")]
        public long Other
        {
            get { return _other; }
            set { _other = value; }
        }

  		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }

    /// <summary>
    /// Every offset is a float, which protobuf encodes as a fixed 32-bit value, so each one set
    /// costs the same number of bytes whatever its magnitude.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class RequestVideoCameraRotAndPos : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private string _deviceId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>
        /// This contract carries three rotate offsets, one per axis, while SdkClientPosInfo carries
        /// four rotate components. The two rotation layouts cannot be copied across member for
        /// member.
        /// </summary>
        private float _rotateOffsetX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public float rotateOffsetX
        {
            get { return _rotateOffsetX; }
            set { _rotateOffsetX = value; }
        }
        private float _rotateOffsetY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public float rotateOffsetY
        {
            get { return _rotateOffsetY; }
            set { _rotateOffsetY = value; }
        }
        private float _rotateOffsetZ;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public float rotateOffsetZ
        {
            get { return _rotateOffsetZ; }
            set { _rotateOffsetZ = value; }
        }

        private float _posOffsetX;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public float posOffsetX
        {
            get { return _posOffsetX; }
            set { _posOffsetX = value; }
        }
        private float _posOffsetY;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
        public float posOffsetY
        {
            get { return _posOffsetY; }
            set { _posOffsetY = value; }
        }
        private float _posOffsetZ;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        public float posOffsetZ
        {
            get { return _posOffsetZ; }
            set { _posOffsetZ = value; }
        }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }

    /// <summary>
    /// All eight numbered members are protected-backed floats, apart from the int user id in field
    /// 1, and none sets a Name, so the property names serve as wire names.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SdkClientPosInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;

        protected int _netUserId;
        [global::ProtoBuf.ProtoMember(1)]
        public int netUserId
        {
            get { return _netUserId; }
            set { _netUserId = value; }
        }

        protected float _posX;
        [global::ProtoBuf.ProtoMember(2)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; }
        }

        protected float _posY;
        [global::ProtoBuf.ProtoMember(3)]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; }
        }

        protected float _posZ;
        [global::ProtoBuf.ProtoMember(4)]
        public float posZ
        {
            get { return _posZ; }
            set { _posZ = value; }
        }

        protected float _rotateX;
        [global::ProtoBuf.ProtoMember(5)]
        public float rotateX
        {
            get { return _rotateX; }
            set { _rotateX = value; }
        }

        protected float _rotateY;
        [global::ProtoBuf.ProtoMember(6)]
        public float rotateY
        {
            get { return _rotateY; }
            set { _rotateY = value; }
        }

        protected float _rotateZ;
        [global::ProtoBuf.ProtoMember(7)]
        public float rotateZ
        {
            get { return _rotateZ; }
            set { _rotateZ = value; }
        }

        /// <summary>
        /// rotateW is the fourth rotation component and holds number 8. Readers built from this
        /// contract expect all four components, so removing one shifts nothing but leaves that
        /// value at zero on the receiving side.
        /// </summary>
        protected float _rotateW;
        [global::ProtoBuf.ProtoMember(8)]
        public float rotateW
        {
            get { return _rotateW; }
            set { _rotateW = value; }
        }

        /// <summary>
        /// Without this hook, fields sent by a peer with a larger contract would be dropped on read
        /// instead of kept in the extension buffer and written out again.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
