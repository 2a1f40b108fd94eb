/*
 * The subsystems an ExcRoboControl error can be attributed to through its Origin.
 */
namespace RoboCtl
{
    public enum enExceptionSource
    {
        USBDll,
        Carrier,
        InjectorMount,
        Injector,
        ClampAmp,
        RoboFlow,
        Gilson,
        MotorControl
    }
}
