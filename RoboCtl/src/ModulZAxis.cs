/*
 * Moves a vertical axis in micrometres, while the device works in units of a thousandth of that
 * with the opposite sign. Targets are multiplied by -1000 on the way out, and CurrentPosition
 * divides by -1000 on the way back. Every move passes through MoveAbs or MoveAbsAsync, which
 * reject targets below 0 or above the configured Range. Coarse, well and travel targets are
 * measured from the adjustment position stored in PropZAxis, and well and travel targets add
 * distances from PlateDefinition, so PlateDefinition must be set before those calls.
 */
using RoboPropDll;
using static RoboPropDll.PropRobo;
using Nini.Config;

namespace RoboCtl
{
   public class ModulZAxis
   {
      public DeviceZAxis device;
      public PropZAxis PropZAxis { get; private set; }
      public PropPlateConfig PlateDefinition { get; set; }

      /// <summary>
      /// For example, a device reading of -5000000 gives 5000 µm. Integer division drops any
      /// remainder below one micrometre.
      /// </summary>
      public int CurrentPosition { get { return (-1 * device.GetPositionZ() / 1000); } }  // in µm

      private HWConfig config = new HWConfig();
      public ModulZAxis(DeviceUSB deviceUSB, PropZAxis propZAxis)
      {
         device = new DeviceZAxis(deviceUSB);
         PropZAxis = propZAxis;

         if (config.USBSimulation)
         {
            device.Simulation = true;
         }
      }

      protected void ReadConfigFile(IniConfigSource cfg)
      {
         config.ReadConfigFile(cfg);

         device.Simulation = config.Simulation;
         if (config.USBSimulation)
         {
            device.Simulation = true;
         }
      }


      public int GetSingleStepSize()
      {  // 20µm
            return config.SingleStepSize;
      }

      public void Reference(bool forceReference)
      {
         DebugWriteMovement("Reference");
         device.FindReferenceZ(forceReference);
      }

      public bool HasReference()
      {
         return device.HasReferenceZ();
      }

      public void Home()
      {
         DebugWriteMovement("Home");
         MoveAbs(0, config.DefaultVelocity);
      }

      public void MoveToCoarsePosition()
      {
         DebugWriteMovement("MoveToCoarsePosition");
         // Targets the adjustment position plus the safety distance, clamped at 0. For example,
         // 10000 with the default 2000 gives 12000, and a negative sum gives 0.
         MoveAbs(System.Math.Max(0, PropZAxis.AdjustmentPosition + config.DistCoarseAdjustmentSafety), config.DefaultVelocity);
      }

      public void MoveToAdjustmentPosition()
      {
         DebugWriteMovement("MoveToAdjustmentPosition");
         MoveAbs(PropZAxis.AdjustmentPosition, config.DefaultVelocity);
      }

      public void ResetCoarsePosition()
      {  // no movement
         DebugWriteMovement("ResetCoarsePosition");
         PropZAxis.AdjustmentPosition = 0;
      }

      internal void SetAlignmentPosition()
      {  // no movement
         DebugWriteMovement(string.Format("SetAdjustment: {0}", CurrentPosition));
         // Stores the current position as the new adjustment position that coarse, well and travel
         // moves are measured from.
         PropZAxis.AdjustmentPosition = CurrentPosition;
      }

      internal int GetAlignmentPosition()
      {
         return PropZAxis.AdjustmentPosition;
      }

      public void StepDown()
      {
         // Every speed setting ends with SingleStepSize (20 by default), and StepDown adds it to
         // the position read at the time of the call.
         int stepSize = config.SingleStepSize;
         switch (PropZAxis.SpeedSetting)
         {
            case enSpeedSetting.Range1:
               stepSize = config.SingleStepSize;
               break;

            case enSpeedSetting.Range2:
               break;

            default:
               stepSize = config.SingleStepSize;
               break;
         }
         MoveAbs(CurrentPosition + stepSize, config.DefaultVelocity);
      }

      public void StepUp()
      {
         int stepSize = config.SingleStepSize;
         switch (PropZAxis.SpeedSetting)
         {
            case enSpeedSetting.Range1:
               stepSize = config.SingleStepSize;
               break;

            case enSpeedSetting.Range2:
               break;

            default:
               stepSize = config.SingleStepSize;
               break;
         }
         // StepUp subtracts the step, so a step taken from a position smaller than the step size
         // throws instead of stopping at 0.
         MoveAbs(CurrentPosition - stepSize, config.DefaultVelocity);
      }

      public void StepDown(int stepSize)
      {
         MoveAbs(CurrentPosition + stepSize, config.DefaultVelocity);
      }

