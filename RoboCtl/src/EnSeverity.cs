/*
 * Severity levels Unknown, Info, Warning and Error, plus a separate Trace level.
 */
namespace RoboCtl
{
    public enum EnSeverity
    {
        Unknown,
        Info,
        Warning,
        Error,
        Trace
    }
}
