using System;
using System.Runtime.InteropServices;

namespace SpoonAlarm
{
	/// <summary>
	/// Represents an informational snapshot of the power status of the system.
	/// </summary>
	public class PowerStatus {
		#region Structure declaration

		/// <summary>
		/// The field order and sizes must match the native structure exactly; no field may be moved
		/// or resized.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		protected struct SYSTEM_POWER_STATUS_EX {
			public Byte ACLineStatus;
			public Byte BatteryFlag;
			public Byte BatteryLifePercent;
			public Byte Reserved1;
			public Int32 BatteryLifeTime;
			public Int32 BatteryFullLifeTime;
			public Byte Reserved2;
			public Byte BackupBatteryFlag;
			public Byte BackupBatteryLifePercent;
			public Byte Reserved3;
			public Int32 BackupBatteryLifeTime;
			public Int32 BackupBatteryFullLifeTime;
			public Int32 BatteryVoltage;
			public Int32 BatteryCurrent;
			public Int32 BatteryAverageCurrent;
			public Int32 BatteryAverageInterval;
			public Int32 BatterymAHourConsumed;
			public Int32 BatteryTemperature;
			public Int32 BackupBatteryVoltage;
			public Byte BatteryChemistry;
		}

		#endregion

		// P/Invoke constants for Get Power Status methods
		protected const Byte BATTERY_FLAG_LOW        = 2;
		protected const Byte BATTERY_FLAG_CRITICAL   = 4;
		protected const Byte BATTERY_FLAG_CHARGING   = 8;
		protected const Byte BATTERY_FLAG_UNKNOWN    = 255;
		protected const Byte BATTERY_LIFE_UNKNOWN    = 255;
		protected const Int32  BATTERY_LIFE_TIME_UNKNOWN = -1;

		/// <summary>
		/// Creates a new <see cref="PowerStatus"/>.
		/// </summary>
		public PowerStatus() {
		}

		/// <summary>
		/// The current backup battery charge status.
		/// </summary>
		public PowerStatusInfo BackupBatteryStatus {
			// A flag is matched only as a single value; combined bits such as charging plus low
			// fall to default and report High.
			get {
				SYSTEM_POWER_STATUS_EX powerInfo = PowerStatusPoll();
				switch ( powerInfo.BackupBatteryFlag ) {
					case BATTERY_FLAG_CHARGING:
						return PowerStatusInfo.High;
					case BATTERY_FLAG_CRITICAL:
						return PowerStatusInfo.Critical;
					case BATTERY_FLAG_LOW:
						return PowerStatusInfo.Low;
					case BATTERY_FLAG_UNKNOWN:
						return PowerStatusInfo.Unknown;
					default:
						return PowerStatusInfo.High;
				}
			}
		}

		/// <summary>
		/// The current backup battery life of 100 to 0.
		/// </summary>
		public int BackupBatteryPercentLeft {
			// May be 255 when the percentage is unknown; it is not converted.
			get {
				SYSTEM_POWER_STATUS_EX powerInfo = PowerStatusPoll();
				return powerInfo.BackupBatteryLifePercent;
			}
		}

		/// <summary>
		/// The backup battery life remaining in seconds. Value does not relate to Percent left!
		/// </summary>
		public int BackupBatteryLifeTime {
			get {
				return GetCorrectLifeTime(PowerStatusPoll().BackupBatteryLifeTime);
			}
		}

		/// <summary>
		/// The backup battery life remaining in seconds. Value does not relate to Percent value!
		/// </summary>
		public int BackupBatteryFullLifeTime {
			get {
				return GetCorrectLifeTime(PowerStatusPoll().BackupBatteryFullLifeTime);
			}
		}

