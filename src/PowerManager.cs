using System;
using System.Windows.Forms;

namespace SpoonAlarm
{
	/// <summary>
	/// Listens for WM_POWERBROADCAST and reads or sets the backlight device's power state.
	/// </summary>
	public class PowerManager : NativeWindow
	{
		// P/Invoke constants
		protected const UInt32 WM_POWERBROADCAST            = 0x00000218;
		protected const UInt32 PBT_TRANSITION               = 0x00000001;
		protected const UInt32 PBT_RESUME                   = 0x00000002;
		protected const UInt32 FILE_ACCESS_INFO_NOTIFY      = 0x00000001;
		protected const UInt32 POWER_RESTORE_API            = 33;
		protected const UInt32 QUERY_POWER_STATE            = 1;

		/// <summary>
		/// Occurs when the power state changes. The actual new value can't be polled
		/// using PowerState, because it doesn't seem to be updated in time for the event to raise.
		/// </summary>
		public event PowerStateResumeEventHandler PowerStateResume;

		public event PowerStatusChangedEventHandler PowerStatusChanged;

		public event PowerStatusInfoChangedEventHandler PowerStatusInfoChanged;

		PowerStatus powerStatus;

		/// <summary>
		/// A snapshot of the battery and AC status, filled by <see cref="SpoonAlarm.PowerStatus.GetPowerInfo"/>.
		/// </summary>
		public struct PowerStatusInfo {
			public ACLineStatus ACLineStatus;
			public SpoonAlarm.PowerStatusInfo BatteryStatus;
			public int BatteryPercentLeft;
			public int BatteryLifeTime;
			public int BatteryFullLifeTime;
			public SpoonAlarm.PowerStatusInfo BackupBatteryStatus;
			public int BackupBatteryPercentLeft;
			public int BackupBatteryLifeTime;
			public int BackupBatteryFullLifeTime;
		}

		/// <summary>
		/// Creates a new PowerManager.
		/// </summary>
		public PowerManager(Control objWindowForWM_POWERBROADCAST) {
			AssignHandle(objWindowForWM_POWERBROADCAST.Handle);
			powerStatus = new PowerStatus();
		}

		/// <summary>
		/// Gets or sets a value indicating whether the system is currently in standby mode.
		/// </summary>
		public PowerState PowerState {
			get {
				uint statebuf = 0;
				uint flags    = 0;
	            
				// Call to the native function *must* be sync - otherwise returned value is wrong
				flags = GetDevicePower( "BKL1:", QUERY_POWER_STATE, out statebuf );
				flags |= GetDevicePower( "BKL1:", QUERY_POWER_STATE, out statebuf );
				// Any nonzero return gives Off instead of the value read.
				return flags == 0 ? (PowerState)statebuf : PowerState.Off;
			}
			set {
				// Sets the backlight with POWER_RESTORE_API; SetDevicePower's return value is
				// ignored.
				SetDevicePower( "BKL1:", POWER_RESTORE_API, (uint)value );
			}
		}

		/// <summary>
		/// Gets an up-to-date PowerStatus record.
		/// </summary>
		public PowerStatus PowerStatus {
			get {
				return powerStatus;
			}
		}

		/// <summary>
		/// Raises the <see cref="PowerStateResume"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PowerStateResumeEventArgs"/> containing the event data.</param>
		protected virtual void OnPowerStateResume( PowerStateResumeEventArgs e ) {
			if ( PowerStateResume != null ) {
				PowerStateResume( this, e );
			}
		}

		/// <summary>
		/// Raises the <see cref="PowerStatusChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PowerStatusChangedEventArgs"/> containing the event data.</param>
		protected virtual void OnPowerStatusChanged( PowerStatusChangedEventArgs e ) {
			if ( PowerStatusChanged != null ) {
				PowerStatusChanged( this, e );
			}
		}

		/// <summary>
		/// Raises the <see cref="PowerStatusInfoChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PowerStatusInfoChangedEventArgs"/> containing the event data.</param>
		protected virtual void OnPowerStatusInfoChanged( PowerStatusInfoChangedEventArgs e ) {
			if ( PowerStatusInfoChanged != null ) {
				PowerStatusInfoChanged( this, e );
			}
		}

		protected override void WndProc( ref Message msg ) {
			switch ( msg.Msg ) {
				case (int)WM_POWERBROADCAST:
					switch ( (uint)msg.WParam ) {
						case PBT_RESUME:
							// On resume, LParam is cast directly to PowerState, then a fresh
							// status snapshot is raised.
							OnPowerStateResume( new PowerStateResumeEventArgs( (PowerState)( (int)msg.LParam ) ) );
							OnPowerStatusInfoChanged(
								new PowerStatusInfoChangedEventArgs( powerStatus.GetPowerInfo() )
							);
							break;
						// A transition raises only the status snapshot, not PowerStateResume.
						case PBT_TRANSITION:
							OnPowerStatusInfoChanged(
								new PowerStatusInfoChangedEventArgs( powerStatus.GetPowerInfo() )
							);
							break;
					}
					break;
			}

			// Pass all events to base class
			base.WndProc( ref msg );
		}

		[System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
		protected static extern uint SetDevicePower( string pvDevice, uint dwDeviceState, uint DeviceFlags );

		[System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
		protected static extern uint GetDevicePower( string pvDevice, uint dwDeviceFlags, out uint pDevicePowerState );
	}
}
