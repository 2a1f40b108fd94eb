/*
 * Exception that records which subsystem an error came from, plus an optional numeric status code.
 */
using System;

namespace RoboCtl
{
    public class ExcRoboControl : Exception
    {
        public enExceptionSource Origin { get; set; }
        public uint Status { get; set; }

        public ExcRoboControl(enExceptionSource source, string m) : base(m)
        {
            Origin = source;
            // When no status is given, Status is set to uint.MaxValue.
            Status = uint.MaxValue;
        }

        public ExcRoboControl(enExceptionSource source, string m, uint s) : base(m)
        {
            Origin = source;
            Status = s;
        }
    }
}
