/*
 * Collects static P/Invoke declarations for Windows CE libraries: local memory, sound, icons,
 * message queues, events and waits, GPS and the connection manager. Only LocalAllocMem and
 * LocalFreeMem have bodies. They wrap the raw allocator so that failures become exceptions. The
 * structs mirror native layouts and are passed by ref to the queue functions.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace SpoonAlarm
{
	internal class SpWnd32
	{
		/// <summary>
		/// Both allocator functions are bound by ordinal through EntryPoint rather than by name.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint = "#33", SetLastError = true)]
		public static extern IntPtr LocalAlloc(int flags, int byteCount);

		[DllImport("coredll.dll", EntryPoint = "#36", SetLastError = true)]
		public static extern IntPtr LocalFree(IntPtr hMem);

		private const int LMEM_FIXED = 0x0000;
		private const int LMEM_ZEROINIT = 0x0040;
		/// <summary>
		/// LPTR combines fixed and zero-initialised, so every block from LocalAllocMem is a
		/// directly usable pointer with all bytes zero.
		/// </summary>
		private const int LPTR = (LMEM_FIXED|LMEM_ZEROINIT);

		/// <summary>
		/// Throws OutOfMemoryException instead of returning zero, so callers never see a null
		/// block. Release the block with LocalFreeMem.
		/// </summary>
		public static IntPtr LocalAllocMem(int byteCount)
		{
			IntPtr memory = LocalAlloc(LPTR, byteCount);
			if (memory == IntPtr.Zero)
			{
				throw new OutOfMemoryException();
			}
			return memory;
		}

		/// <summary>
		/// A zero handle is ignored. LocalFree returns zero on success, so any non-zero result
		/// throws a Win32Exception carrying the error code SetLastError preserved.
		/// </summary>
		public static void LocalFreeMem(IntPtr hMem)
		{
			if (hMem != IntPtr.Zero)
			{
				if (LocalFree(hMem) != IntPtr.Zero)
				{
					throw new Win32Exception(Marshal.GetLastWin32Error());
				}
				hMem = IntPtr.Zero;
			}
		}


		/// <summary>
		/// Combine these with bitwise OR and cast to int for PlaySound. SND_ALIAS_ID already
		/// includes the SND_ALIAS bit, and SND_RESOURCE includes the SND_MEMORY bit.
		/// </summary>
		public enum SoundFlags
		{
			SND_SYNC = 0x0000,  /* play synchronously (default) */
			SND_ASYNC = 0x0001,  /* play asynchronously */
			SND_NODEFAULT = 0x0002,  /* silence (!default) if sound not found */
			SND_MEMORY = 0x0004,  /* pszSound points to a memory file */
			SND_LOOP = 0x0008,  /* loop the sound until next sndPlaySound */
			SND_NOSTOP = 0x0010,  /* don't stop any currently playing sound */
			SND_NOWAIT = 0x00002000, /* don't wait if the driver is busy */
			SND_ALIAS = 0x00010000, /* name is a registry alias */
			SND_ALIAS_ID = 0x00110000, /* alias is a predefined ID */
			SND_FILENAME = 0x00020000, /* name is file name */
			SND_RESOURCE = 0x00040004,  /* Named SH resource; requires hmod */
		}

		[DllImport("CoreDll.DLL", SetLastError = true)]
		public static extern int PlaySound(string szSound, IntPtr hMod, int flags);
		[DllImport("coredll.dll")]
		public static extern IntPtr DestroyIcon(IntPtr hIcon);
		[DllImport("coredll.dll")]
		public static extern IntPtr ExtractIconEx(string lpszFile,
			int nIconIndex, int hiconLarge, ref IntPtr hIcon, uint nIcons);
		[DllImport("coredll.dll")]
		public static extern uint RegisterWindowMessage(string lpMessage);
		[DllImport("coredll.dll")]
		public static extern int GetLastError();
		[DllImport("coredll.dll")]
		public static extern bool Shell_NotifyIcon(uint dwMessage, IntPtr lpData);
		/// <summary>
		/// The options struct is passed by ref, and its dwSize must hold the struct size, for
		/// example from Marshal.SizeOf.
		/// </summary>
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern IntPtr CreateMsgQueue(String lpName,
			ref MSGQUEUEOPTIONS lpOptions);
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern IntPtr OpenMsgQueue(IntPtr hSrcProc, IntPtr hMsgQ,
			ref MSGQUEUEOPTIONS lpOptions);
		/// <summary>
		/// At most cbBufferSize bytes are copied into lpBuffer; the count actually read and the
		/// message flags come back through the out parameters.
		/// </summary>
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern Int32 ReadMsgQueue(IntPtr hMsgQ,
			Byte[] lpBuffer, UInt32 cbBufferSize,
			out UInt32 lpNumberOfBytesRead,
			UInt32 dwTimeout, out UInt32 pdwFlags);
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern Int32 WriteMsgQueue(IntPtr hMsgQ,
			Byte[] lpBuffer, UInt32 cbDataSize, UInt32 dwTimeout, UInt32 dwFlags);
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern Int32 GetMsgQueueInfo(IntPtr hMsgQ,
			ref SpWnd32.MSGQUEUEINFO lpInfo);
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern Int32 CloseMsgQueue(IntPtr hMsgQ);
		[DllImport("coredll.dll")]
		public static extern Int32 CloseHandle(IntPtr hObject);

		[DllImport("coredll.dll")]
		public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, int bManualReset, int bInitialState, StringBuilder lpName);
		/// <summary>
		/// Two overloads of the same import: one takes a raw int, the other the enum below.
		/// EventSet has the same value as EVENT_SET.
		/// </summary>
		[DllImport("coredll.dll")]
		public static extern int EventModify(IntPtr hHandle, int dwFunc);

		public enum EventModification
		{
			EventPulse = 1,
			EventReset = 2,
			EventSet   = 3
		}
		[DllImport("coredll.dll")]
		public static extern int EventModify(IntPtr hEvent, EventModification modification);

		/// <summary>
		/// A wait returns WAIT_OBJECT_0 plus the index of the signalled handle, so 0 means the
		/// first handle; WAIT_FAILED is -1.
		/// </summary>
		public const Int32 WAIT_OBJECT_0 = 0x00000000;
		public const Int32 EVENT_SET = 3;
		public const Int32 WAIT_FAILED = -1;

		/// <summary>
		/// One overload takes a pointer to a native handle array, the other a managed array with
		/// unsigned count and timeout.
		/// </summary>
		[DllImport("coredll.dll")]
		public static extern int WaitForMultipleObjects(int nCount, IntPtr lpHandles,
			int fWaitAll, int dwMilliseconds);
		[DllImport("coredll.dll")]
		public static extern int WaitForMultipleObjects(uint nCount, IntPtr[] hHandles,
			int fWaitAll, uint dwMilliseconds);
		
		/// <summary>
		/// The two IntPtr arguments are event handles for new location data and device state
		/// changes.
		/// </summary>
		[DllImport("gpsapi.dll")]
		public static extern IntPtr GPSOpenDevice(IntPtr hNewLocationData,
			IntPtr hDeviceStateChange, String szDeviceName, int dwFlags);

		[DllImport("gpsapi.dll")]
		public static extern int GPSCloseDevice(IntPtr hGPSDevice);

		[DllImport("gpsapi.dll")]
		public static extern int GPSGetPosition(IntPtr hGPSDevice, IntPtr pGPSPosition,
			int dwMaximumAge, int dwFlags);

		[DllImport("gpsapi.dll")]
		public static extern int GPSGetDeviceState(IntPtr pGPSDevice);

		/// <summary>
		/// Unlike the imports above, the connection-manager imports are internal, so they are
		/// visible only inside this assembly.
		/// </summary>
		[DllImport("CellCore.dll", SetLastError = true)]
		internal static extern int ConnMgrReleaseConnection(IntPtr hConnection, int bCache);
		[DllImport("CellCore.dll", SetLastError = true)]
		internal static extern int ConnMgrEstablishConnection(IntPtr pConnInfo, out IntPtr phConnection);
		[DllImport("CellCore.dll", SetLastError = true)]
		internal static extern int ConnMgrEstablishConnectionSync(IntPtr pConnInfo, out IntPtr phConnection, int dwTimeout, out int dwStatus);
		[DllImport("CellCore.dll", SetLastError = true)]
		internal static extern int ConnMgrEnumDestinations(int nIndex, IntPtr pDestinationInfo);
		[DllImport("CellCore.dll", SetLastError = true)]
		internal static extern int ConnMgrMapURL(String pwszUrl, ref Guid pguid, int passZero );
		[DllImport("CellCore.dll", SetLastError = true)]
		internal static extern int ConnMgrConnectionStatus(IntPtr hConnection, out int pdwStatus);

		/// <summary>
		/// C# structs are laid out sequentially by default, so field order here is the native
		/// order. Reordering the fields breaks marshalling.
		/// </summary>
		public struct MSGQUEUEOPTIONS
		{
			public UInt32 dwSize;
			public UInt32 dwFlags;
			public UInt32 dwMaxMessages;
			public UInt32 cbMaxMessage;
			public Int32  bReadAccess;
		}

		/// <summary>
		/// Passed by reference, so the native call writes the queue's state into it.
		/// </summary>
		public struct MSGQUEUEINFO
		{
			public UInt32 dwSize;
			public UInt32 dwFlags;
			public UInt32 dwMaxMessages;
			public UInt32 cbMaxMessage;
			public UInt32 dwCurrentMessages;
			public UInt32 dwMaxQueueMessages;
			/// <summary>
			/// The struct ends with two 16-bit counts rather than 32-bit fields, and the native
			/// layout depends on that.
			/// </summary>
			public UInt16 wNumReaders;
			public UInt16 wNumWriters;
		}
	}
}
