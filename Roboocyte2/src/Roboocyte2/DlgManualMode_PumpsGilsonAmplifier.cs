/*
 * Handles part of the manual mode dialog: pump speed controls, robot display mode radio buttons,
 * Gilson solenoid valve toggles, amplifier options, Gilson slot and tube selection, and a blocking
 * wait for the i/v curve simulation. Each handler passes what the user chose to roboControl or
 * appSettings and, where needed, mirrors it into a paired control or a button image. Pump speed
 * reaches the hardware only on arrow-key or mouse release, while value changes just copy the value
 * into the paired control. The wait helper depends on a timer tick handler raising a shared
 * counter while it pumps the message loop.
 */
using System;
using System.Windows.Forms;
using RoboCtl;
using Robo2DB;
using Roboocyte2Tools.LiquidSetup;
using RoboPropDll;
using Robo2Analyzer;
using System.Timers;
using System.Threading;
using Roboocyte2Tools;
using Robo2DataDisplay;


namespace Roboocyte2
{
	//***************************************************************************************
	//
	// MANUAL MODE DIALOG
	//
	//***************************************************************************************
	
	internal partial class DlgManualMode : System.Windows.Forms.Form, IDataEvents
	{
		
		/// <summary>
		/// Only copies the value into the paired waste pump control; nothing is sent to the pump
		/// here.
		/// </summary>
		private void OnNudRoboflowMWastePumpSpeedValueChanged(object sender, EventArgs e)
		{
			nudRoboflowWastePumpSpeed.Value = nudRoboflowMWastePumpSpeed.Value;
		}
		
		#region Default Events
		
		private void OnNudRoboflowMValvePumpSpeedKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only the Up and Down arrow keys send the speed, so typing digits does not set the
			// pump on every keystroke.
			if (e.KeyCode == Keys.Up  ||  e.KeyCode == Keys.Down) {
				roboControl.FluidControl.SetPumpSpeed(ControlR2.VALVE_PUMP_INDEX, (short) nudRoboflowMValvePumpSpeed.Value);
				nudRoboflowValvePumpSpeed.Value = nudRoboflowMValvePumpSpeed.Value;
			}
		}
		
		private void OnNudRoboflowMValvePumpSpeedMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any mouse release on the control sends the current value, narrowed to short, and
			// mirrors it into the paired control.
			roboControl.FluidControl.SetPumpSpeed(ControlR2.VALVE_PUMP_INDEX, (short) nudRoboflowMValvePumpSpeed.Value);
			nudRoboflowValvePumpSpeed.Value = nudRoboflowMValvePumpSpeed.Value;
		}
		
		private void OnNudRoboflowMValvePumpSpeedValueChanged(object sender, EventArgs e)
		{
			nudRoboflowValvePumpSpeed.Value = nudRoboflowMValvePumpSpeed.Value;
		}
		
		private void OnRadioButtonWelcomeScreenCheckedChanged(object sender, System.EventArgs e)
		{
            roboControl.SetRoboDisplayMode(ControlR2.RoboDisplayMode.WelcomeScreen);
		}
		
		private void OnRadioButtonDisplayGenericScreenCheckedChanged(object sender, System.EventArgs e)
		{
			roboControl.SetRoboDisplayMode(ControlR2.RoboDisplayMode.GenericScreen);
		}
		
		private void OnRadioButtonDisplayMeasurementScreenCheckedChanged(object sender, System.EventArgs e)
		{
            roboControl.SetRoboDisplayMode(ControlR2.RoboDisplayMode.MeasurementOnline);
		}
		
		private void buttonGilsonSolenoidValve1_Click(object sender, System.EventArgs e)
		{
            // Toggles valve 0 from its current state as reported by the Gilson object; image index
            // 1 marks the valve on and 0 marks it off.
            if (roboControl.Gilson.IsSolenoidValveOn(0) == false)
            {
                roboControl.Gilson.SolenoidValveOn(0);
                buttonGilsonSolenoidValve1.ImageIndex = 1;
            }
            else
            {
                roboControl.Gilson.SolenoidValveOff(0);
                buttonGilsonSolenoidValve1.ImageIndex = 0;
            }
		}
		
		private void buttonGilsonSolenoidValve2_Click(object sender, System.EventArgs e)
		{
            // Same toggle as the first valve, for valve index 1 and the second button.
            if (roboControl.Gilson.IsSolenoidValveOn(1) == false)
            {
                roboControl.Gilson.SolenoidValveOn(1);
                buttonGilsonSolenoidValve2.ImageIndex = 1;
            }
            else
            {
                roboControl.Gilson.SolenoidValveOff(1);
                buttonGilsonSolenoidValve2.ImageIndex = 0;
            } 
		}
		
		#endregion
		
		#region Amplifier

      private void checkBoxCCGenerator_CheckedChanged(object sender, EventArgs e)
       {
         // Skips hardware calls while the form is still loading and its controls are being set up.
         if (formLoaded) // set when form is fully loaded
         { 
           // The Cx offset from the numeric control is sent before the generator state.
           roboControl.SetAmplifierCrossTalkCompensationOffset((int)nudCXCoefficient.Value);
           roboControl.SetCapacitanceGenerator(checkBoxCCGenerator.Checked);
         }
       }


      private void checkBoxAutoCXCompensation_CheckedChanged(object sender, EventArgs e)
       {
         if (formLoaded) // set when form is fully loaded
         { 
           // The Cx offset is sent before the auto-compensation state, as in the generator
           // handler.
           roboControl.SetAmplifierCrossTalkCompensationOffset((int)nudCXCoefficient.Value);
           roboControl.SetAmplifierAutoCrossTalkCompensation(checkBoxAutoCXCompensation.Checked);
         }
       }


      private void buttonSetCxDefault_Click(object sender, EventArgs e)
      // save current Cx value as default in the amplifier options
       {
          // Stores the current Cx value and writes the amplifier options to the ini file.
          appSettings.CxOffset = (int)nudCXCoefficient.Value;
          appSettings.SaveAmplifierOptionsToIni();
        }

        #endregion
        
        #region Gilson
		
		private void OnComboBoxGilsonSlotSelectedIndexChanged(object sender, System.EventArgs e)
        {
            int iSlt;
            RackCompoundInfo RInfo;

            if (GilsonConfig != null)
            {
                // The combo index is shifted by VALVE_OFF_BY_ONE to get the slot key used by
                // GilsonConfig.
                iSlt = comboBoxGilsonSlot.SelectedIndex + LiquidHandlingInfos.VALVE_OFF_BY_ONE;
                RInfo = GilsonConfig[iSlt];

                if (RInfo != null)
                {
                    comboBoxGilsonTube.Items.Clear();

                    // Tubes are listed from 1, so three tubes give the items 1, 2 and 3, and the
                    // first is then selected.
                    for (int i = 0; i < RInfo.NumberOfTubes; i++) comboBoxGilsonTube.Items.Add(i + 1);
                    comboBoxGilsonTube.SelectedIndex = 0;
                }
            }
        }
		
		#endregion

        #region i/v curve simulation

        private void TimerIvCurveWaitTick(object sender, EventArgs e)
        {
            // Counts timer ticks; Wait compares its argument against this count.
            ivCurveTimerTime++;
        }

        /// <summary>
        /// Blocks until ivCurveTimerTime reaches waitTime, measured in ticks and not reset here, so
        /// the caller sets the starting count.
        /// </summary>
        private void Wait(int waitTime)
        {
            while (ivCurveTimerTime < waitTime)
            {
                int updatesPerSecond = 2;
                for (int i = 0; i < updatesPerSecond; i++)
                {
                    // Sleeps 500 ms twice per outer pass and calls Application.DoEvents after each
                    // sleep, so queued events such as the timer tick that raises the counter can
                    // run.
                    Thread.Sleep(1000 / updatesPerSecond);
                    Application.DoEvents();
                }
            }
        }
        #endregion
        


    }



}
