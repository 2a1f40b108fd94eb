/*
 * Runs a three-step alignment dialog (preparation, alignment, resistance test) against one
 * ControlR2 controller. Steps are panels switched by visibility, and almost every hardware call is
 * wrapped so an ExcRoboControl shows a message box instead of escaping. Jogging comes from arrow
 * or PageUp/PageDown keys and from the arrow check boxes, which all go to HandleMoveCommand (Fast:
 * continuous async move until release) or HandleStepCommand (other settings: one step now, then
 * one per StepTimer tick). The field pressedMoveKey ties a press to its release. Load needs Owner
 * set; entering step 2 turns on air cushion and light, and leaving it restores them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using RoboCtl;
using RoboPropDll;

namespace Roboocyte2
{
    public partial class DlgAlignmentWizard : Form
    {
        /// <summary>
        /// Shared hardware controller passed in by the caller; every movement, homing, resistance
        /// and pressure call in this dialog goes through it.
        /// </summary>
        private ControlR2            roboControl;
        /// <summary>
        /// Read only by SetConfigInfo, to show the plate name in step 1.
        /// </summary>
        private PlateSettings        plateSettings;

        /// <summary>
        /// The move key whose jog is running, or Keys.None when idle; mouse arrows store the key
        /// they map to. New key presses are ignored while it is set, and releases dispatch on it
        /// rather than on the released key.
        /// </summary>
        private Keys pressedMoveKey;

        /// <summary>
        /// The pressure value is shown as given; the LED starts green whatever that value is, and
        /// only the Check button re-evaluates it.
        /// </summary>
        public DlgAlignmentWizard(ControlR2 roboControl, PlateSettings plateSettings, int pressure)
        {
            InitializeComponent();

            this.roboControl        = roboControl;
            this.plateSettings		= plateSettings;

            // Example: pressure 4200 gives "4200 hPa".
            labelPressureValue.Text = pressure.ToString() + " hPa";
            pictureBoxPressureLED.Image = Properties.Resources.LEDgreen;
        }

        #region interface
        /// <summary>
        /// LayoutControls runs first because it hides steps 2 and 3 and stacks them before anything
        /// is shown; the speed toggles then mirror the stored settings so the first jog uses what
        /// the buttons display.
        /// </summary>
        private void DlgAlignmentWizard_Load(object sender, EventArgs e)
        {
            LayoutControls();
            SetConfigInfo();

            // set move buttons behaviour
            PropRobo.enSpeedSetting enCarrierSpeedSetting = roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting;
            // A setting other than Slow or Fast leaves both toggles unchecked; jogging then takes
            // the step path, since only Fast selects continuous moves.
            switch (enCarrierSpeedSetting)
            {
                case PropRobo.enSpeedSetting.Slow:
                    checkBoxCarrierMoveSlow.Checked = true;
                    checkBoxCarrierMoveFast.Checked = false;
                    break;

                case PropRobo.enSpeedSetting.Fast:
                    checkBoxCarrierMoveSlow.Checked = false;
                    checkBoxCarrierMoveFast.Checked = true;
                    break;
                }

            PropRobo.enSpeedSetting enZAxisSpeedSetting = roboControl.ZAxis.PropZAxis.SpeedSetting;
            switch (enZAxisSpeedSetting)
            {
                case PropRobo.enSpeedSetting.Slow:
                    checkBoxZAxisMoveSlow.Checked = true;
                    checkBoxZAxisMoveFast.Checked = false;
                    break;

                case PropRobo.enSpeedSetting.Fast:
                    checkBoxZAxisMoveSlow.Checked = false;
                    checkBoxZAxisMoveFast.Checked = true;
                    break;
                }

            // Replaces the designer's 500 ms, so the step repeat rate comes from the carrier
            // settings and applies to Z steps as well.
            StepTimer.Interval = roboControl.PlateCarrier.PropPlateCarrier.SingleStepMovementTimerInterval;

            // Not inside a try, unlike the later hardware calls; the position labels are filled
            // only after this returns.
            roboControl.Reference(false);
            UpdateXY();
            UpdateZ();
        }

        /// <summary>
        /// Owner must be set, since its size is read for centring. The designer places the three
        /// step panels side by side on a 1174-wide form; here they are stacked at step 1's place
        /// and the form is narrowed to one panel.
        /// </summary>
        private void LayoutControls()
        {
            panelAlignStep2.Visible = false;
            panelAlignStep3.Visible = false;

            // Width is set before Left so centring uses the new width. Example: owner 1024x768 and
            // height 417 give Top = 384 - 208 = 176 and Left = 512 - 178 = 334 (integer division);
            // StartPosition is Manual, so these values stay.
            this.Width = panelAlignStep2.Width;
            this.Top = Owner.Height / 2 - this.Height / 2;
            this.Left = Owner.Width / 2 - this.Width / 2;

            // Steps 2 and 3 take step 1's bounds and button positions, so switching steps does not
            // move the Next and Cancel buttons under the cursor.
            panelAlignStep2.Top = panelAlignStep1.Top;
            panelAlignStep2.Left = panelAlignStep1.Left;
            panelAlignStep2.Width = panelAlignStep1.Width;
            panelAlignStep2.Height = panelAlignStep1.Height;
            buttonAlign2Next.Left = buttonAlign1Next.Left;
            buttonAlign2Next.Top = buttonAlign1Next.Top;
            buttonAlign2Cancel.Left = buttonAlign1Cancel.Left;
            buttonAlign2Cancel.Top = buttonAlign1Cancel.Top;
            // Only Top is copied for the Back buttons; their Left stays at the designer value.
            buttonAlign2Back.Top = buttonAlign2Next.Top;

            panelAlignStep3.Top    = panelAlignStep1.Top;
            panelAlignStep3.Left   = panelAlignStep1.Left;
            panelAlignStep3.Width  = panelAlignStep1.Width;
            panelAlignStep3.Height = panelAlignStep1.Height;
            buttonAlign3Next.Left  = buttonAlign1Next.Left;
            buttonAlign3Next.Top   = buttonAlign1Next.Top;
            buttonAlign3Cancel.Left = buttonAlign1Cancel.Left;
            buttonAlign3Cancel.Top = buttonAlign1Cancel.Top;
            buttonAlign3Back.Top = buttonAlign2Next.Top;
			}

        private void SetConfigInfo()
        {
            textBoxPlateType.Text = plateSettings.Config.Plate;
            }

        /// <summary>
        /// The panel switch comes first, so step 2 is shown even when referencing Z fails.
        /// </summary>
        private void buttonAlign1Next_Click(object sender, EventArgs e)
        {
            labelAlignHeader.Text = "Alignment";
            panelAlignStep1.Visible = false;
            panelAlignStep2.Visible = true;
            panelAlignStep3.Visible = false;
            try
                {
                // A failed reference only shows an error; HandleAlignmentPanelEnter still runs and
                // starts the coarse move.
                roboControl.ZAxis.Reference(true);
                }
            catch (ExcRoboControl ex)
                {
                DisplayMovementError(ex.Message);
                }

            HandleAlignmentPanelEnter();
            }

        /// <summary>
        /// Undoes what HandleAlignmentPanelEnter turned on; the axes stay wherever jogging left
        /// them.
        /// </summary>
        private void buttonAlign2Back_Click(object sender, EventArgs e)
        {
            labelAlignHeader.Text = "Preparation";
            panelAlignStep1.Visible = true;
            panelAlignStep2.Visible = false;
            panelAlignStep3.Visible = false;

            HandleAlignmentPanelLeave();
            }

        private void buttonAlign2Next_Click(object sender, EventArgs e)
        {
            // Both calls sit outside any try, so if either throws, the header and panels stay on
            // step 2 and the air cushion and light are not reset.
            roboControl.SetAlignmentPositionXY();
            roboControl.SetAlignmentPositionZ();
            labelAlignHeader.Text = "Resistance Test";
            panelAlignStep1.Visible = false;
            panelAlignStep2.Visible = false;
            panelAlignStep3.Visible = true;

            HandleAlignmentPanelLeave();
            }

        /// <summary>
        /// This button's DialogResult is Cancel, so the dialog closes after this handler returns;
        /// homing errors are dropped so closing is not blocked. The Cancel buttons of steps 1 and 3
        /// have no handler and close without homing.
        /// </summary>
        private void buttonAlign2Cancel_Click(object sender, EventArgs e)
        {
            HandleAlignmentPanelLeave();

            // move to idle position
            try
            {
                roboControl.ZAxis.Home();
                roboControl.PlateCarrier.Home();
                }
            catch (ExcRoboControl)
                {
                }
            }

        private void buttonAlign3Back_Click(object sender, EventArgs e)
        {
            labelAlignHeader.Text = "Alignment";
            panelAlignStep1.Visible = false;
            panelAlignStep2.Visible = true;
            panelAlignStep3.Visible = false;

            HandleAlignmentPanelEnter();
            }

        /// <summary>
        /// Called on every entry to step 2 (from step 1 Next and step 3 Back). A throw at any call
        /// skips the rest, e.g. a failing AirCushion leaves the light off and no coarse move.
        /// </summary>
        private void HandleAlignmentPanelEnter()
        {
            // start moving to align position
            try
                {
                ActiveControl = groupBoxCarrierAlignment;
                // Cleared here and set back to true in HandleAlignmentPanelLeave, so each entry
                // should be matched by a leave. The air cushion turned on next is what lets arrow
                // keys move the carrier, as ProcessDialogKey checks IsAirCushionOn.
                roboControl.PlateCarrier.AirCushionOnOff = false;
                roboControl.PlateCarrier.AirCushion(true);
                roboControl.SetAxisLight(true);
                roboControl.MoveToCoarsePosition();
                UpdateXY();
                UpdateZ();
                }
            catch (ExcRoboControl e)
                {
                DisplayMovementError(e.Message);
                }
            }

        /// <summary>
        /// Errors are dropped so the step change or close that called this still goes ahead.
        /// </summary>
        private void HandleAlignmentPanelLeave()
        {
            // restart plate carrier timeout on air cushion / restart light timeout
            try
                {
                roboControl.PlateCarrier.AirCushionOnOff = true;
                roboControl.SetAxisLight(false);
                }
            catch (ExcRoboControl)
                {
                }
            }

        #endregion

        #region Electrode Resistance
        /// <summary>
        /// Toggle button: checked moves to the tube, unchecked homes Z. It is also called by the
        /// step 3 toggle, and reads the state of the box that was toggled.
        /// </summary>
        private void OnAlign1ResistancePosCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (((CheckBox)sender).Checked)
                {
                roboControl.MoveToTube();
                }
                else
                {
                    roboControl.ZHome();
                }
                UpdateZ();
            }
            catch (ExcRoboControl ex)
            {
                DisplayMovementError(ex.Message);
            }
        }

        private void OnButtonMeasureClick(object sender, EventArgs e)
        {
            MeasureResistance(textBoxResistance_I, textBoxResistance_U);
        }

        /// <summary>
        /// Shows both electrode resistances in the given boxes, for step 1 and step 3 alike.
        /// </summary>
        private void MeasureResistance(TextBox resistance_I, TextBox resistance_U)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                int nResistance_I = roboControl.GetResistance_I();
                resistance_I.Text = nResistance_I.ToString() + " kOhm";
                int nResistance_U = roboControl.GetResistance_U();
                resistance_U.Text = nResistance_U.ToString() + " kOhm";
                }
            catch (ExcRoboControl ex)
                {
                MessageBox.Show("Failed to get resistance value from amplifier.\nReason: " + ex.Message, "Amplifier Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                Cursor = Cursors.Default;
                }

        }
        #endregion

        #region Plate carrier and Z-axis movement

        /// <summary>
        /// Debug.WriteLine is compiled out of release builds, so this only traces in debug builds;
        /// "mm:ss:fff" is minutes, seconds and milliseconds, e.g. "07:42:135: text".
        /// </summary>
        private void DebugWriteSingleStepMovement(string msg)
        {
            Debug.WriteLine(DateTime.Now.ToString("mm:ss:fff") + ": " + msg);
            }

        /// <summary>
        /// Handles key presses only; releases arrive through OnKeyUp, which KeyPreview on this form
        /// makes possible. keyData includes modifiers, so Shift+Left matches no case and goes to
        /// the base handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // the conditions below are neccessary because the OnKeyUp event cannot be
            // used here because of the way the event propagation to the ProcessDialogKey
            // is done

            // handle key down events
            switch (keyData)
                {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    // Held keys repeat key-down messages; the pressedMoveKey check lets only the
                    // first one start a jog. Carrier keys also need the air cushion on.
                    if (roboControl.PlateCarrier.IsAirCushionOn() && pressedMoveKey == Keys.None)
                        {
                        DebugWriteSingleStepMovement("Dlg ProcessDialogKey:  " + keyData);
                        switch (roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting)
                            {
                            case PropRobo.enSpeedSetting.Fast:
                                HandleMoveCommand(keyData, true);
                                break;
                            default:
                                HandleStepCommand(keyData, true);
                                break;
                            }
                        }
                    // Arrow keys are consumed even when no jog starts, so they never move focus
                    // between controls, on whichever step panel is visible.
                    return true;
                }

                    // handle key down events
            if (keyData == Keys.PageUp || keyData == Keys.PageDown)
						{
                // Z keys need no air cushion, only that no other jog is running.
                if (pressedMoveKey == Keys.None)
                    {
                    DebugWriteSingleStepMovement("Dlg ProcessDialogKey:  " + keyData);
                    switch (roboControl.ZAxis.PropZAxis.SpeedSetting)
                        {
                        case PropRobo.enSpeedSetting.Fast:
                            HandleMoveCommand(keyData, true);
                            break;
                        default:
                            HandleStepCommand(keyData, true);
                            break;
                        }
                    }
                return true;
                }

            // All other keys keep the normal dialog handling, such as Escape and Enter.
            return base.ProcessDialogKey(keyData);
            }

        /// <summary>
        /// Any key release ends the running jog, not only the key that started it, because
        /// HandleKeyOrMouseUp works from pressedMoveKey; the base handler is called only when a jog
        /// was running.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
            {
            DebugWriteSingleStepMovement("Dlg OnKeyUp:  " + e.KeyCode);
            if (pressedMoveKey != Keys.None)
                {
                DebugWriteSingleStepMovement("Dlg OnKeyUp: move key " + e.KeyCode);
                HandleKeyOrMouseUp();
                base.OnKeyUp(e);
            }
            }

        /// <summary>
        /// Shared by key-up and mouse-up. With no jog running, pressedMoveKey is None, neither
        /// branch matches and nothing happens.
        /// </summary>
        private void HandleKeyOrMouseUp()
            {
                    // Handle key up events in carrier movement
            if ( pressedMoveKey == Keys.Left
                || pressedMoveKey == Keys.Right
                || pressedMoveKey == Keys.Up
                || pressedMoveKey == Keys.Down)
                {
                // The speed setting is read again at release, so the stop path matches the start
                // path only while the setting has not changed during the press.
                switch (roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting)
                    {
                    case PropRobo.enSpeedSetting.Fast:
                        HandleMoveCommand(pressedMoveKey, false);
                        break;
                    default:
                        HandleStepCommand(pressedMoveKey, false);
                        break;
                    }
                }
                    // Handle key up events in z-axis movement
            else if (pressedMoveKey == Keys.PageUp
                  || pressedMoveKey == Keys.PageDown)
                {
                switch (roboControl.ZAxis.PropZAxis.SpeedSetting)
                    {
                    case PropRobo.enSpeedSetting.Fast:
                        HandleMoveCommand(pressedMoveKey, false);
                        break;
                    default:
                        HandleStepCommand(pressedMoveKey, false);
                        break;
                    }
                }
            }

        /// <summary>
        /// Continuous mode: a press sets the matching arrow toggle and starts an async move that
        /// runs until the release stops that axis. pressedMoveKey is updated before the move call,
        /// so a later key press is ignored even if the call throws.
        /// </summary>
        private void HandleMoveCommand(Keys keyData, bool pressed)
            {
            // for both Carrier and Z-Axis
            MovementPosTimer.Enabled = pressed;

            // save move key and reset move keys
            if (pressed)
                pressedMoveKey = keyData;
            else
                pressedMoveKey = Keys.None;

            // toggle master move key buttons
            if (pressed)
                {
                    // handle movements of the carrier
                if (keyData == Keys.Left)
                    {
                    checkBoxCarrierMoveLeft.Checked = pressed;
                    roboControl.PlateCarrier.MoveAsyncLeft();
                    }
                else if (keyData == Keys.Right)
                    {
                    checkBoxCarrierMoveRight.Checked = pressed;
                    roboControl.PlateCarrier.MoveAsyncRight();
                    }
                else if (keyData == Keys.Up)
                    {
                    checkBoxCarrierMoveBack.Checked = pressed;
                    roboControl.PlateCarrier.MoveAsyncBack();
                    }
                else if (keyData == Keys.Down)
                    {
                    checkBoxCarrierMoveForth.Checked = pressed;
                    roboControl.PlateCarrier.MoveAsyncForth();
                    }
                    // handle movements of the injector mount
                else if (keyData == Keys.PageDown)
                    {
                    checkBoxZAxisMoveDown.Checked = pressed;
                    roboControl.ZAxis.MoveAsyncDown();
                    }
                else if (keyData == Keys.PageUp)
                    {
                    checkBoxZAxisMoveUp.Checked = pressed;
                    roboControl.ZAxis.MoveAsyncUp();
                    }
                }
            else
                {
                    // handle movements of the carrier
                if (keyData == Keys.Left)
                    {
                    checkBoxCarrierMoveLeft.Checked = pressed;
                    roboControl.PlateCarrier.StopAsyncMove();
                    }
                else if (keyData == Keys.Right)
                    {
                    checkBoxCarrierMoveRight.Checked = pressed;
                    roboControl.PlateCarrier.StopAsyncMove();
                    }
                else if (keyData == Keys.Up)
                    {
                    checkBoxCarrierMoveBack.Checked = pressed;
                    roboControl.PlateCarrier.StopAsyncMove();
                    }
                else if (keyData == Keys.Down)
                    {
                    checkBoxCarrierMoveForth.Checked = pressed;
                    roboControl.PlateCarrier.StopAsyncMove();
                    }
                    // handle movements of the injector mount
                else if (keyData == Keys.PageDown)
                    {
                    checkBoxZAxisMoveDown.Checked = pressed;
                    roboControl.ZAxis.StopAsyncMove();
                    }
                else if (keyData == Keys.PageUp)
                    {
                    checkBoxZAxisMoveUp.Checked = pressed;
                    roboControl.ZAxis.StopAsyncMove();
                    }

                // In this mode the position labels are refreshed only once, after the stop.
                UpdateXY();
                UpdateZ();
                }
            }

        /// <summary>
        /// Step mode for both axes. On release pressedMoveKey is cleared before the direct tick
        /// call, so that call makes no step and only refreshes the positions; e.g. releasing Left
        /// stops the timer, unchecks the left arrow, then updates the labels.
        /// </summary>
        private void HandleStepCommand(Keys keyData, bool pressed)
            {
            // save move key or reset move keys
            if (pressed)
                pressedMoveKey = keyData;
            else
                pressedMoveKey = Keys.None;

            // toggle master move key buttons
                    // handle movements of the carrier
            if (keyData == Keys.Left)
                checkBoxCarrierMoveLeft.Checked = pressed;
            else if (keyData == Keys.Right)
                checkBoxCarrierMoveRight.Checked = pressed;
            else if (keyData == Keys.Up)
                checkBoxCarrierMoveBack.Checked = pressed;
            else if (keyData == Keys.Down)
                checkBoxCarrierMoveForth.Checked = pressed;
                    // handle movements of the injector mount
            else if (keyData == Keys.PageDown)
                checkBoxZAxisMoveDown.Checked = pressed;
            else if (keyData == Keys.PageUp)
                checkBoxZAxisMoveUp.Checked = pressed;

            // make move and set timers
            // Enabled before the first step is made by the direct call, so a failed step leaves
            // it stopped; the timer's first step comes about one interval later.
            StepTimer.Enabled = pressed;
            // On press this is the first step, made at once. Example: with a 500 ms interval and
            // Left held 1.2 s, steps happen at about 0, 500 and 1000 ms, three in all.
            OnStepTimerTick(null, null);
            }

        #region Timer callbacks

        private void OnMovementPosTimerTick(object sender, EventArgs e)
            {
            UpdateXY();
            UpdateZ();
            }

        /// <summary>
        /// Makes one step in the direction of pressedMoveKey, so it does nothing but refresh the
        /// labels when no key is set.
        /// </summary>
        private void OnStepTimerTick(object sender, EventArgs e)
            {
            try
                {
                    // handle movements of the carrier
                if (pressedMoveKey == Keys.Left)
                    roboControl.PlateCarrier.StepLeft();
                else if (pressedMoveKey == Keys.Right)
                    roboControl.PlateCarrier.StepRight();
                else if (pressedMoveKey == Keys.Up)
                    roboControl.PlateCarrier.StepBack();
                else if (pressedMoveKey == Keys.Down)
                    roboControl.PlateCarrier.StepForth();
                    // handle movements of the injector mount
                else if (pressedMoveKey == Keys.PageUp)
                    roboControl.ZAxis.StepUp();
                else if (pressedMoveKey == Keys.PageDown)
                    roboControl.ZAxis.StepDown();

                UpdateXY();
                UpdateZ();
                }
            catch (ExcRoboControl ex)
                {
                    // makes sure that the buttons ui is consistent
                StepTimer.Enabled = false;
                // pressedMoveKey is left as it is here, so further key presses stay ignored until
                // the next key or mouse release clears it.
                if      (pressedMoveKey == Keys.Left)  checkBoxCarrierMoveLeft.Checked  = false;
                else if (pressedMoveKey == Keys.Right) checkBoxCarrierMoveRight.Checked = false;
                else if (pressedMoveKey == Keys.Up)    checkBoxCarrierMoveBack.Checked  = false;
                else if (pressedMoveKey == Keys.Down)  checkBoxCarrierMoveForth.Checked = false;
                else if (pressedMoveKey == Keys.PageDown)  checkBoxZAxisMoveDown.Checked = false;
                else if (pressedMoveKey == Keys.PageUp)  checkBoxZAxisMoveUp.Checked = false;

                DisplayMovementError(ex.Message);
                }
            }
        #endregion

        private void DisplayMovementError(string msg)
            {
            MessageBox.Show(msg, "Movement Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        /// <summary>
        /// Positions are shown in µm, as read from the controller; a read error shows a box and
        /// leaves the old label text.
        /// </summary>
        private void UpdateXY()
            {
            try
                {
                labelCarrierPositionX.Text = "X = " + roboControl.PlateCarrier.CurrentPosition.X.ToString() + " µm";
                labelCarrierPositionY.Text = "Y = " + roboControl.PlateCarrier.CurrentPosition.Y.ToString() + " µm";
                }
            catch (ExcRoboControl e)
                {
                MessageBox.Show("Error getting position:\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        private void UpdateZ()
            {
            try
                {
                labelZAxisPosition.Text = "Z = " + roboControl.ZAxis.CurrentPosition.ToString() + " µm";
                }
            catch (ExcRoboControl e)
                {
                MessageBox.Show("Error getting position:\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        #endregion

        #region MovementButtons

        /// <summary>
        /// Both axes are homed first, Z before the carrier, and only then is Z sent to the probe
        /// change position; a failure at any call skips the following ones.
        /// </summary>
        private void buttonMoveToChangeProbe_Click(object sender, EventArgs e)
			{
			try
                {
                roboControl.ZAxis.Home();
                roboControl.PlateCarrier.Home();
                roboControl.ZAxis.MoveToChangeProbePos();
                UpdateZ();
                }
            catch (ExcRoboControl ex)
                {
                DisplayMovementError(ex.Message);
                }
			}

        /// <summary>
        /// The labels are refreshed only when the move succeeds.
        /// </summary>
        private void buttonMoveToChangePlatePos_Click(object sender, EventArgs e)
        {
            try
            {
                roboControl.MoveToChangePlatePosition();
                UpdateXY();
                UpdateZ();
            }
            catch (ExcRoboControl ex)
            {
                DisplayMovementError(ex.Message);
            }
        }

        /// <summary>
        /// The check box toggles itself on click before this runs; setting both boxes here makes
        /// the pair act like radio buttons, so clicking the checked one leaves it checked. The new
        /// setting is read on the next press.
        /// </summary>
        private void OnCarrierMoveSlowClick(object sender, EventArgs e)
        {
            checkBoxCarrierMoveSlow.Checked = true;
            checkBoxCarrierMoveFast.Checked = false;
            roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting = PropRobo.enSpeedSetting.Slow;
        }

        private void OnCarrierMoveFastClick(object sender, EventArgs e)
        {
            checkBoxCarrierMoveFast.Checked = true;
            checkBoxCarrierMoveSlow.Checked = false;
            roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting = PropRobo.enSpeedSetting.Fast;
        }

        /// <summary>
        /// Same radio-button behaviour for the Z axis pair, stored in the Z axis settings.
        /// </summary>
        private void checkBoxZAxisMoveSlow_Click(object sender, EventArgs e)
        {
            checkBoxZAxisMoveSlow.Checked = true;
            checkBoxZAxisMoveFast.Checked = false;
            roboControl.ZAxis.PropZAxis.SpeedSetting = PropRobo.enSpeedSetting.Slow;
        }

        private void checkBoxZAxisMoveFast_Click(object sender, EventArgs e)
        {
            checkBoxZAxisMoveFast.Checked = true;
            checkBoxZAxisMoveSlow.Checked = false;
            roboControl.ZAxis.PropZAxis.SpeedSetting = PropRobo.enSpeedSetting.Fast;
        }
        #endregion

        #region Authorization: Automatic, Adjustment
        // Handle mouse interaction

        private void HandleMouseClickMovement(MouseEventArgs e, Keys keys, bool pressed, PropRobo.enSpeedSetting speedSetting)
            {
            // Only the left button jogs. The speed setting is used only on press; on release the
            // key argument is unused and the stop follows pressedMoveKey.
            if (e.Button == MouseButtons.Left)
                {
                if (pressed)
                    {
                    switch (speedSetting)
                        {
                        case PropRobo.enSpeedSetting.Fast:
                            HandleMoveCommand(keys, true);
                            break;
                        default:
                            HandleStepCommand(keys, true);
                            break;
                        }
                    }
                else
                    HandleKeyOrMouseUp();
                }
            }

        /// <summary>
        /// Each arrow maps to the key its keyboard twin uses (Back to Up, Forth to Down, Z Up to
        /// PageUp, Z Down to PageDown), so mouse and keyboard share the same move and step code.
        /// </summary>
        private void OnCarrierMoveLeftMouseDown(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveLeftMouseDown");
            HandleMouseClickMovement(e, Keys.Left, true, roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting);
            }

        private void OnCarrierMoveLeftMouseUp(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveLeftMouseUp");
            HandleMouseClickMovement(e, Keys.Left, false, roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting);
            }

        private void OnCarrierMoveBackMouseDown(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveBackMouseDown");
            HandleMouseClickMovement(e, Keys.Up, true, roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting);
            }

        private void OnCarrierMoveBackMouseUp(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveBackMouseUp");
            HandleMouseClickMovement(e, Keys.Up, false, roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting);
            }

        private void OnCarrierMoveRightMouseDown(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveRightMouseDown");
            HandleMouseClickMovement(e, Keys.Right, true, roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting);
            }

        private void OnCarrierMoveRightMouseUp(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveRightMouseUp");
            HandleMouseClickMovement(e, Keys.Right, false, roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting);
            }

        private void OnCarrierMoveForthMouseDown(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveForthMouseDown");
            HandleMouseClickMovement(e, Keys.Down, true, roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting);
            }

        private void OnCarrierMoveForthMouseUp(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveForthMouseUp");
            HandleMouseClickMovement(e, Keys.Down, false, roboControl.PlateCarrier.PropPlateCarrier.SpeedSetting);
            }

        private void OnZAxisMoveUpMouseDown(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxInjectorMountMoveUpMouseDown");
            HandleMouseClickMovement(e, Keys.PageUp, true, roboControl.ZAxis.PropZAxis.SpeedSetting);
            }

        private void OnZAxisMoveUpMouseUp(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxInjectorMountMoveUpMouseUp");
            HandleMouseClickMovement(e, Keys.PageUp, false, roboControl.ZAxis.PropZAxis.SpeedSetting);
            }

        private void OnZAxisMoveDownMouseDown(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxInjectorMountMoveDownMouseDown");
            HandleMouseClickMovement(e, Keys.PageDown, true, roboControl.ZAxis.PropZAxis.SpeedSetting);
            }

        private void OnZAxisMoveDownMouseUp(object sender, MouseEventArgs e)
            {
            DebugWriteSingleStepMovement("OnCheckBoxInjectorMountMoveUpMouseUp");
            HandleMouseClickMovement(e, Keys.PageDown, false, roboControl.ZAxis.PropZAxis.SpeedSetting);
            }
        #endregion

        /// <summary>
        /// Z is homed before the carrier here as in every homing sequence in this dialog; labels
        /// update only if both succeed.
        /// </summary>
        private void buttonMoveToHomePos_Click(object sender, EventArgs e)
        {
            try
            {
                roboControl.ZAxis.Home();
                roboControl.PlateCarrier.Home();
                UpdateZ();
                UpdateXY();
            }
            catch (ExcRoboControl ex)
            {
                DisplayMovementError(ex.Message);
            }
        }

       /// <summary>
       /// Close is reached only after both homes succeed; on failure the dialog stays open on step
       /// 3. No DialogResult is set by this handler.
       /// </summary>
       private void buttonAlign3Next_Click(object sender, EventArgs e)
        {
            try
            {
                roboControl.ZAxis.Home();
                roboControl.PlateCarrier.Home();
                Close();
            }
            catch (ExcRoboControl ex)
            {
                DisplayMovementError(ex.Message);
            }
            }
        #region Electrode Resistance Align_3
        /// <summary>
        /// The step 3 box is passed on as sender, so the shared handler reads this box's state, not
        /// step 1's.
        /// </summary>
        private void OnAlign3ResistancePosCheckedChanged(object sender, EventArgs e)
        {
            OnAlign1ResistancePosCheckedChanged(sender, e);
        }

        private void OnButtonAlign3MeasureClick(object sender, EventArgs e)
        {
            MeasureResistance(textBoxAlign3Resistance_I, textBoxAlign3Resistance_U);
        }
        #endregion

        #region Air Pressure
        /// <summary>
        /// nValue and bRes keep their start values when the call throws before returning, so after
        /// the error box the label shows "0 hPa" and the LED turns red.
        /// </summary>
        private void OnButtonPressureCheckClick(object sender, EventArgs e)
        {
            int nValue = 0;
            Boolean bRes = false;

            try
            {
                bRes = roboControl.PlateCarrier.GetAirPressure(out nValue);
            }
            catch (ExcRoboControl ex)
            {
                DisplayMovementError(ex.Message);
            }

            // Example: a reading of 4500 with a true result gives "4500 hPa" and a green LED; a
            // false result shows the same number with a red LED.
            labelPressureValue.Text = nValue.ToString() + " hPa";
            if (bRes == true)
            {
                pictureBoxPressureLED.Image = Properties.Resources.LEDgreen;
            }
            else
            {
                pictureBoxPressureLED.Image = Properties.Resources.LEDred;
            }
        }
        #endregion
    }
}
