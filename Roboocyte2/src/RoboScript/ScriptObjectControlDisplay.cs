/*
 * Turns script-level calls into display commands for the control display. Each method builds a
 * DisplayEventArgs with one command, scales any axis limits by a fixed factor and hands it to the
 * script control's LTDisplayCommand. No state is kept between calls beyond the two references
 * given to the constructor, so calls can come in any order and each takes effect on its own.
 */
using Roboocyte2;

namespace RoboScript
{
    public class ScriptObjectControlDisplay
    {
        /// <summary>
        /// Receives every command built here; all methods dereference it, so the constructor must
        /// be given a non-null control.
        /// </summary>
        private RoboScriptControlBase scriptControl;
        private RoboLogger            logger;

        //=================================================================================
        public ScriptObjectControlDisplay(RoboScriptControlBase scriptControl, RoboLogger logger)
        {
            this.scriptControl = scriptControl;
            this.logger = logger;
        }

        //=================================================================================
        //	API
        //=================================================================================
        public void Clear()
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.RemoveTraces);
            scriptControl.LTDisplayCommand(e);
        }

        //-------------------------------------------------------------------------------
        public void SetXAxis(int min, int max)
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.SetXAxis);
            // Limits are multiplied in int arithmetic, so SetXAxis(0, 5) sends Min 0 and Max
            // 5000000; any argument beyond about ±2147 exceeds the int range before the value is
            // stored.
            e.Min = min * 1000000;
            e.Max = max * 1000000;
            scriptControl.LTDisplayCommand(e);
        }

        //-------------------------------------------------------------------------------
        public void SetYAxis_I(int min, int max)
        {
            // The Y limits use a factor of 10000 and the first Y axis command: SetYAxis_I(-2, 3)
            // sends Min -20000 and Max 30000.
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.SetYAxis);
            e.Min = min * 10000;
            e.Max = max * 10000;
            scriptControl.LTDisplayCommand(e);
        }

        //-------------------------------------------------------------------------------
        public void SetYAxis_U(int min, int max)
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.SetYAxis2);
            e.Min = min * 10000;
            e.Max = max * 10000;
            scriptControl.LTDisplayCommand(e);
        }

        //-------------------------------------------------------------------------------
        public void ZoomToFitX()
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.ZoomToFitX);
            scriptControl.LTDisplayCommand(e);
        }

        //-------------------------------------------------------------------------------
        public void ZoomToFitY_I()
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.ZoomToFitY);
            scriptControl.LTDisplayCommand(e);
        }

        //-------------------------------------------------------------------------------
        public void ZoomToFitY_U()
        {
            // ZoomToFitY_I and ZoomToFitY_U differ only in picking ZoomToFitY or ZoomToFitY2,
            // matching the axis split of the SetYAxis pair.
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.ZoomToFitY2);
            scriptControl.LTDisplayCommand(e);
        }

        //-------------------------------------------------------------------------------
        public void TrackYMin(bool enable)
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.TrackYMin);
            // FeatureOn carries the switch state, so the same TrackYMin command serves both to
            // switch the feature on and to switch it off; TrackYMax works the same way.
            e.FeatureOn = enable;
            scriptControl.LTDisplayCommand(e);
        }

        //-------------------------------------------------------------------------------
        public void TrackYMax(bool enable)
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.TrackYMax);
            e.FeatureOn = enable;
            scriptControl.LTDisplayCommand(e);
        }
    }
}
