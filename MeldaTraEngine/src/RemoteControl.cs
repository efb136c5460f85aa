/*
 * Holds the remote-control settings as plain public fields in a class nested in RemoteControl: the
 * module ID and key as strings, and the two minimum delays as TimeSpan values.
 */
using System;
using System.Runtime.InteropServices;	//[return: MarshalAs(UnmanagedType.U1)]

namespace MeldaTraEngine
{
    public class RemoteControl
    {
        public class Settings
        {
            public string m_RcModuleID;
            public bool m_bOnlyFromThisModule;
            public bool m_StartupTreyTool;
            public string m_KeyForMeldaTraStart;
            public string m_LaunchExeName;
            public bool m_bAnyKey;
            public TimeSpan m_MinFirstDelay;
            public TimeSpan m_MinSecondDelay;
        }
    }
}
