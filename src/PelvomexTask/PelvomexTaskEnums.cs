/*
 * Declares result, action, start-method and task-action codes. SELECTION_TASK_ACTION and
 * TASK_ACTION start at 1001 and 101, so their defaults match no member.
 */
namespace PelvomexTask
{
    public enum SELECTION_RESULT
    {
        UNKNOWN = 0,
        OK = 1,
        CANCEL = 2,
        ERROR = 3,
    }

    public enum SELECTION_TASK_ACTION
    {
        FILE = 1001,
    }

    public enum START_METHOD
    {
        UNKNOWN = 0,
        ACTIVITY = 1,
        ACTIVITY_RESULT = 2,
        BROADCAST = 3,
    }

    public enum TASK_ACTION
    {
        VIDEO_PLAY = 101,
        OPEN_FILE = 102,
        SHOW_IMAGE = 103,
        SETTINGS = 104,
        EXPLORER = 105,
        DEVICE_DRIVER = 106,
    }
}
