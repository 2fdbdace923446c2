using System;
using System.Runtime.InteropServices;

namespace ISBoxer_Toolkit.Utils
{
	/// <summary>
	/// Reads the current and maximum clock speed of each processor from Windows (powrprof
	/// CallNtPowerInformation, ProcessorInformation), so that a CPU held below its full speed by
	/// the power plan can be noticed.
	/// </summary>
	public class PowerProfile
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct PROCESSOR_POWER_INFORMATION
		{
			public uint Number;
			public uint MaxMhz;
			public uint CurrentMhz;
			public uint MhzLimit;
			public uint MaxIdleState;
			public uint CurrentIdleState;
		}

		const int ProcessorInformation = 11;
		const uint STATUS_SUCCESS = 0;

		[DllImport("powrprof.dll")]
		static extern uint CallNtPowerInformation(int InformationLevel, IntPtr lpInputBuffer, int nInputBufferSize, [Out] PROCESSOR_POWER_INFORMATION[] lpOutputBuffer, int nOutputBufferSize);

		/// <summary>
		/// One entry per logical processor, or null when Windows does not give the figures (also
		/// where there is no powrprof, as on other systems).
		/// </summary>
		public static PROCESSOR_POWER_INFORMATION[] GetProcessorInformation()
		{
			PROCESSOR_POWER_INFORMATION[] info = new PROCESSOR_POWER_INFORMATION[Environment.ProcessorCount];
			try
			{
				uint status = CallNtPowerInformation(ProcessorInformation, IntPtr.Zero, 0, info, info.Length * Marshal.SizeOf(typeof(PROCESSOR_POWER_INFORMATION)));
				if (status != STATUS_SUCCESS)
					return null;
				return info;
			}
			catch (DllNotFoundException)
			{
				return null;
			}
			catch (EntryPointNotFoundException)
			{
				return null;
			}
		}
	}
}
