/*
 * Orders log levels from ALL at 0 through Fatal at 6 to OFF at 7.
 */
namespace Utils
{
    public enum LoggerLevel
    {
        ALL = 0,
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        OFF,
    }
}
