/*
 * Controls a liquid handler and a peristaltic pump that share one bus device and are told apart by
 * slave IDs. Every send first selects its target with ConnectSlave, then issues either a buffered
 * string command or an immediate single-character command. The move methods send a coordinate
 * command and then block until the handler's 'M' status answer no longer contains 'R'. Initialize
 * sets the startup order: reset and reconnect the handler, close both solenoid valves, home, then
 * reset the pump, zero its speed and enable remote switching.
 */
using System.Linq;

namespace RoboCtl
{
   internal class DeviceGilson
   {


      /// <summary>
      /// One device object is shared by both peripherals, so each send helper below reselects the
      /// slave ID before it sends.
      /// </summary>
      private Branelor.Usb.CGilsonDeviceNet device;
      private int LiquidHandlerID;
      private int PeristalticPumpID;

      internal DeviceGilson(int lhID, int pumpID, Branelor.Usb.CGilsonDeviceNet gilson)
      {
         LiquidHandlerID = lhID;
         PeristalticPumpID = pumpID;
         device = gilson;
      }

      internal void SolenoidValveOn(int index)
      {
         // Index 0 sets the first character of the pair and index 1 the second; for example, valve
         // 0 sends "s1X". Any other index sends only "s".
         string cmd = "s";
         if (index == 0) cmd = cmd + "1X";
         else if (index == 1) cmd = cmd + "X1";
         SendBufferedLH(cmd);
      }

      internal void SolenoidValveOff(int index)
      {
         string cmd = "s";
         if (index == 0) cmd = cmd + "0X";
         else if (index == 1) cmd = cmd + "X0";
         SendBufferedLH(cmd);
      }

      internal bool IsSolenoidValveOn(int index)
      {
         char cmd = 's';
         // The 's' query is expected to return two characters, one per valve. The index picks a
         // character, and '1' means on. An answer of any other length gives false, and an index
         // outside 0..1 with a two-character answer throws.
         string response = SendImmediateLH(cmd);
         if (response.Length == 2)
         {
            if (response[index] == '1') return true;
            else return false;
         }
         else return false;
      }

      internal void MoveXY(int x, int y)
      {
         string cmd = "X";
         // Positions are given in tenths and sent as decimals, e.g. 1234 becomes "123.4". ToString
         // uses the invariant culture, so the decimal separator is always a dot.
         double pos_x = x / 10.0;
         double pos_y = y / 10.0;
         cmd = cmd + pos_x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "/" + pos_y.ToString(System.Globalization.CultureInfo.InvariantCulture);
         SendBufferedLH(cmd);
         WaitXYMovFinished();
      }

      internal void MoveZ(int z)
      {
         string cmd = "Z";
         // Uses the same tenths-to-decimal conversion as MoveXY; for example, 55 sends "Z5.5".
         double pos_z = z / 10.0;
         cmd = cmd + pos_z.ToString(System.Globalization.CultureInfo.InvariantCulture);
         SendBufferedLH(cmd);
         WaitZMoveFinished();
      }

      internal void MoveHome()
      {
         // Homing is followed by both waits. Because WaitZMoveFinished only calls
         // WaitXYMovFinished, the status is polled to completion twice.
         string cmd = "H";
         SendBufferedLH(cmd);
         WaitZMoveFinished();
         WaitXYMovFinished();
      }

      internal void SetPumpToRemoteMode()
      {
         string cmd = "SR"; //Remote switching enable
         SendBufferedPump(cmd);
      }

      internal void SetPumpSpeed(int speed)
      {
         string cmd = "R";
         // The speed is appended as an integer; for example, 40 sends "R40", and Initialize sends
         // "R0".
         cmd = cmd + speed.ToString();
         SendBufferedPump(cmd);
      }