      public void StepUp(int stepSize)
      {
         MoveAbs(CurrentPosition - stepSize, config.DefaultVelocity);
      }

      public void MoveAsyncDown()
      {
         // The asynchronous moves head for the ends of the range at the manual velocity: down goes
         // to Range and up to 0. StopAsyncMove ends them early.
         MoveAbsAsync(config.Range, config.DefaultVelocityManual);
      }

      public void MoveAsyncUp()
      {
         MoveAbsAsync((0), config.DefaultVelocityManual);
      }

      public void StopAsyncMove()
      {
         device.StopAsyncMoveZ();
      }

      public void MoveToWellPos(int position, int velocity)
      {  // X = alignmentzxis+ WellDepth - gew체nschte Eintauchtiefe
         // Example: adjustment 10000, well-floor distance 8000 and position 3000 give 15000, so a
         // larger position gives a smaller target.
         MoveAbs(PropZAxis.AdjustmentPosition + PlateDefinition.DistanceAdjustmentToWellFloor - position, velocity);
      }

      public void MoveToTravelHeight()
      {
         MoveAbs(PropZAxis.AdjustmentPosition + PlateDefinition.DistanceAdjustmentToTravelPosition, config.DefaultVelocity);
      }


      // private methods

      private void SetVelocity(int v)
      {  // in mm/s, e.g. 3mm/s
         // The velocity is scaled by 1000 for the device, so the default 30 becomes 30000.
         device.SetVelocityZ(v * 1000);
      }

      protected void MoveAbs(int pos)
      {
         MoveAbs(pos, config.DefaultVelocity);
      }

      protected void MoveAbs(int pos, int velocity)
      {
         // Bounds are checked in micrometres before any device call, so an out-of-range target
         // throws before the velocity is set or anything moves.
         if (pos < 0)
         {
            string msg = string.Format("Try to move to negative coordinates: {0}", pos);
            DebugWriteMovement(msg);
            throw new ExcRoboControl(enExceptionSource.InjectorMount, msg);
         }
         if (pos > config.Range)
         {
            string msg = string.Format("Try to move outside of range: pos: {0}, range: {1}", pos, config.Range);
            DebugWriteMovement(msg);
            throw new ExcRoboControl(enExceptionSource.InjectorMount, msg);
         }
         SetVelocity(velocity);
         // The target is negated and scaled; for example, 5000 µm is sent as -5000000.
         device.MoveAbsZ(-pos * 1000);
      }

      private void MoveAbsAsync(int pos, int velocity)
      {
         if (pos < 0)
         {
            string msg = string.Format("Try to move to negative coordinates: {0}", pos);
            DebugWriteMovement(msg);
            throw new ExcRoboControl(enExceptionSource.InjectorMount, msg);
         }
         if (pos > config.Range)
         {
            string msg = string.Format("Try to move outside of range: pos: {0}, range: {1}", pos, config.Range);
            DebugWriteMovement(msg);
            throw new ExcRoboControl(enExceptionSource.InjectorMount, msg);
         }
         SetVelocity(velocity);
         device.MoveAbsZAsync(-pos * 1000);
      }

      private void DebugWriteMovement(string msg)
      {
      }
      /// <summary>
      /// Z-axis settings. Defaults for missing keys: Range 65000 µm, both velocities 30,
      /// SingleStepSize 20 µm and a coarse safety distance of 2000 µm.
      /// </summary>
      private class HWConfig
      {
         public bool Simulation { get; private set; }
         public int DefaultVelocity { get; private set; }
         public int DefaultVelocityManual { get; private set; }
         public int Range { get; private set; }
         public int DistCoarseAdjustmentSafety { get; private set; }
         public int SingleStepSize { get; private set; }
         public bool USBSimulation { get; private set; }

         public void ReadConfigFile(IniConfigSource cfg)
         {
            Simulation = cfg.Configs["Driver"].GetBoolean("SimulateZAxis", false);
            Range = cfg.Configs["ZAxis"].GetInt("Range", 65000);
            DefaultVelocity = cfg.Configs["ZAxis"].GetInt("Velocity", 30);
            DefaultVelocityManual = cfg.Configs["ZAxis"].GetInt("VelocityManual", 30);
            DistCoarseAdjustmentSafety = cfg.Configs["ZAxis"].GetInt("DistCoarseAdjustmentSafety", 2000);
            SingleStepSize = cfg.Configs["ZAxis"].GetInt("SingleStepSize", 20);
            USBSimulation = cfg.Configs["Driver"].GetBoolean("USBSimulation", false);
         }
      }
   }
}
