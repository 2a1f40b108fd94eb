/*
 * Drives valves and pumps through two device objects. Valve calls go to the fluid device, while
 * Pump and IsPumpOn talk to a motor controller at a fixed bus and address and use the pump index
 * as the controller number. OpenValve closes every valve first, so at most one valve is left open
 * through it. Switching a pump off first slows it to zero and polls its speed before cutting the
 * output.
 */
using System;
using Branelor.Usb;

namespace RoboCtl
{
   internal class DeviceFluidControl
   {
      /// <summary>
      /// Bus number and address of the motor controller, shared by every motor call in this class
      /// and never reassigned here.
      /// </summary>
      static byte MOTOR_CTL_BUS = 1;
      static byte MOTOR_CTL_BUS_ADDRESS = 2;

      CRoboFluidDeviceNet roboFlow;
      private CBranelorBus_MotorControlNet branelorBus_MotorControlNet;

      public DeviceFluidControl(CRoboFluidDeviceNet roboFlow, CBranelorBus_MotorControlNet cBranelorBus_MotorControlNet)
      {
         this.roboFlow = roboFlow;
         this.branelorBus_MotorControlNet = cBranelorBus_MotorControlNet;
      }

      internal void OpenValve(int  valve)
      {
         this.CloseAllValves();
         roboFlow.SetSingleValve(valve, true);
      }

      internal void CloseAllValves()
      {
         roboFlow.CloseAllValves();
      }

      internal bool GetSingleValve(int valveIndex)
      {
         return roboFlow.GetSingleValve(valveIndex);
      }

      internal void Pump(int pumpIndex, bool on, Int16 speed)
      {
         // The pump index is narrowed to a byte to form the controller number, so values above 255
         // wrap; for example, 257 becomes 1.
         byte ctrl_no = (byte)pumpIndex;
         if (on == true)
         {
            //stepper on
            branelorBus_MotorControlNet.SetMCOutputOnOff(MOTOR_CTL_BUS, MOTOR_CTL_BUS_ADDRESS, ctrl_no, true);
            //clock-wise rotation
            branelorBus_MotorControlNet.SetMCRotation(MOTOR_CTL_BUS, MOTOR_CTL_BUS_ADDRESS, ctrl_no, 1);
            //set speed
            branelorBus_MotorControlNet.SetMCSpeed(MOTOR_CTL_BUS, MOTOR_CTL_BUS_ADDRESS, ctrl_no, speed);
         }
         else
         {
            // Deceleration
            branelorBus_MotorControlNet.SetMCSpeed(MOTOR_CTL_BUS, MOTOR_CTL_BUS_ADDRESS, ctrl_no, 0);
            // Wait for stepper pause
            for (int i = 0; i < 200; i++)
            {
               // Reads the actual speed up to 200 times, 100 ms apart. The output is switched off
               // once the motor reports 0, or after about 20 s, whichever comes first.
               Int16 speed1 = branelorBus_MotorControlNet.GetMCCurrentSpeed(MOTOR_CTL_BUS, MOTOR_CTL_BUS_ADDRESS, ctrl_no);
               if (speed1 == 0) break;
               System.Threading.Thread.Sleep(100);
            }
            //stepper off
            branelorBus_MotorControlNet.SetMCOutputOnOff(MOTOR_CTL_BUS, MOTOR_CTL_BUS_ADDRESS, ctrl_no, false);
         }
      }

      internal void SetPumpSpeed(int pumpIndex, bool on, Int16 speed)
      {
         roboFlow.SetPumpSpeed(pumpIndex, speed);
      }

      internal bool IsPumpOn(int pumpIndex)
      {
         bool result = branelorBus_MotorControlNet.GetMCOutputOnOff(MOTOR_CTL_BUS, MOTOR_CTL_BUS_ADDRESS, (byte)pumpIndex);
         Int16 speed1 = branelorBus_MotorControlNet.GetMCSpeed(MOTOR_CTL_BUS, MOTOR_CTL_BUS_ADDRESS, (byte)pumpIndex);

         return result;
      }
   }
}
