/*
 * Identifies and controls recordings. CRecordProcessID pairs a graph ID with the engine's record
 * ID so Stop can address one recording, and it can be rebuilt from decimal text. The other types
 * carry record and transcoder settings, and API reports whether any recording is running.
 */
using System;
using System.Runtime.InteropServices;

namespace MeldaTraEngine.Record
{
	public class CRecordProcessID
	{
		internal Int64 m_GraphID;
		internal Int64 m_ID;
		public string GetAsString()
		{
			return m_ID.ToString();
		}
		internal CRecordProcessID(Int64 graphid, Int64 id)
		{
			m_GraphID = graphid;
			m_ID = id;
		}
		public CRecordProcessID(CGraph graphid, string s)
		{
			// A null graph maps to ID 0, which CGraph treats as the current graph. If the text
			// does not parse, TryParse leaves v at 0, so the record ID becomes 0.
			m_GraphID = (graphid == null) ? 0 : graphid.GetID();
			UInt64 v;
			UInt64.TryParse(s, out v);
			// The unsigned value is stored as a signed one: "18446744073709551615" becomes -1,
			// which GetAsString prints as "-1" while GetAsInt64 still returns
			// 18446744073709551615.
			m_ID = (Int64)v;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Stop()
		{
			return Module1.Record_Stop(m_GraphID, m_ID);
		}
		public UInt64 GetAsInt64()
		{
			return (UInt64)m_ID;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsSame(CRecordProcessID id)
		{
			// Compares only the record ID, not the graph ID.
			return m_ID == id.m_ID;
		}
	}
	public enum ERecordFormat
	{
	}
	public class CRecordSettings
	{
		public struct CTranscoderParams
		{
			public CDsFilterID m_VideoEncoder;
			public int m_VideoBitrate;
			public int m_VideoQuality;
			public int m_NewWidth;
			public int m_NewHeight;
			public bool m_bResize;
			public CDsFilterID m_AudioEncoder;
			public int m_AudioBitrate;
		} ;
		public ERecordFormat m_Mpeg2TvChannels;
		public ERecordFormat m_h264TvChannels;
		public ERecordFormat m_RadioChannels;
		public ERecordFormat m_InternetTV;
		public ERecordFormat m_InternetRadio;
		public CTranscoderParams m_Mpeg2TvTranscoderParams;
		public CTranscoderParams m_h264TvTranscoderParams;
		public CTranscoderParams m_RadioTranscoderParams;
		public CTranscoderParams m_InternetTvTranscoderParams;
		public CTranscoderParams m_InternetRadioTranscoderParams;
		public string m_Directory1;
		public string m_Directory2;
		public string m_Directory3;
		public Int64 m_SplitBySize;
		public bool m_bDoSplitBySize;
		public TimeSpan m_SplitByTime;
		public bool m_bDoSplitByTime;
		public TimeSpan m_MinFileRec;
		public bool m_bDoMinFileRec2;
		public bool m_bAllAudioStreams;
		public bool m_bSubtitles;
	}
	public class CGraphRecordPossibility
	{
		public bool m_bIsRecodingNow;
		public bool m_bPossibleRecord;
		public bool m_bPossibleDownload;
		public string m_ClipUrl;
		public string m_ClipExt;
	}
	public class API
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsAnyRecording()
		{
			// Passes -1 instead of a graph ID and treats any non-zero result as a running
			// recording.
			return Module1.Record_IsRecording(-1) != 0;
		}
	}
}
