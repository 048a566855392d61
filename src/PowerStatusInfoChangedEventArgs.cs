/*
 * Carries the snapshot PowerStatus.GetPowerInfo builds when PowerManager handles a power
 * broadcast.
 */
using System;

namespace SpoonAlarm
{
	public class PowerStatusInfoChangedEventArgs : EventArgs
	{
		public readonly PowerManager.PowerStatusInfo PowerStatusInfo;

		internal PowerStatusInfoChangedEventArgs(PowerManager.PowerStatusInfo info)
		{
			PowerStatusInfo = info;
		}
	}
}
