/*
 * Turns script calls into commands for the recording display, routing each through the script
 * control's DisplayCommand rather than the LTDisplayCommand path used for the control display.
 * Each method builds one DisplayEventArgs, scales axis limits where given and sends it at once.
 * The only input check is in SetMode, which logs an error through the logger for modes it does not
 * handle. The enum lists the modes a script passes in as integers.
 */
using Roboocyte2;
using System;

namespace RoboScript
{
    public enum enDisplayMode { Single, Overlay, Concatenate };

    public class ScriptObjectRecDisplay
    {
        private RoboScriptControlBase scriptControl;
        private RoboLogger            logger;

        //=================================================================================
        public ScriptObjectRecDisplay(RoboScriptControlBase scriptControl, RoboLogger logger)
        {
            this.scriptControl = scriptControl;
            this.logger = logger;
        }

        //=================================================================================
        //	API
        //=================================================================================

        public void SetMode(int displayMode)
        {
            // The int is cast without a range check, so any value becomes some enDisplayMode,
            // named or not, and goes to the else branch unless it is 0 or 1.
            enDisplayMode displayCommand = (enDisplayMode)displayMode;

            if (displayCommand == enDisplayMode.Single)//detach
            {
                RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.Single);
                scriptControl.DisplayCommand(e);
            }
            else if (displayCommand == enDisplayMode.Overlay)                      //attach overlay
            {
                RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.Overlay);
                scriptControl.DisplayCommand(e);
            }
            else
            {
                // Concatenate (2) also reaches this branch, as do negative and out-of-range
                // values; no command is sent then, only the error is logged.
                logger.LogLine(enLogSource.Script, "Unknown display mode", RoboCtl.EnSeverity.Error);
            }
        }
        //-------------------------------------------------------------------------------

        public void Clear()
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.RemoveTraces);
            scriptControl.DisplayCommand(e);
        }

        public void SetXAxis(int min, int max)
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.SetXAxis);
            // SetXAxis(1, 4) gives Min 1000000 and Max 4000000, the same values
            // SetXAxisMilliSec(1000, 4000) produces, so both methods fill one scale; here
            // arguments beyond about ±2147 exceed the int range.
            e.Min = min * 1000000;
            e.Max = max * 1000000;
            scriptControl.DisplayCommand(e);
        }

        public void SetXAxisMilliSec(int min, int max)
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.SetXAxis);
            // The factor is 1000 instead of 1000000, so this variant takes arguments a thousand
            // times larger and stays within int range up to about ±2147483.
            e.Min = min * 1000;
            e.Max = max * 1000;
            scriptControl.DisplayCommand(e);
        }

        public void SetYAxis(int min, int max)
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.SetYAxis);
            // SetYAxis(-1, 1) sends Min -10000 and Max 10000; this display uses a single Y axis
            // command, unlike the control display with its second axis.
            e.Min = min * 10000;
            e.Max = max * 10000;
            scriptControl.DisplayCommand(e);
        }

        public void ZoomToFitX()
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.ZoomToFitX);
            scriptControl.DisplayCommand(e);
        }

        public void ZoomToFitY()
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.ZoomToFitY);
            scriptControl.DisplayCommand(e);
        }

        public void TrackYMin(bool enable)
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.TrackYMin);
            e.FeatureOn = enable;
            scriptControl.DisplayCommand(e);
        }

        public void TrackYMax(bool enable)
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.TrackYMax);
            e.FeatureOn = enable;
            scriptControl.DisplayCommand(e);
        }

        public void ShowTraceMarkers()
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.ShowMarker);
            // ShowTraceMarkers and HideTraceMarkers send the same ShowMarker command and differ
            // only in FeatureOn, true here and false in HideTraceMarkers.
            e.FeatureOn = true;
            scriptControl.DisplayCommand(e);
        }

        public void HideTraceMarkers()
        {
            RoboScriptControlBase.DisplayEventArgs e = new RoboScriptControlBase.DisplayEventArgs(RoboScriptControlBase.enDisplayCommand.ShowMarker);
            e.FeatureOn = false;
            scriptControl.DisplayCommand(e);
        }
    }
}
