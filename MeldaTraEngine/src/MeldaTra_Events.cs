/*
 * Identifies engine graphs and filters by plain numbers. CGraph wraps a 64-bit graph ID in which 0
 * stands for the current graph and -1 for an invalid one, and compares graphs by that ID alone. It
 * passes that ID to Module1 to select or close a graph, look up its channel and query recordings.
 * CDsFilterID holds a 128-bit ID as two 64-bit halves.
 */
using System;
using System.Runtime.InteropServices;

namespace MeldaTraEngine
{
	#region Class 'CDsFilterID'
	public struct CDsFilterID
	{
		internal UInt64 m_IDLo;
		internal UInt64 m_IDHi;

		// DSFilterID
		// IID(ID128)
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Compare(CDsFilterID c)
		{
			return c.m_IDLo == this.m_IDLo && c.m_IDHi == this.m_IDHi;
		}
	}
	#endregion

	#region Class CGraph
	public class CGraph: IEquatable<CGraph>
	{
		private Int64 m_ID;
		private CVideoWindow m_pVideoWindow;
		// parameters for background record
		public Record.CRecordProcessID m_ManualRecordProcessID = null;
		// method
		public CGraph()
		{
			// The default constructor gives ID 0, the same value GetCurrentValue uses and
			// IsCurrent tests for.
			m_ID = 0L;
			m_pVideoWindow = null;
		}
		// internal part
		internal CGraph(Int64 v)
		{
			m_ID = v;
			m_pVideoWindow = null;
		}
		internal Int64 GetID()
		{
			return m_ID;
		}
		internal void Set(Int64 v)
		{
			m_ID = v;
		}
		public static CGraph GetCurrentValue()
		{
			return new CGraph(0);
		}
		public static CGraph GetInvalid()
		{
			return new CGraph(-1);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Equals(CGraph obj)
		{
			// Only the numeric ID is compared, so two instances attached to different video
			// windows are still equal; IsSame behaves the same way.
			return obj.m_ID == m_ID;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsSame(CGraph obj)
		{
			return obj.m_ID == m_ID;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsCurrent()
		{
			return m_ID == 0;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsInvalid()
		{
			return m_ID == -1;
		}
		public CVideoWindow GetVideoWindow()
		{
			return m_pVideoWindow;
		}
		public void SetVideoWindow(CVideoWindow v)
		{
			m_pVideoWindow = v;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Select()
		{
			return Module1.VideoWindow_SelectGraph(m_ID);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Close()
		{
			return Module1.VideoWindow_CloseGraph(m_ID);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool CloseAllGraphs()
		{
			// CloseAllGraphs passes -2 where a graph ID would go.
			return Module1.VideoWindow_CloseGraph(-2L);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ParentControlDialogMode([MarshalAs(UnmanagedType.U1)] bool en)
		{
			return Module1.VideoWindow_ParentControlDialogMode(m_ID, en);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool stResetParentControlDialogMode()
		{
			return Module1.VideoWindow_ParentControlDialogMode(-1, false);
		}

		public unsafe BaseTypes.Channel GetCurrentChannel()
		{
			ChListFormat.TChannelInfoStruct* ret =
				(ChListFormat.TChannelInfoStruct*)
				Module1.Engine_GetCurrentChannel(m_ID);
			// A null engine pointer means there is no current channel and gives null; otherwise
			// the fields are copied into a new managed Channel.
			if (ret == null)
			{
				return null;
			}
			return BaseTypes2Engine.Channel_FromEngine(ret);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Scanner_UpdateCurrentChannelFromPlayTimePmtTable()
		{
			return Module1.Scanner_PlayTimePmtParser_UpdateCurrentChannel(m_ID);
		}
		public Record.CRecordProcessID IsAnyRecordingInGraph()
		{
			Int64 isrecording = Module1.Record_IsRecording(m_ID);
			// An engine result of 0 means no recording. Any other value is kept as the record ID
			// together with this graph's ID, which Stop needs later.
			if (isrecording == 0)
			{
				return null;
			}
			return new Record.CRecordProcessID(m_ID, isrecording);
		}
		// debug functions - don't use in applications
		public Int64 Debug_GetIDValue()
		{
			return m_ID;
		}
		public class CMediaChannelStatus
		{
			public bool m_bCrypted;
			public bool m_bNoKey;
			public bool m_bTrafficPressent;
		}
	}
	#endregion

}
