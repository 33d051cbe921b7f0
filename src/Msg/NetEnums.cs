/*
 * Declares the protobuf-net enums used in network messages: download status, file type, message id
 * and user type. Protocol buffers encode an enum as its integer, so peers must agree on the
 * numbers, not on the member names or their order. Renumbering any member breaks exchange with
 * builds that use the old values. ProtoEnum Name sets the name written for a value when a .proto
 * schema is generated, so those strings must stay in step with the schema.
 */
using ProtoBuf;

namespace Msg
{
    [ProtoContract]
    public enum NetDownloadStatus
    {
        NoNeedDownload = 0,
        Downloading = 1,
        Finished = 2,
        Canceled = 3,
        /// <summary>
        /// Error is 404 and is declared before Waiting = 4, so declaration order does not follow
        /// numeric order. Comparing statuses by value puts Error after every other member.
        /// </summary>
        Error = 404,
        Waiting = 4,
    }

    [ProtoContract]
    public enum NetFileType
    {
        None = 0,
        Apk = 1,
        Icon = 9,
    }

    [ProtoContract]
    public enum NetMessageId
    {
        [ProtoEnum(Name = "Client_Login_Req_ID")]
        ClientLoginReqID = 0,
        [ProtoEnum(Name = "Server_Login_Ack_ID")]
        ServerLoginAckID = 1,
        [ProtoEnum(Name = "Server_User_List_Ack_ID")]
        ServerUserListAckID = 2,
        [ProtoEnum(Name = "Server_User_Leave_Ack_ID")]
        ServerUserLeaveAckID = 3,
        [ProtoEnum(Name = "Client_Launch_App_Req_ID")]
        ClientLaunchAppReqID = 4,
        [ProtoEnum(Name = "Server_Launch_App_Ack_ID")]
        ServerLaunchAppAckID = 5,
        [ProtoEnum(Name = "Server_Sync_Download_Percent_Ack_ID")]
        ServerSyncDownloadPercentAckID = 6,
        [ProtoEnum(Name = "Client_Sync_AppInfo_Req_ID")]
        ClientSyncAppInfoReqID = 7,
        [ProtoEnum(Name = "Server_Student_AppInfo_ID")]
        ServerStudentAppInfoID = 8,
        [ProtoEnum(Name = "TeacherRequestBatteryInfo_ID")]
        TeacherRequestBatteryInfoID = 9,
        [ProtoEnum(Name = "ServerSyncBatteryToTeacher_ID")]
        ServerSyncBatteryToTeacherID = 10,
        [ProtoEnum(Name = "StudentSyncBatteryToServer_ID")]
        StudentSyncBatteryToServerID = 11,
        [ProtoEnum(Name = "TeacherPushFileReq_ID")]
        TeacherPushFileReqID = 12,
        [ProtoEnum(Name = "TeacherRequestDownloadInfo_ID")]
        TeacherRequestDownloadInfoID = 13,
        [ProtoEnum(Name = "StudentSyncDownloadInfoToServer_ID")]
        StudentSyncDownloadInfoToServerID = 14,
        [ProtoEnum(Name = "TeacherRequestShutdown_ID")]
        TeacherRequestShutdownID = 15,
        [ProtoEnum(Name = "TeacherRequestReboot_ID")]
        TeacherRequestRebootID = 16,
        [ProtoEnum(Name = "CancelDownload_ID")]
        CancelDownloadID = 17,
        [ProtoEnum(Name = "BackToHome_ID")]
        BackToHomeID = 18,
        [ProtoEnum(Name = "Client_HeartBeat_Req_ID")]
        ClientHeartBeatReqID = 1001,
        [ProtoEnum(Name = "Server_HeartBeat_Ack_ID")]
        ServerHeartBeatAckID = 1002,
        [ProtoEnum(Name = "SdkCheckUserStateReq_ID")]
        SdkCheckUserStateReqID = 2001,
        [ProtoEnum(Name = "SdkCheckUserStateAck_ID")]
        SdkCheckUserStateAckID = 2002,
        [ProtoEnum(Name = "SdkCommonMsg_ID")]
        SdkCommonMsgID = 3001,
        [ProtoEnum(Name = "SdkClientPosPostMsg_ID")]
        SdkClientPosPostMsgID = 4001,
        [ProtoEnum(Name = "SdkClientPosGetMsg_ID")]
        SdkClientPosGetMsgID = 4002,
        [ProtoEnum(Name = "VideoStream_ID")]
        VideoStreamID = 6001,
        [ProtoEnum(Name = "RequestVideoStream_ID")]
        RequestVideoStreamID = 6002,
        [ProtoEnum(Name = "RequestVideoCameraRotAndPos_ID")]
        RequestVideoCameraRotAndPosID = 6003,
    }

    [ProtoContract]
    public enum NetUserType
    {
        Student = 0,
        Teacher = 1,
    }
}
