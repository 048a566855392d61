/*
 * Carries the power state that PowerManager.WndProc reads from a resume broadcast's LParam.
 */
using System;

namespace SpoonAlarm
{
	public class PowerStateResumeEventArgs : EventArgs
	{
		public readonly PowerState PowerState;

		internal PowerStateResumeEventArgs(PowerState state)
		{
			PowerState = state;
		}
	}
}
