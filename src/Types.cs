using System.Runtime.InteropServices;

namespace GPRConfiguration
{
	/// <summary>
	/// A transmitter or receiver: frequency 0, id 4, x 8, y 12, z 16, value 20.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct RTX
	{
	}

	/// <summary>
	/// id 0, name 4, DAD id 32, angle 36, x 40, y 44, z 48, type 52, transmitters 56, receivers 72
	/// (maps keyed by id), width 88, height 92.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 96)]
	internal struct Antenna
	{
	}

	/// <summary>
	/// id 0, frequency 4, vertical 8, name 12, channels 40.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	internal struct Array
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 52)]
	internal struct Channel
	{
	}

	/// <summary>
	/// IP 0, port 28, id 32, type 36, kHz 40 and 44, degrees 48 and 52, ns 56, us 58, ms 60, flags 62
	/// to 64, value 66.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 68)]
	internal struct DAD
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct Encoder
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 20)]
	internal struct GPS
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 9)]
	internal struct RemoteControl
	{
	}

	/// <summary>
	/// vtable 0, name 8, maps keyed by id: DADs 36, antennas 52, channels 68, arrays 84; encoder 100,
	/// GPS 116, type 136, remote control 140, flag 149, width 152 and height 160 as doubles.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 168)]
	internal struct RadarConfiguration
	{
		internal enum ConfigurationType
		{
		}
	}

	/// <summary>
	/// The base configuration at 0, the shared configuration it derives from at 168, and the
	/// override flags at 176 to 180.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 184)]
	internal struct CustomRadarConfiguration
	{
	}

	/// <summary>
	/// Holds only the configuration it edits.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct RadarConfigurationEditor
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct RadarConfigurationReader
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct RadarConfigurationWriter
	{
	}

	/// <summary>
	/// An output file stream (std.basic_ofstream_char) at 0.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 168)]
	internal struct DOMWriter
	{
	}
}
