/*
 * Integer codes for three report kinds: motion, key and touch.
 */
using System.Timers;

namespace PelvomexTask
{
    public class CMotionType
    {
        public static int REPORT_MOTION = 0;
        public static int REPORT_KEY = 1;
        public static int REPORT_TOUCH = 2;  
    }
}
