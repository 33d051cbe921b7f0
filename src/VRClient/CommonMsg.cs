/*
 * A plain container that pairs an integer type code with string content.
 */
namespace VRClient
{
    public class CommonMsg
    {
        public int type;
        public string content;
        public CommonMsg()
        {
        }
    }
}
