/*
 * Holds the settings and status objects exchanged with the engine about devices, licensing,
 * start-up and modules. The main logic is GetSignalState: the engine fills a native signal struct
 * on the stack, and the method copies it field by field into a new CSignalInfo. The other types
 * are plain data holders, except CModuleInfo, which builds a CModuleID from its own fields.
 */
using System;
using System.Runtime.InteropServices;	//[return: MarshalAs(UnmanagedType.U1)]

namespace MeldaTraEngine
{
	#region Class CSignalInfo
	public class CSignalInfo
	{
		public int m_LevelPercent;
		public int m_LevelMDecibel;
		public bool m_bLevelMDecibelPresent;
		public int m_Quality;
		public bool m_bSignalLocked;
		public bool m_bSignalPresent;
		public bool m_bErrorMessagePresent;
		public Int64 m_TrafficCounter;
		public ENetworkConnectionStatus m_NetworkStatus;
		public Int64 m_DroppedTraffic;
		public int m_TrafficSpeedCurrent;
		public int m_TrafficSpeedMiddle;
		public int m_Peers;

		public CSignalInfo()
		{
			// These assignments repeat the default zero and false values. Fields not listed here,
			// such as the counters and m_NetworkStatus, also start at zero, which is Offline.
			m_bSignalLocked = false;
			m_bSignalPresent = false;
			m_Quality = 0;
			m_LevelMDecibel = 0;
			m_LevelPercent = 0;
			m_bErrorMessagePresent = false;
		}

		/// <summary>
		/// Negative values are error states and 0 to 6 are progress states. The engine integer is
		/// cast directly, so a value not listed here comes through as a raw number.
		/// </summary>
		public enum ENetworkConnectionStatus : int
		{
			Error = -1,
			NetError_NoAdsOnly = -122,
			NetError_AceNotInstalled = -121,
			NetError_CannotFindActivePeers = -120,
			NetError_401InvalidLoginPass = -114,
			NetError_NotSupported = -113,
			NetError_WindowsMediaNotInstalled = -112,
			NetError_TimeOut = -111,
			NetError_HtmlAnswer = -110,
			NetError_ResourceNotFounded404 = -109,
			NetError_AnswerNotRecognized = -108,
			NetError_InvalidURL = -107,
			NetError_SendDataFailed = -106,
			NetError_ConnectionFailed = -105,
			NetError_DnsError = -104,
			NetError_BadAddress = -103,
			NetError_HostNotFounded = -102,
			Playing = 6,
			Buffering = 5,
			Preparing = 4,
			Connecting = 3,
			Locating2 = 2,
			LinkUpdating = 1,
			Offline = 0
		}
	}
	#endregion

	#region Class CAboutEngine
	public class CAboutEngine
	{
		public string m_ExtName;
		public ERegistrationState m_RegistrationState;
		public ELicenceType m_LicenceType;
		public int m_EngineApiVersion;
		public int m_TrialDays;
		public int m_EngineVerion;
		public int m_ModuleApiVersion;
		public int m_PluginApiVersion;
		public bool m_bRelease;
		public bool m_bX64;
		public string m_CurDevice;
		public string m_CurDeviceFile;
		public int m_CurDeviceID;
		public bool m_bNextGen;
		public bool m_bMeldaTraActived;
		public bool m_bProgTvActived;

		public int GetApiVersionOfWrapper()
		{
			// Returns a constant built into the wrapper; it reads no field, so every instance
			// gives the same value.
			return 160;
		}
	}
	#endregion

	#region Class CPreinitialization
	public class CPreinitialization
	{
		public bool m_bNoGraphMode;
		public string m_ConfigPath2;
		public string m_ConfigFileName;
		public bool m_bCheckLastGoodExit;
		public bool m_bRestartApplication;
		public bool m_bEnableCrashReport;
		public bool m_bEnableTimeShiftIconsGeneration;
		public string m_LogsPath;
		public int m_LogLevel;

		public CPreinitialization()
		{
			// Strings start as null and the icon flag as false; the remaining flags and m_LogLevel
			// keep their defaults of false and 0.
			m_ConfigPath2 = null;
			m_ConfigFileName = null;
			m_LogsPath = null;
			m_bEnableTimeShiftIconsGeneration = false;
		}
	}
	#endregion

