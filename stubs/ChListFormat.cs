// Stand-in: the native structures of the MeldaTra engine's core that the managed API reads and writes.
using System;

namespace ChListFormat
{
	public struct ELetterBox
	{
		// the numbers are the engine's; BaseTypes.ELetterBox uses the same
		public enum Values
		{
		}
	}
	public struct E3DFormat
	{
		// the numbers are the engine's; BaseTypes.E3DFormat uses the same
		public enum Values
		{
		}
	}
	public unsafe struct TChannelInfoStruct
	{
		public int TunerType;
		public int Frequency;
		public bool IsVertPol;
		public int SymbolRate;
		public bool MultiInputStreamIDCtl;
		public int MultiInputStreamID;
		public fixed char Url[256];
	}
	public struct TSignalInfoStruct
	{
		public int LevelPercent;
		public int LevelMDecibel;
		public bool bLevelMDecibelPresent;
		public int Quality;
		public bool bSignalLocked;
		public bool bSignalPresent;
		public bool bErrorMessagePresent;
		public Int64 TrafficCounter;
		public int NetworkStatus;
		public Int64 DroppedTraffic;
		public int TrafficSpeedCurrent;
		public int TrafficSpeedMiddle;
		public int Peers;
	}
}

namespace ChFormat
{
	public struct TCreateScannerEnvironmentParams
	{
		public struct TChannelsBuffer
		{
		}
	}
}
