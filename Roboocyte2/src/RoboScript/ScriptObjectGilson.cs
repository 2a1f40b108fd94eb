/*
 * Exposes liquid-handler commands to scripts, each forwarding to the RoboScriptControlBase given
 * at construction. The only changes on the way are the shifted slot and tube numbers in
 * MoveToTube, and the mapping of pump directions and valve names to a flag or an index.
 */
namespace RoboScript
{
    public class ScriptObjectGilson
    {
        private RoboScriptControlBase scriptControl;
        private RoboLogger logger;

        public ScriptObjectGilson(RoboScriptControlBase scriptControl, RoboLogger logger)
        {
            this.scriptControl = scriptControl;
            this.logger = logger;
        }

        /// <summary>
        /// The five rack names go through unchanged and in the same order.
        /// </summary>
        public void SetRacks(string rack1, string rack2, string rack3, string rack4, string rack5)
        {
            this.scriptControl.SetGilsonRacks(rack1, rack2, rack3, rack4, rack5);
        }

        /// <summary>
        /// Both slot and tube are reduced by LiquidHandlingInfos.VALVE_OFF_BY_ONE before
        /// forwarding, while MoveToPort passes its port unchanged.
        /// </summary>
        public void MoveToTube(int slot, int tube)
        {
            this.scriptControl.MoveToTube(slot - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE, tube - RoboPropDll.LiquidHandlingInfos.VALVE_OFF_BY_ONE);
        }

        public void MoveToPort(int port)
        {
            this.scriptControl.MoveToPort(port);
        }

        public void MoveToRinse()
        {
            this.scriptControl.MoveToRinse();
        }

        public void MoveToDrain()
        {
            this.scriptControl.MoveToDrain();
        }

        public void MoveHome()
        {
            this.scriptControl.MoveHome();
        }

        public void MoveUp()
        {
            this.scriptControl.MoveUp();
        }

        public void Reset()
        {
            this.scriptControl.Reset();
        }

        /// <summary>
        /// Forward and backward both call GPump with the same speed and differ only in the flag:
        /// true for forward, false for backward.
        /// </summary>
        public void PumpForward(int speed)
        {
            this.scriptControl.GPump(speed, true);
        }

        public void PumpBackward(int speed)
        {
            this.scriptControl.GPump(speed, false);
        }

        public void PumpStop()
        {
            this.scriptControl.GPumpStop();
        }

        /// <summary>
        /// Valve1 drives solenoid index 0 and Valve2 drives index 1, one below the number in each
        /// method name.
        /// </summary>
        public void Valve1On()
        {
            this.scriptControl.SolenoidValveOn(0);
        }

        public void Valve1Off()
        {
            this.scriptControl.SolenoidValveOff(0);
        }

        public void Valve2On()
        {
            this.scriptControl.SolenoidValveOn(1);
        }

        public void Valve2Off()
        {
            this.scriptControl.SolenoidValveOff(1);
        }
    }
}