      internal void SetPumpDirection(int direction)
      {
         string cmd = "K"; //Direction >:clockwise <:counterclockwise H:stop
         // Only the sign of direction matters: any positive value sends "K>", any negative value
         // "K<" and zero "KH".
         if (direction > 0) cmd = cmd + ">";
         else if (direction < 0) cmd = cmd + "<";
         else cmd = cmd + "H";
         SendBufferedPump(cmd);
      }

      internal string GetXY()
      {
         char cmd = 'X';
         // Returns the raw immediate response to the position query without parsing it.
         return SendImmediateLH(cmd);
      }

      internal string GetZ()
      {
         char cmd = 'Z';
         return SendImmediateLH(cmd);
      }


      internal void Initialize()
      {
         // Reset runs first so the handler is reconnected after its '$' reset before any other
         // command. The pump is reset only after homing, and then its speed is zeroed and remote
         // switching enabled.
         Reset();
         SolenoidValveOff(0);
         SolenoidValveOff(1);
         MoveHome();
         ResetPump();
         SetPumpSpeed(0);
         SetPumpToRemoteMode();
      }

      private void Reset()
      {  // start or reset of the robot-peripheral with respond and wait until the initialization phase is over.
         // Sends the '$' reset, waits 1 s, then retries ConnectSlave until it succeeds. Only the
         // USB exception type is caught and retried; any other exception passes straight out.
         char cmd = '$';
         SendImmediateLH(cmd);
         System.Threading.Thread.Sleep(1000);
         int RESET_LIQUID_HANDLER_MAX_REC_RETRIES = 7;
         int attempts = 0;
         while (true)
         {
            try
            {
               attempts++;
               device.ConnectSlave((byte)LiquidHandlerID);
            }
            catch (Branelor.Usb.CUsbExceptionNet)
            {
               // attempts is counted before the attempt, so up to 8 connects run, about 1.4 s of
               // 200 ms pauses, before the USB exception is passed on.
               if (attempts > RESET_LIQUID_HANDLER_MAX_REC_RETRIES) throw;
               else System.Threading.Thread.Sleep(200);
               continue;
            }
            break;
         }
      }

      private void ResetPump()
      {
         char cmd = '$';
         // Runs the same reset-and-reconnect loop as Reset, aimed at the pump ID. The reset
         // character goes through SendImmediate, which reads no response.
         SendImmediatePump(cmd);
         System.Threading.Thread.Sleep(1000);
         int RESET_PERISTALTIC_PUMP_MAX_REC_RETRIES = 7;
         int attempts = 0;
         while (true)
         {
            try
            {
               attempts++;
               device.ConnectSlave((byte)PeristalticPumpID);
            }
            catch (Branelor.Usb.CUsbExceptionNet)
            {
               if (attempts > RESET_PERISTALTIC_PUMP_MAX_REC_RETRIES) throw;
               else System.Threading.Thread.Sleep(200);
               continue;
            }
            break;
         }
      }

      private void SendBufferedLH(string cmd)
      {
         device.ConnectSlave((byte)LiquidHandlerID);
         device.SendBuffered(cmd);
      }

      private string SendImmediateLH(char cmd)
      {
         device.ConnectSlave((byte)LiquidHandlerID);
         return device.SendImmediateGetResponse(cmd);
      }

      private void SendBufferedPump(string cmd)
      {
         device.ConnectSlave((byte)PeristalticPumpID);
         device.SendBuffered(cmd);
      }

      private void SendImmediatePump(char cmd)
      {
         device.ConnectSlave((byte)PeristalticPumpID);
         device.SendImmediate(cmd);
      }

      private void WaitXYMovFinished()
      {
         // The 50 ms pause comes before the first status query. The loop then sends 'M' back to
         // back and returns as soon as an answer has no 'R'.
         System.Threading.Thread.Sleep(50);
         device.ConnectSlave((byte)LiquidHandlerID);
         string answer = "";
         do
         {
            answer = device.SendImmediateGetResponse('M');
         } while (answer.Contains('R'));
      }

      private void WaitZMoveFinished()
      {
         WaitXYMovFinished();
      }
   }
}
