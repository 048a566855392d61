/*
 * Event data with no fields; only code in this assembly can construct it.
 */
using System;

namespace SpoonAlarm
{
	public class PowerStatusChangedEventArgs : EventArgs
	{
		internal PowerStatusChangedEventArgs()
		{
		}
	}
}
