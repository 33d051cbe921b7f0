/*
 * Declares client roles, common message modules and types, and two content-type enums.
 */
namespace VRClient
{
    public enum ClientType
    {
        Student = 0,
        Teacher = 1,
    }

    public enum CommonMsgModuleType
    {
        QuestionModule = 1000,
        ContentManageModule = 2000,
        OtherModule = 99000,
    }

    /// <summary>
    /// Each type is its module base plus an index; QuestionModule 1000 gives 1001 to 1003.
    /// </summary>
    public enum CommonMsgType
    {
        QuestionRequestAnswer_T2S = 1001,
        QuestionStopAnswer_T2S = 1002,
        QuestionAnswerResult_S2T = 1003,
        ChangeVrContent_T2S = 2001,
        PickOffHeadSet_T2S = 99001,
        PickOffHeadSet_S2T = 99002,
    }

    public enum VRContentType
    {
        Video = 0,
        Image = 1,
        ThreeDModel = 2,
        Scene = 3,
    }

    /// <summary>
    /// Differs from VRContentType by case and by numbering: Video is 1 here but 0 there.
    /// </summary>
    public enum VrContentType
    {
        Image = 0,
        Video = 1,
        Model = 2,
    }
}
