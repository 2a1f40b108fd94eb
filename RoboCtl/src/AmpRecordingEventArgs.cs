/*
 * Carries the description of one amplifier recording: its type, mode and tag, the channel, well
 * and recording identifiers, the voltage of interest, leak-subtraction data and IV-curve
 * membership. All fields except sampleCount are readonly and are set once in the constructor, so a
 * receiver can rely on them not changing after it gets the object.
 */
using RoboPropDll;

namespace RoboCtl
{
   public class AmpRecordingEventArgs
   {
      public readonly enRecordingType recType;
      public readonly enRecordingMode recMode;
      public readonly enRecordingTag recTag;
      public readonly int chID;
      public readonly int WellIndex;
      public readonly int RecordingID;
      public readonly int WellRecordingID;
      public readonly int RelevantVoltage;
      public readonly bool IsIVCurve;
      public readonly int IVCurveID;
      public readonly int IVRecordingIndex;
      public readonly string IVProtocolName;
      public readonly LeakSubtractionInfo LeakInfo;
      public readonly int FirstLeakRecordingID;
      /// <summary>
      /// The only writable field, so the sample count can still be updated after construction while
      /// the identifiers stay fixed.
      /// </summary>
      public int sampleCount;

      public AmpRecordingEventArgs(enRecordingType recType, enRecordingMode recMode, enRecordingTag recTag
                                 , int chID, int sampleCount
                                 , int wellIndex, int recIndex, int wellRecordingID, int relevantVoltage, LeakSubtractionInfo leakInfo, int firstLeakRecordingID
                                 , bool isIVCurve, int IVID, int IVRecordingIndex, string protocolName)
      {
         this.recType = recType;
         this.recMode = recMode;
         this.recTag = recTag;
         this.chID = chID;
         this.sampleCount = sampleCount;

         this.WellIndex = wellIndex;
         this.RecordingID = recIndex;
         this.WellRecordingID = wellRecordingID;
         this.RelevantVoltage = relevantVoltage;
         this.IsIVCurve = isIVCurve;
         this.IVCurveID = IVID;
         this.IVRecordingIndex = IVRecordingIndex;
         this.IVProtocolName = protocolName;

         // The leak information is taken through its Copy method rather than by keeping the
         // caller's reference. A null argument leaves LeakInfo null.
         if (leakInfo != null)
            this.LeakInfo = leakInfo.Copy();
         else
            this.LeakInfo = null;
         this.FirstLeakRecordingID = firstLeakRecordingID;
      }

      [System.Diagnostics.Conditional("DEBUG")]
      public void DebugDump()
      {
      }
   }
}
