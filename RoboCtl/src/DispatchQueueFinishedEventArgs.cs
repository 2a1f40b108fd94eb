/*
 * Event data telling handlers whether a dispatch queue finished by cancellation or by a stop
 * packet.
 */
using System;

namespace RoboCtl
{
	public enum DispatchQueueFinishedReason
	{
		Cancelled,
		StopPacket
	}

	public class DispatchQueueFinishedEventArgs : EventArgs
	{
		public DispatchQueueFinishedReason Reason { get; set; }

		public DispatchQueueFinishedEventArgs(DispatchQueueFinishedReason reason)
        {
			Reason = reason;
		}
	}
}