		/// <summary>
		/// Returns the current battery charge status.
		/// </summary>
		public PowerStatusInfo BatteryStatus {
			get {
				SYSTEM_POWER_STATUS_EX powerInfo = PowerStatusPoll();
				switch ( powerInfo.BatteryFlag ) {
					case BATTERY_FLAG_CHARGING:
						return PowerStatusInfo.High;
					case BATTERY_FLAG_CRITICAL:
						return PowerStatusInfo.Critical;
					case BATTERY_FLAG_LOW:
						return PowerStatusInfo.Low;
					case BATTERY_FLAG_UNKNOWN:
						return PowerStatusInfo.Unknown;
					default:
						return PowerStatusInfo.High;
				}
			}
		}

		/// <summary>
		/// Returns the battery life of 100 to 0 percent.
		/// </summary>
		public int BatteryPercentLeft {
			get {
				SYSTEM_POWER_STATUS_EX powerInfo = PowerStatusPoll();
				return powerInfo.BatteryLifePercent;
			}
		}

		/// <summary>
		/// Returns the battery life remaining in seconds. Value does not relate to Percent value!
		/// </summary>
		public int BatteryLifeTime {
			get {
				SYSTEM_POWER_STATUS_EX powerInfo = PowerStatusPoll();
				return GetCorrectLifeTime(powerInfo.BatteryLifeTime);
			}
		}

		/// <summary>
		/// Returns the total life of the battery when charged or remaining in seconds.
		/// </summary>
		public int BatteryFullLifeTime {
			get {
				SYSTEM_POWER_STATUS_EX powerInfo = PowerStatusPoll();
				return GetCorrectLifeTime(powerInfo.BatteryFullLifeTime);
			}
		}

		/// <summary>
		/// Returns the AC line status of the system.
		/// </summary>
		public ACLineStatus ACLineStatus {
			get {
				return (ACLineStatus)PowerStatusPoll().ACLineStatus;
			}
		}

		/// <summary>
		/// Returns a <see cref="PowerStatusInfo"/> record that represents information on the power state.
		/// </summary>
		/// <returns>Parameter info record.</returns>
		public PowerManager.PowerStatusInfo GetPowerInfo() {
			// Each property below polls the OS again, so one snapshot makes about nine native
			// calls and its fields can differ slightly.
			PowerManager.PowerStatusInfo info;

			// Get power info
			info.ACLineStatus                = (ACLineStatus)PowerStatusPoll().ACLineStatus;
			info.BatteryStatus               = this.BatteryStatus;
			info.BatteryPercentLeft          = this.BatteryPercentLeft;
			info.BatteryLifeTime             = this.BatteryLifeTime;
			info.BatteryFullLifeTime         = this.BatteryFullLifeTime;
			info.BackupBatteryStatus         = this.BackupBatteryStatus;
			info.BackupBatteryPercentLeft    = this.BackupBatteryPercentLeft;
			info.BackupBatteryLifeTime       = this.BackupBatteryLifeTime;
			info.BackupBatteryFullLifeTime   = this.BackupBatteryFullLifeTime;

			return info;
		}

		/// <summary>
		/// Converts an Int32 into seconds, returns 0 if value is <see cref="BATTERY_LIFE_TIME_UNKNOWN"/>.
		/// </summary>
		protected int GetCorrectLifeTime(int lifeTime) {
			return
				( lifeTime == BATTERY_LIFE_TIME_UNKNOWN )
				? 0
				: lifeTime;
		}

		/// <summary>
		/// Queries the operating system for the current power information.
		/// </summary>
		[DllImport("coredll.dll" )]
		protected static extern uint GetSystemPowerStatusEx(
			out SYSTEM_POWER_STATUS_EX pSystemPowerStatusEx,
			bool fUpdate );

		/// <summary>
		/// Calls the native GetSystemPowerStatusEx function.
		/// </summary>
		protected SYSTEM_POWER_STATUS_EX PowerStatusPoll() {
			SYSTEM_POWER_STATUS_EX powerInfo;
			// Passes fUpdate true to get current driver data; the return value is not checked.
			GetSystemPowerStatusEx( out powerInfo, true );
			return powerInfo;
		}
	}
}
