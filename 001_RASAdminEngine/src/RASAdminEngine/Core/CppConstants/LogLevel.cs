/*
 * Numeric log levels from 0 (critical) to 5 (trace). ALL and VERBOSE equal TRACE, DEFAULT equals
 * INFORMATION, and DETAILED equals EXTENDED.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class LogLevel
    {
        public const uint LOG2X_CRITICAL = 0;
        public const uint LOG2X_ERROR = 1;
        public const uint LOG2X_WARNING = 2;
        public const uint LOG2X_INFORMATION = 3;
        public const uint LOG2X_EXTENDED = 4;
        public const uint LOG2X_TRACE = 5;
        public const uint LOG2X_ALL = 5;
        public const uint LOG2X_DEFAULT = 3;
        public const uint LOG2X_DETAILED = 4;
        public const uint LOG2X_VERBOSE = 5;
        /// <summary>
        /// 0xFFFFFFFF is uint.MaxValue, which lies outside the valid range 0..5.
        /// </summary>
        public const uint LOG2X_INVALID = 0xFFFFFFFF;
    }
}
