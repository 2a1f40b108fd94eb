/*
 * Drives the manual-mode dialog's movement and IV-protocol controls. Key or mouse press commands
 * set pressedMoveKey, and the StepTimer tick turns it into single steps of the plate carrier or Z
 * axis. After moves, UpdateXY, UpdateZ and UpdateAirCushion refresh the labels and controls, and
 * ExcRoboControl failures are shown through DisplayMovementError. A voltage step protocol is
 * loaded from file into stepProtocol; Apply turns it into realtime tables, switches the amplifier
 * to voltage clamp, starts the IV protocol and hands recording to a background worker, with
 * voltageStepProtocolRunning blocking a second start. Closing resets the amplifier, homes the
 * hardware and stops the Gilson pump when one is configured.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RoboCtl;
using RoboPropDll;
namespace Roboocyte2
{
	/// <summary>
	/// ManualModeDlg allows initiation, control and termination of Ephys experiments
	/// </summary>
	internal partial class DlgManualMode : Form, IDataEvents
	{
		#region event handlers

		/// <summary>
		/// Starts or stops stepwise movement for one key. pressedMoveKey is the state shared with
		/// OnStepTimerTick, which reads it on every tick to pick the axis and direction.
		/// </summary>
		private void HandleStepCommand(Keys keyData, bool pressed)
		{
			// Step commands are ignored while MovementPosTimer is enabled. That timer only
			// refreshes positions, so nothing changes until it is disabled again.
			if (MovementPosTimer.Enabled)
				return;
			
			// A release stores Keys.None. Later ticks then take no step and only refresh the
			// position labels.
			pressedMoveKey = pressed ? keyData : Keys.None;
			
			// The matching checkbox follows the press state, so a keyboard press shows the same
			// button state as a mouse press. A key outside these six changes no checkbox, and the
			// tick switch ignores it.
			if (keyData == Keys.Left)
			{
				checkBoxCarrierMoveLeft.Checked = pressed;
			}
			else if (keyData == Keys.Right)
			{
				checkBoxCarrierMoveRight.Checked = pressed;
			}
			else if (keyData == Keys.Up)
			{
				checkBoxCarrierMoveBack.Checked = pressed;
			}
			else if (keyData == Keys.Down)
			{
				checkBoxCarrierMoveForth.Checked = pressed;
			}
			else if (keyData == Keys.PageDown)
			{
				checkBoxZAxisMoveDown.Checked = pressed;
			}
			else if (keyData == Keys.PageUp)
			{
				checkBoxZAxisMoveUp.Checked = pressed;
			}
			// Take one step at once, so a short press or click moves the axis one step even if the
			// timer never fires. This runs after the timer is enabled or disabled, so a failed step
			// leaves it stopped, and a release also leads to a tick, which does nothing because
			// pressedMoveKey is already Keys.None.
			StepTimer.Enabled = pressed;
			OnStepTimerTick(null, null);
		}

		/// <summary>
		/// Only refreshes the X, Y and Z labels on each tick; it never moves an axis.
		/// </summary>
		private void OnMovementPosTimerTick(object sender, EventArgs e)
		{
			UpdateXY();
			UpdateZ();
		}

		/// <summary>
		/// Takes one step in the direction held in pressedMoveKey, then rereads the positions. It
		/// runs on every StepTimer tick and once directly from HandleStepCommand.
		/// </summary>
		private void OnStepTimerTick(object sender, EventArgs e)
		{
			try
			{
				// For Keys.None or any other key, no case matches, so the tick only updates the
				// labels.
				switch (pressedMoveKey)
				{
					case Keys.Left:
						((ModulPlateCarrier)roboControl.PlateCarrier).StepLeft();
						break;
					case Keys.Right:
						((ModulPlateCarrier)roboControl.PlateCarrier).StepRight();
						break;
					case Keys.Up:
						((ModulPlateCarrier)roboControl.PlateCarrier).StepBack();
						break;
					case Keys.Down:
						((ModulPlateCarrier)roboControl.PlateCarrier).StepForth();
						break;
					case Keys.PageUp:
						((ModulZAxis)roboControl.ZAxis).StepUp();
						break;
					case Keys.PageDown:
						((ModulZAxis)roboControl.ZAxis).StepDown();
						break;
				}

				UpdateXY();
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				// On a movement failure the timer stops and the checkbox for the key that failed
				// is cleared. Without this, repeated ticks would retry the failing step and show
				// an error on each one. pressedMoveKey itself is left unchanged.
				StepTimer.Enabled = false;
				if (pressedMoveKey == Keys.Left)
				{
					checkBoxCarrierMoveLeft.Checked = false;
				}
				else if (pressedMoveKey == Keys.Right)
				{
					checkBoxCarrierMoveRight.Checked = false;
				}
				else if (pressedMoveKey == Keys.Up)
				{
					checkBoxCarrierMoveBack.Checked = false;
				}
				else if (pressedMoveKey == Keys.Down)
				{
					checkBoxCarrierMoveForth.Checked = false;
				}
				else if (pressedMoveKey == Keys.PageDown)
				{
					checkBoxZAxisMoveDown.Checked = false;
				}
				else if (pressedMoveKey == Keys.PageUp)
				{
					checkBoxZAxisMoveUp.Checked = false;
				}

				DisplayMovementError(ex.Message);
			}
		}

		/// <summary>
		/// Routes a mouse press on a movement control. Only the left button acts. A press with the
		/// Fast setting goes to HandleMoveCommand, and any other setting (Slow) goes to stepwise
		/// HandleStepCommand.
		/// </summary>
		private void HandleMouseClickMovement(
			MouseEventArgs e, 
			Keys keys, 
			bool pressed, 
			PropRobo.enSpeedSetting speedSetting)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (pressed)
				{
					if (speedSetting == PropRobo.enSpeedSetting.Fast)
					{
						HandleMoveCommand(keys, true);
					}
					else
					{
						HandleStepCommand(keys, true);
					}
				}
				else
				{
					// A release always goes to HandleKeyOrMouseUp, whatever the speed setting, so
					// ending a move does not depend on which path started it.
					HandleKeyOrMouseUp();
				}
			}
		}

		#region move carrier

		/// <summary>
		/// The carrier mouse handlers map each direction to the same key the keyboard uses: forth
		/// to Down, back to Up, left to Left, right to Right. They read the carrier's current
		/// SpeedSetting at each event.
		/// </summary>
		private void OnMmCarrierMoveForthMouseDown(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveForthMouseDown");
			HandleMouseClickMovement(e, Keys.Down, true, ((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting);
		}

		private void OnMmCarrierMoveForthMouseUp(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveForthMouseUp");
			HandleMouseClickMovement(e, Keys.Down, false, ((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting);
		}

		private void OnMmCarrierMoveLeftMouseDown(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveLeftMouseDown");
			HandleMouseClickMovement(e, Keys.Left, true, ((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting);
		}

		private void OnMmCarrierMoveLeftMouseUp(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveLeftMouseUp");
			HandleMouseClickMovement(e, Keys.Left, false, ((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting);
		}

		private void OnMmCarrierMoveRightMouseDown(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveRightMouseDown");
			HandleMouseClickMovement(e, Keys.Right, true, ((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting);
		}

		private void OnMmCarrierMoveRightMouseUp(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveRightMouseUp");
			HandleMouseClickMovement(e, Keys.Right, false, ((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting);
		}

		private void OnMmCarrierMoveBackMouseDown(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveBackMouseDown");
			HandleMouseClickMovement(e, Keys.Up, true, ((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting);
		}

		private void OnMmCarrierMoveBackMouseUp(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxCarrierMoveBackMouseUp");
			HandleMouseClickMovement(e, Keys.Up, false, ((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting);
		}

		/// <summary>
		/// The Slow and Fast checkboxes act as a pair: one is checked, the other cleared, and the
		/// carrier's SpeedSetting is set to match. Later mouse presses read that setting to choose
		/// stepping or continuous movement.
		/// </summary>
		private void OnMmCarrierMoveSlowClicked(object sender, EventArgs e)
		{
			checkBoxCarrierMoveSlow.Checked = true;
			checkBoxCarrierMoveFast.Checked = false;
			((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting = PropRobo.enSpeedSetting.Slow;
		}

		private void OnMmCarrierMoveFastClicked(object sender, EventArgs e)
		{
			checkBoxCarrierMoveFast.Checked = true;
			checkBoxCarrierMoveSlow.Checked = false;
			((ModulPlateCarrier)roboControl.PlateCarrier).PropPlateCarrier.SpeedSetting = PropRobo.enSpeedSetting.Fast;
		}

		private void OnMmCarrierAirCushionClicked(object sender, EventArgs e)
		{
			try
			{
				checkBoxCarrierAirCrushion.Checked = !checkBoxCarrierAirCrushion.Checked;
				((ModulPlateCarrier)roboControl.PlateCarrier).AirCushionOnOff = !checkBoxCarrierAirCrushion.Checked;
                ((ModulPlateCarrier)roboControl.PlateCarrier).AirCushion(checkBoxCarrierAirCrushion.Checked);
				// Rereads the air cushion state from the carrier, so the checkbox and the carrier
				// movement controls end up matching IsAirCushionOn rather than the toggle above.
				UpdateAirCushion();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		/// <summary>
		/// The Z axis is homed before the carrier is referenced. If homing throws, the carrier does
		/// not move, and the error is shown.
		/// </summary>
		private void OnMmCarrierReferenceClicked(object sender, EventArgs e)
		{
			try
			{
				((ModulZAxis)roboControl.ZAxis).Home();
                
				((ModulPlateCarrier)roboControl.PlateCarrier).Reference(true);

				UpdateAirCushion();
				UpdateXY();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		private void OnMmCarrierHomeClicked(object sender, EventArgs e)
		{
			try
			{
				((ModulZAxis)roboControl.ZAxis).Home();

				((ModulPlateCarrier)roboControl.PlateCarrier).Home();

				UpdateAirCushion();
				UpdateXY();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		/// <summary>
		/// The park and tube moves go through roboControl as a whole; only the carrier-side labels
		/// and the air cushion state are refreshed afterwards.
		/// </summary>
		private void OnMmCarrierParkPosClick(object sender, EventArgs e)
		{
			try
			{
				roboControl.MoveToParkPos();
				UpdateAirCushion();
				UpdateXY();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		private void ButtonCarrierTubeClick(object sender, EventArgs e)
		{
			try
			{
				roboControl.MoveToTube();
				UpdateAirCushion();
				UpdateXY();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		private void OnMMCarrierWellClicked(object sender, EventArgs e)
		{
			try
			{
				((ModulZAxis)roboControl.ZAxis).Home();

				// The target well is the text of the selected combo box item. It is passed as a
				// name to MoveToWell after the Z axis has been homed.
				string well = comboBoxCarrierMoveToWell.SelectedItem.ToString();
				((ModulPlateCarrier)roboControl.PlateCarrier).MoveToWell(well);

				UpdateAirCushion();
				UpdateXY();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		#endregion move carrier

		#region move zaxis

		/// <summary>
		/// Same Slow/Fast pairing as the carrier, applied to the Z axis SpeedSetting, which the Z
		/// mouse handlers read.
		/// </summary>
		private void OnMmzAxisMoveSlowClicked(object sender, EventArgs e)
		{
			checkZAxisMoveSlow.Checked = true;
			checkZAxisMoveFast.Checked = false;
			((ModulZAxis)roboControl.ZAxis).PropZAxis.SpeedSetting = PropRobo.enSpeedSetting.Slow;
		}

		private void OnMmzAxisMoveFastClicked(object sender, EventArgs e)
		{
			checkZAxisMoveFast.Checked = true;
			checkZAxisMoveSlow.Checked = false;
			((ModulZAxis)roboControl.ZAxis).PropZAxis.SpeedSetting = PropRobo.enSpeedSetting.Fast;
		}

		private void OnMmzAxisReferenceClicked(object sender, EventArgs e)
		{
			try
			{
				((ModulZAxis)roboControl.ZAxis).Reference(true);
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		private void OnMmzAxisHomeClicked(object sender, EventArgs e)
		{
			try
			{
				((ModulZAxis)roboControl.ZAxis).Home();
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		private void OnMmzAxisParkPosClicked(object sender, EventArgs e)
		{
			try
			{
				// These Z targets are called on roboControl.ZAxis without the ModulZAxis cast.
				// Each one refreshes only the Z labels afterwards.
				roboControl.ZAxis.MoveToParkPos();
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		private void OnMmzAxisLiquidClicked(object sender, EventArgs e)
		{
			try
			{
				roboControl.ZAxis.MoveToLiquid();

				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		private void OnMmzAxisOocyteClicked(object sender, EventArgs e)
		{
			try
			{
				roboControl.ZAxis.MoveToOocyte();

				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		private void OnMmzAxisTubeClicked(object sender, EventArgs e)
		{
			try
			{
				roboControl.ZAxis.MoveToTubePos();

				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		/// <summary>
		/// Z up maps to Keys.PageUp and down to Keys.PageDown, matching HandleStepCommand and
		/// OnStepTimerTick.
		/// </summary>
		private void OnMmzAxisMoveUpMouseDown(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxInjectorMountMoveUpMouseDown");
			HandleMouseClickMovement(e, Keys.PageUp, true, ((ModulZAxis)roboControl.ZAxis).PropZAxis.SpeedSetting);
		}

		private void OnMmzAxisMoveUpMouseUp(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxInjectorMountMoveUpMouseUp");
			HandleMouseClickMovement(e, Keys.PageUp, false, ((ModulZAxis)roboControl.ZAxis).PropZAxis.SpeedSetting);
		}

		private void OnMmzAxisMoveDownMouseDown(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxInjectorMountMoveDownMouseDown");
			HandleMouseClickMovement(e, Keys.PageDown, true, ((ModulZAxis)roboControl.ZAxis).PropZAxis.SpeedSetting);
		}

		private void OnMmzAxisMoveDownMouseUp(object sender, MouseEventArgs e)
		{
			DebugWriteSingleStepMovement("OnCheckBoxInjectorMountMoveUpMouseUp");
			HandleMouseClickMovement(e, Keys.PageDown, false, ((ModulZAxis)roboControl.ZAxis).PropZAxis.SpeedSetting);
		}

		#endregion move zaxis

		#endregion event handlers

		/// <summary>
		/// The global buttons move through roboControl and then refresh the air cushion, XY and Z
		/// displays. The refresh is skipped when the move throws.
		/// </summary>
		private void OnButtonGlobalCoarsePositionClicked(object sender, EventArgs e)
		{
			try
			{
				roboControl.MoveToCoarsePosition();

				UpdateAirCushion();
				UpdateXY();
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		private void OnButtonGlobalSetAlignmentClicked(object sender, EventArgs e)
		{
			try
			{
				// Alignment is set for XY first and then for Z. If the XY call throws, the Z
				// alignment is not set.
				roboControl.SetAlignmentPositionXY();
				roboControl.SetAlignmentPositionZ();

				UpdateXY();
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}

		/// <summary>
		/// The Z axis is referenced before the carrier, so a Z failure leaves the carrier
		/// unreferenced.
		/// </summary>
		private void OnButtonGlobalReferenceClicked(object sender, EventArgs e)
		{
			try
			{
				((ModulZAxis)roboControl.ZAxis).Reference(true);
                ((ModulZAxis)roboControl.ZAxis).Reference(true);
				((ModulPlateCarrier)roboControl.PlateCarrier).Reference(true);

				UpdateAirCushion();
				UpdateXY();
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}
		
		private void OnButtonGlobalChangePlateClicked(object sender, EventArgs e)
		{
			try
			{
				roboControl.MoveToChangePlatePosition();

				UpdateAirCushion();
				UpdateXY();
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}
		
		private void OnButtonGlobalChangeHead(object sender, EventArgs e)
		{
			try
			{
				roboControl.MoveToChangeProbePosition();

				UpdateAirCushion();
				UpdateXY();
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}
		
		private void OnButtonGlobalHome(object sender, EventArgs e)
		{
			try
			{
				roboControl.Home();

				UpdateAirCushion();
				UpdateXY();
				UpdateZ();
			}
			catch (ExcRoboControl ex)
			{
				DisplayMovementError(ex.Message);
			}
		}
		
		/// <summary>
		/// Reads the air pressure and shows it with a connection LED. A read error is shown in a
		/// message box but does not stop the display update below.
		/// </summary>
		private void OnPressureClicked(object sender, EventArgs e)
		{
			int pressureValue = 0;
			bool connected = false;
			try
			{
                connected = ((ModulPlateCarrier)roboControl.PlateCarrier).GetAirPressure(out pressureValue);
			}
			catch (ExcRoboControl ex)
			{
				MessageBox.Show(ex.Message, "Error",  MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// After a failed read, the label shows whatever pressureValue holds (0 if the call
			// never set it). connected stays false, so the LED turns red.
			labelPressureValue.Text = pressureValue.ToString() + " hPa";
			if (connected)
			{
				pictureBoxPressureLED.Image = Roboocyte2.Properties.Resources.LEDgreen;
			}
			else
			{
				pictureBoxPressureLED.Image = Roboocyte2.Properties.Resources.LEDred;
			}
		}

		/// <summary>
		/// Position read errors are caught here and shown. Callers in a try block therefore
		/// continue after a failed read instead of reporting it as a movement error.
		/// </summary>
		private void UpdateXY()
		{
			try
			{
				labelCarrierPositionX.Text = "X = " + ((ModulPlateCarrier)roboControl.PlateCarrier).CurrentPosition.X.ToString() + " µm";
				labelCarrierPositionY.Text = "Y = " + ((ModulPlateCarrier)roboControl.PlateCarrier).CurrentPosition.Y.ToString() + " µm";
			}
			catch (ExcRoboControl ex)
			{
				MessageBox.Show("Error getting position:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void UpdateZ()
		{
			try
			{
				labelZAxisPosition.Text = "Z = " + ((ModulZAxis)roboControl.ZAxis).CurrentPosition.ToString() + " µm";
				// The impalement label shows the same Z value as the main Z label, without the
				// prefix.
				labelZAxisPositionImpalement.Text = ((ModulZAxis)roboControl.ZAxis).CurrentPosition.ToString() + " µm";
			}
			catch (ExcRoboControl ex)
			{
				MessageBox.Show("Error getting position:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Not wrapped in a try block, so an ExcRoboControl from IsAirCushionOn reaches the
		/// caller's catch. The carrier direction and speed controls are enabled only while the
		/// cushion is on.
		/// </summary>
		private void UpdateAirCushion()
		{		
			bool isAirCushionOn =  ((ModulPlateCarrier)roboControl.PlateCarrier).IsAirCushionOn();
			checkBoxCarrierAirCrushion.Checked = isAirCushionOn;

			checkBoxCarrierMoveBack.Enabled	 = isAirCushionOn;		
			checkBoxCarrierMoveFast.Enabled  = isAirCushionOn;
			checkBoxCarrierMoveForth.Enabled = isAirCushionOn;
			checkBoxCarrierMoveLeft.Enabled	 = isAirCushionOn;
			checkBoxCarrierMoveRight.Enabled = isAirCushionOn;
			checkBoxCarrierMoveSlow.Enabled  = isAirCushionOn;
		}

		private void DisplayMovementError(string msg)
		{
			MessageBox.Show(msg, "Movement Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void DisplayRoboFlowError(string msg)
		{
			MessageBox.Show(msg, "Roboflow Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}


		/// <summary>
		/// Refuses to close while acquisition is running. Otherwise, when the device is connected,
		/// it resets the amplifier and moves the hardware to a rest state before Close.
		/// </summary>
		private void OnButtonCloseClicked(object sender, EventArgs e)
		{
			if (ltDataAcquisitionRunning)
			{
				MessageBox.Show("Data acquisition is still running, please stop before closing");
				return;
			}
			if (((RoboCtl.Control)roboControl).IsDeviceConnected())
			{
				if (ltDataAcquisitionRunning)
				{
					isDataAcquisitionStopped = true;
					StopDataAcquisition();
					ltDataAcquisitionRunning = false;
				}
				else if (voltageStepProtocolRunning)
				{
					// A running voltage step protocol has its realtime recording cancelled before
					// the amplifier is reset.
					roboControl.CancelRtRecording();
				}
				// The steps run in order: holding current 0, current clamp, home, air cushion off.
				// USB and robot errors are swallowed so the dialog still closes, but a failure
				// skips the remaining steps in this block.
				try 
				{
					roboControl.SetHoldingCurrent(0);
					roboControl.SetCurrentClamp();
					roboControl.Home();
                    ((ModulPlateCarrier)roboControl.PlateCarrier).AirCushion(false);
				
				}
				catch (Branelor.Usb.CUsbExceptionNet) {}
				catch (ExcRoboControl) {}

				// The Gilson pump is touched only when GilsonConfig is set. USB errors there are
				// swallowed for the same reason.
				if (GilsonConfig != null)
				{
					try
					{
						roboControl.Gilson.PumpStop();
						roboControl.Gilson.MoveHome();
					}
					catch (Branelor.Usb.CUsbExceptionNet) {}
				}
			}
			// Reached whether or not the device was connected; only the running-acquisition check
			// returns early.
			Close();
		}

        /// <summary>
        /// Opens the protocol picker only when the script directory exists and holds at least one
        /// protocol. Each failing case shows its own error with the path.
        /// </summary>
        private void OnButtonLoadVoltageStepProtocolClick(object sender, EventArgs e)
        {
            var di = new System.IO.DirectoryInfo(appSettings.PathScriptFiles);

            if (di.Exists)
            {
                if (VoltageStepProtocolManager.GetNumberOfProtocols(appSettings.PathScriptFiles) > 0)
                {
                    var dlg = new DlgLoadVoltageStepProtocol(appSettings.PathScriptFiles);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        LoadVoltageStepProtocol(dlg.SelectedProtocolFilename);
                    }
                }
                else
                {
                    string msg = "No protocols found in path: " + appSettings.PathScriptFiles;
                    RoboGUI.GeneralGUITools.DisplayStandardErrorMessage(msg);
                }
            }            
            else
            {
                string msg = "Protocol path not found: " + appSettings.PathScriptFiles;
                RoboGUI.GeneralGUITools.DisplayStandardErrorMessage(msg);
            }
        }

        /// <summary>
        /// LoadFromFile returns a pair (success, message) and assigns stepProtocol through its out
        /// argument even on failure. selectedProtocolFileName and the name label change only on
        /// success. The result tells the caller whether a protocol is ready to run.
        /// </summary>
        private bool LoadVoltageStepProtocol(string fileName)
        {
            var msg = VoltageStepProtocolManager.LoadFromFile(fileName, Application.ProductVersion, out stepProtocol);
            if (!msg.Item1)
            {
                RoboGUI.GeneralGUITools.DisplayStandardErrorMessage(msg.Item2);
                return false;
            }

            selectedProtocolFileName = fileName;
            lblProtocolName.Text = stepProtocol.ProtocolName;

            return true;
        }

        /// <summary>
        /// DialogResult.Yes from the editor means a protocol was chosen. Its file is then loaded as
        /// the current protocol.
        /// </summary>
        private void OnButtonCreateVoltageStepProtocolClick(object sender, EventArgs e)
        {
            var voltageStepProtocolForm = new DlgVoltageStepProtocol(appSettings.PathScriptFiles,
                Application.ProductVersion, roboControl.GetListOfAvailableSampleRates(), false);

            if (voltageStepProtocolForm.ShowDialog() == DialogResult.Yes)
            {
                LoadVoltageStepProtocol(voltageStepProtocolForm.SelectedProtocolFilename);
            }
        }

        private void OnButtonEditVoltageStepProtocolClick(object sender, EventArgs e)
        {
            var voltageStepProtocolForm = new DlgVoltageStepProtocol(appSettings.PathScriptFiles,
                Application.ProductVersion, roboControl.GetListOfAvailableSampleRates(), false);

            // Rebuilds the file path from the displayed protocol name. For example, a label of
            // "IV1" gives PathScriptFiles combined with "IV1" and the extension changed to
            // VoltageStepProtocol.FileExtension. This works only when the file is named after the
            // protocol; with an empty label nothing happens.
            if (lblProtocolName.Text != string.Empty)
            {
                try
                {
                    string protocolName = System.IO.Path.Combine(appSettings.PathScriptFiles, lblProtocolName.Text);
                    protocolName = System.IO.Path.ChangeExtension(protocolName, VoltageStepProtocol.FileExtension);
                    voltageStepProtocolForm.SelectedProtocolFilename = protocolName;
                    string msg;
                    
                    if (!voltageStepProtocolForm.LoadVoltageStepProtocol(protocolName, out msg, false))
                    {
                        RoboGUI.GeneralGUITools.DisplayStandardErrorMessage("Could not load protocol");
                    }
                    else if (voltageStepProtocolForm.ShowDialog() == DialogResult.Yes)
                    {
                        LoadVoltageStepProtocol(voltageStepProtocolForm.SelectedProtocolFilename);
                    }
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    RoboGUI.GeneralGUITools.DisplayStandardErrorMessage("Could not find protocol: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs the loaded protocol once. The guards stop it when nothing is loaded or a run is
        /// already active.
        /// </summary>
        private void ButtonApplyVoltageStepProtocolClick(object sender, EventArgs e)
        {
            if (stepProtocol == null)
            {
                MessageBox.Show("No protocol loaded", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (voltageStepProtocolRunning)
                return;

            // The protocol is reloaded from its file before each run, so the run uses the file's
            // current contents. A failed reload starts nothing and leaves the controls unchanged.
            if (!LoadVoltageStepProtocol(selectedProtocolFileName))
                return;

            // Disable manual access to hardware
            buttonManualModeStart.Enabled = false;
            buttonManualModeStop.Enabled = false;
            buttonManualModeRecord.Checked = false;
            buttonApplyVoltageStepProtocol.Enabled = false;

            // Continuous acquisition is stopped and the display channels are cleared before the
            // protocol takes over the amplifier.
            if (ltDataAcquisitionRunning)
                StopDataAcquisition();

            displayRecording.RemoveChannels();

            // Create realtime tables
            voltageStepProtocolRunning = true;

            var rtTables = VoltageStepProtocolManager.CreateTablesFromVoltageStepProtocol(stepProtocol);
            
            displayRecording.XMin = 0;
            // The X span comes from the first table only, scaled by 1000 as a long. For example, a
            // MaxRecordingDuration of 2 gives an XSpan of 2000. With no tables the span is left as
            // it was.
            if (rtTables.Count > 0)
                displayRecording.XSpan = rtTables[0].GetRtTable().MaxRecordingDuration * 1000L;

            if (buttonVoltageStepRecord.Checked)
                recorder.OpenFile(appSettings.PathPlateFiles, plateSettings.PlateInfo, currentPlateFileName);

            isDataAcquisitionStopped = false;
            rtTableCanceled = false;

            // Setting up recording mode
            int pcoefficient, icoefficient;
            roboControl.GetAmplifierCoefficients(out pcoefficient, out icoefficient);
            roboControl.SetAmplifierCoefficients(stepProtocol.PCoefficient, stepProtocol.ICoefficient);
            roboControl.SetVoltageClamp();

            // Start IV protocol
            roboControl.StartIVProtocol(stepProtocol.SampleRate);

            // The tables are stored in the field before RunWorkerAsync. Any code the worker runs
            // therefore sees this run's tables, not the previous run's.
            timerIvCurveWait.Enabled = true;
            this.rtTables = rtTables;

            // Start real-time recording in a separate thread
            backgroundWorkerIVProtocol.RunWorkerAsync();
        }

        /// <summary>
        /// Fills in the recording parameters of one realtime table and starts recording it. count
        /// is the offset of this table within the run, added to the base recording ID.
        /// </summary>
        private void StartRtRecording(RoboScript.RealtimeTableManager rtTable, int sampleRate, int count, 
            string protocolName)
        {
            // -1 means no leak subtraction. Otherwise, for example, a base count of 10 and a count
            // of 2 give 12. The base is the script's recording count when recording to file, and
            // recordingID otherwise.
            int leakRecCount = -1;
            if (rtTable.LeakSubtractionInfo.Enabled)
                leakRecCount = (buttonVoltageStepRecord.Checked ? scriptControl.RecordingInfos.GetRecordingCount() : recordingID) + count;
            // When recording to file, the IDs come from scriptControl: the current well is set
            // first so the per-well count refers to it, and a new IV curve ID is taken for each
            // call.
            if (buttonVoltageStepRecord.Checked)
            {
                scriptControl.SetCurrentWellID(wellID);

                currentIvCurveID = scriptControl.RecordingInfos.GetNextIVCurveID();

                rtTable.SetTableParams(scriptControl.RecordingInfos.GetRecordingCount() + count, 
                    scriptControl.RecordingInfos.GetRecordingCountForWell(scriptControl.GetCurrentWellID()),
                    scriptControl.GetCurrentWellID(), enRecordingMode.IV, enRecordingTag.Current,
                    currentIvCurveID, rtTable.LeakSubtractionInfo.Copy(), leakRecCount, protocolName);
            }
            else
            {
                // Without file recording, the IV curve ID is 0, and the table's well and recording
                // IDs are set directly from the dialog's own fields before SetTableParams.
                currentIvCurveID = 0;
                rtTable.GetRtTable().WellID = wellID;
                rtTable.GetRtTable().FirstRecordingID = recordingID + count;
                rtTable.GetRtTable().WellRecordingID = wellRecordingID;
                rtTable.SetTableParams(recordingID + count, wellRecordingID,
                        wellID, enRecordingMode.IV, enRecordingTag.Current,
                        currentIvCurveID, rtTable.LeakSubtractionInfo.Copy(), leakRecCount, protocolName);
            }

            roboControl.StartRtRecording(rtTable.GetRtTable(), sampleRate);
        }

        /// <summary>
        /// Sets the stop and cancel flags, closes the recording file if one was opened, and clears
        /// voltageStepProtocolRunning so Apply can start again. The disabled buttons are not
        /// re-enabled here.
        /// </summary>
        private void ButtonCancelVoltageStepProtocolClick(object sender, EventArgs e)
        {
            isDataAcquisitionStopped = true;
            rtTableCanceled = true;
            if (buttonVoltageStepRecord.Checked)
                recorder.CloseFile();
            voltageStepProtocolRunning = false;
        }

        private void ButtonGoToWellClick(object sender, System.EventArgs e)
        {
            try
            {
                ((ModulZAxis)roboControl.ZAxis).Home();

                string well = comboBoxGoToWell.SelectedItem.ToString();
                ((ModulPlateCarrier)roboControl.PlateCarrier).MoveToWell(well);

                UpdateAirCushion();
                UpdateXY();

                // wellID is updated only after the move succeeds. A failed move keeps the previous
                // well.
                wellID = plateSettings.Config.GetIndexFromWellName(well);
            }
            catch (ExcRoboControl ex)
            {
                DisplayMovementError(ex.Message);
            }
        }

        private void buttonHome_Click(object sender, EventArgs e)
        {
            try
            {
                ((ModulZAxis)roboControl.ZAxis).Home();
                ((ModulPlateCarrier)roboControl.PlateCarrier).Home();

                UpdateAirCushion();
                UpdateXY();

                // After homing, no well is selected, so wellID is set to -1.
                wellID = -1;
            }
            catch (ExcRoboControl ex)
            {
                DisplayMovementError(ex.Message);
            }
        }

        /// <summary>
        /// Selecting voltage mode enables only the voltage Set button. The holding voltage is sent
        /// before switching to voltage clamp; the current radio button mirrors this for current
        /// clamp.
        /// </summary>
        private void radioButtonVoltage_Click(object sender, EventArgs e)
        {
            buttonSetCurrentClamp.Enabled = false;
            buttonSetVoltageClamp.Enabled = true;
            roboControl.SetHoldingVoltage((int)nudClampVoltage.Value);
            roboControl.SetVoltageClamp();
        }

        private void radioButtonCurrent_Click(object sender, EventArgs e)
        {
            buttonSetCurrentClamp.Enabled = true;
            buttonSetVoltageClamp.Enabled = false;
            roboControl.SetHoldingCurrent((int)nudClampCurrent.Value);
            roboControl.SetCurrentClamp();
        }

        private void OnButtonSetCurrentClampClick(object sender, EventArgs e)
        {
            if (radioButtonCurrent.Checked)
            {
                roboControl.SetAmplifierCoefficients((int)nudPCoefficient.Value, (int)nudICoefficient.Value);
                roboControl.SetAmplifierCrossTalkCompensationOffset((int)nudCXCoefficient.Value);
                roboControl.SetHoldingCurrent((int)nudClampCurrent.Value);
                roboControl.SetCurrentClamp();
            }
        }

        private void buttonSetVoltageClamp_Click(object sender, EventArgs e)
        {
            if (radioButtonVoltage.Checked)
            {
                roboControl.SetAmplifierCoefficients((int)nudPCoefficient.Value, (int)nudICoefficient.Value);
                roboControl.SetAmplifierCrossTalkCompensationOffset((int)nudCXCoefficient.Value);
                roboControl.SetHoldingVoltage((int)nudClampVoltage.Value);
                roboControl.SetVoltageClamp();
            }
        }
	}
}
