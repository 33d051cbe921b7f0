namespace Msg
{
    /// <summary>
    /// How the server passes an SdkCommonMsg on (its msgType): to every other user, to the teacher
    /// (a student asking for help), or to one user.
    /// </summary>
    public enum SdkCommonMsgType
    {
        SCMT_UNICAST = 0,
        SCMT_BROADCAST_TO_ALL = 1,
        SCMT_HELP = 2,
    }
}