	#region Class COptions
	public class COptions
	{
		public bool m_bRefreshChannelForNotNetworkChannel;
		public bool m_bSendDiseqCommandEveryLock;
		public bool m_bLockTunerEveryChannelChange;
		public bool m_bPlayTimePmtParser;
		public bool m_bPlayTimePatParser;
		public bool m_bDisableScreenSaver;
		public TimeSpan m_AdditionDelayAfterSetTransponder;
		public bool m_bEnableCI;
		public bool m_bUseOnlyOneCPU;
		public System.Diagnostics.ProcessPriorityClass m_ProcessPriority;
		public bool m_bDebug_ShowAllMessages;
		public int m_MinSymbolRate;
	}
	#endregion

	#region Class DeviceFunctions
	public partial class DeviceFunctions
	{
		public static CSignalInfo GetSignalState(CGraph graph)
		{
			// With no device given, the empty DeviceID, whose m_ID is 0, is passed.
			return GetSignalState(BaseTypes.DeviceID.Empty(), graph);
		}
		public static CSignalInfo GetSignalState(BaseTypes.DeviceID devid)
		{
			// With no graph given, null is passed, which the overload below sends as -1.
			return GetSignalState(devid, null);
		}
		public unsafe static CSignalInfo GetSignalState(BaseTypes.DeviceID devid, CGraph graph)
		{
			ChListFormat.TSignalInfoStruct s;
			// The engine writes into s through its address; a null graph is sent as -1, the same
			// value CGraph uses for an invalid graph.
			Module1.Device_GetSignalState(devid.m_ID, (graph == null) ? -1L : graph.GetID(), &s);
			CSignalInfo ret = new CSignalInfo();
			ret.m_LevelPercent = s.LevelPercent;
			ret.m_LevelMDecibel = s.LevelMDecibel;
			ret.m_bLevelMDecibelPresent = s.bLevelMDecibelPresent;
			ret.m_Quality = s.Quality;
			ret.m_bSignalLocked = s.bSignalLocked;
			ret.m_bSignalPresent = s.bSignalPresent;
			ret.m_bErrorMessagePresent = s.bErrorMessagePresent;
			ret.m_TrafficCounter = s.TrafficCounter;
			ret.m_NetworkStatus = (CSignalInfo.ENetworkConnectionStatus)s.NetworkStatus;
			ret.m_DroppedTraffic = s.DroppedTraffic;
			ret.m_TrafficSpeedCurrent = s.TrafficSpeedCurrent;
			ret.m_TrafficSpeedMiddle = s.TrafficSpeedMiddle;
			ret.m_Peers = s.Peers;
			return ret;
		}

		public class CUsalsSettings
		{
			public bool m_bEnabled;
			public double m_Latitude;
			public double m_Longitude;

			public TimeSpan m_PositionerDelayPerDegree;
		}
	}
	#endregion

	public enum ERegistrationState
	{
	}
	public enum ELicenceType
	{
	}

	#region Class Modules
	public enum EModuleClass
	{
		None
	}
	public class CModuleID
	{
		// Name of module (DLL without .ax / .dll extention)
		public string m_ID;
		public EModuleClass m_Type;

		/// <summary>
		/// A new ID has no name and the None class, which is EModuleClass's only member.
		/// </summary>
		public CModuleID()
		{
			m_ID = null;
			m_Type = EModuleClass.None;
		}
	}
	public class CModuleInfo
	{
		public EModuleClass m_Type;
		public string m_Name;			//FriendlyName or EffectName
		public string m_FileName;
		public int m_Version;
		public int m_ApiVersion;
		public bool m_bEnabled;
		public bool m_bDialogExists;
		/// <summary>
		/// The module ID is taken from the file name, not from m_Name, and keeps the module's type.
		/// </summary>
		public CModuleID GetModuleID()
		{
			CModuleID cm = new CModuleID();
			cm.m_Type = m_Type;
			cm.m_ID = m_FileName;
			return cm;
		}
	}
	public class Modules
	{
	}
	#endregion
}
