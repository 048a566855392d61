using System;

namespace SpoonAlarm
{
	/// <summary>
	/// Device power states, D0 (full on) to D4 (off).
	/// </summary>
	public enum PowerState
	{
		FullOn  = 0,
		LowOn   = 1,
		Standby = 2,
		Sleep   = 3,
		Off     = 4
	}

	/// <summary>
	/// Values of the ACLineStatus byte of the native power status.
	/// </summary>
	public enum ACLineStatus : byte
	{
		Offline     = 0,
		Online      = 1,
		BackupPower = 2,
		Unknown     = 255
	}

	/// <summary>
	/// Charge level of a battery.
	/// </summary>
	public enum PowerStatusInfo
	{
		High,
		Low,
		Critical,
		Unknown
	}

	public delegate void PowerStateResumeEventHandler(object sender, PowerStateResumeEventArgs e);
	public delegate void PowerStatusChangedEventHandler(object sender, PowerStatusChangedEventArgs e);
	public delegate void PowerStatusInfoChangedEventHandler(object sender, PowerStatusInfoChangedEventArgs e);
}
