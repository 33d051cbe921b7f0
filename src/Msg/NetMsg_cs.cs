/*
 * Defines protobuf-net data contracts for messages a client and server exchange: battery and file
 * details, download progress, login request and reply, user list and departure notices, and app
 * launch request and reply. Each class only stores values. protobuf-net uses each ProtoMember
 * number to map a property to a wire field. Every class also implements IExtensible, which keeps
 * fields it does not recognise so they survive a decode and re-encode. Several replies embed
 * NetUserInfo, and ServerUserListAck carries a list of it.
 */
using System;
using ProtoBuf;
namespace Msg{
  
  /// <summary>
  /// The numbers in ProtoMember are the wire identity. A property may be renamed freely, but
  /// changing or reusing a number breaks compatibility with peers built against the old number.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute()]
  public class BatteryInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing set to true. Only then does
    /// it hold unknown fields met while decoding, so a message without such fields allocates
    /// nothing here.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// The explicit interface implementation means the extension store is reached only through an
    /// IExtensible reference and stays off the message's public surface.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Numeric fields are written as varints, and protobuf-net skips a value equal to its implicit
    /// default of 0. A Capacity of 0 is therefore not sent and reads back as 0 either way.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"user_id")]
    public uint UserId { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"capacity")]
    public uint Capacity { get; set; }
  }
  
  [global::ProtoBuf.ProtoContractAttribute()]
  public class NetFileInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"type")]
    public uint Type { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"download_url")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string DownloadUrl { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"target")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string Target { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"version_code")]
    public uint VersionCode { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"file_name")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string FileName { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"md5")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string Md5 { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"package_name")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string PackageName { get; set; }
  }
  
  [global::ProtoBuf.ProtoContractAttribute()]
  public class AppDownloadInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"file_name")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string FileName { get; set; }

    /// <summary>
    /// This is a plain int, not a zigzag type, so a negative state is encoded as a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"download_state")]
    public int DownloadState { get; set; }

    /// <summary>
    /// A float is written as a fixed 32-bit value, so any non-zero percent costs four bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"download_percent")]
    public float DownloadPercent { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"user_id")]
    public uint UserId { get; set; }
  }
  
  [global::ProtoBuf.ProtoContractAttribute()]
  public class ClientLoginReq : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"device_id")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string DeviceId { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"user_type")]
    public uint UserType { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"local_token")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string LocalToken { get; set; }
  }
  
  [global::ProtoBuf.ProtoContractAttribute()]
  public class ServerLoginAck : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"error_code")]
    public uint ErrorCode { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"error_msg")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ErrorMsg { get; set; }

    /// <summary>
    /// The embedded user record goes under field 3. If the field is absent on the wire, the
    /// property keeps its initial null, so readers must check for null before use.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"user_info")]
    public NetUserInfo UserInfo { get; set; }
  }
  
  [global::ProtoBuf.ProtoContractAttribute()]
  public class ServerUserListAck : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Each element is written as its own field-1 entry. The list is created up front and the
    /// setter is private, so callers add to it rather than replace it. Decoded items are appended
    /// to this instance, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"user_list")]
    public global::System.Collections.Generic.List<Msg.NetUserInfo> UserLists { get; private set; } = new global::System.Collections.Generic.List<Msg.NetUserInfo>();
  }
  
  [global::ProtoBuf.ProtoContractAttribute()]
  public class ServerUserLeaveAck : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"leave_reason")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string LeaveReason { get; set; }

    /// <summary>
    /// Like the login reply, this stays null when the sender omits field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"user_info")]
    public NetUserInfo UserInfo { get; set; }
  }
  
  [global::ProtoBuf.ProtoContractAttribute()]
  public class ClientLaunchAppReq : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"app_id")]
    public uint AppId { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"app_package")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string AppPackage { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"target_scene")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string TargetScene { get; set; }
  }
  
  [global::ProtoBuf.ProtoContractAttribute()]
  public class ServerLaunchAppAck : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"user_id")]
    public uint UserId { get; set; }

    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"app_package")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string AppPackage { get; set; }

    /// <summary>
    /// A zero code is omitted on the wire, so an absent field and an explicit 0 read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"error_code")]
    public uint ErrorCode { get; set; }

    /// <summary>
    /// Shares the empty-string rule: an empty message is not transmitted and arrives as null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"error_message")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ErrorMessage { get; set; }
  }
  
}
