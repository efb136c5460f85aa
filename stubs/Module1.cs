// Stand-in for the MeldaTra engine's native core (tuners, DirectShow graphs, video renderer, OSD,
// recorder), a Windows host that cannot run here. It has only the functions that the managed API
// calls, and keeps in public state what the engine would know, so that a test or the example can
// do the engine's part (tune a channel, start a recording, report a signal) and read what it was told.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static class Module1
{
	public class Graph
	{
		public unsafe ChListFormat.TChannelInfoStruct* m_pChannel;
		public bool m_bPaused;
		public int m_Zoom;
		public ChListFormat.ELetterBox.Values m_LetterBox;
		public ChListFormat.E3DFormat.Values m_3DFormat;
		public Int64 m_RecordID;
		public bool m_bSelected;
		public bool m_bClosed;
		public bool m_bParentControlDialogMode;
	}
	public class OsdWindow
	{
		public bool m_bVisible;
		public bool m_bDeleted;
		public int m_Width;
		public int m_Height;
		public int[] m_Pixels;
	}

	public static Dictionary<Int64, Graph> m_Graphs = new Dictionary<Int64, Graph>();
	public static Dictionary<Int64, OsdWindow> m_OsdWindows = new Dictionary<Int64, OsdWindow>();
	public static int m_Parallax;
	public static bool m_bMultiChannelRendering;
	public static int m_MaxOsdWindowCount;
	public static ChListFormat.TSignalInfoStruct m_Signal;
	public static int m_AllocatedBlocks;

	public static T Get<T>(Dictionary<Int64, T> items, Int64 id) where T : new()
	{
		T v;
		if (!items.TryGetValue(id, out v))
		{
			v = new T();
			items[id] = v;
		}
		return v;
	}

	// memory
	public static unsafe void* @new(ulong size)
	{
		m_AllocatedBlocks++;
		return Marshal.AllocHGlobal((IntPtr)(long)size).ToPointer();
	}
	public static unsafe void delete(void* p)
	{
		if (p != null)
		{
			m_AllocatedBlocks--;
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}

	// graphs
	public static bool VideoWindow_SelectGraph(Int64 graph)
	{
		Get(m_Graphs, graph).m_bSelected = true;
		return true;
	}
	public static bool VideoWindow_CloseGraph(Int64 graph)
	{
		if (graph == -2)
		{
			foreach (Graph g in m_Graphs.Values)
			{
				g.m_bClosed = true;
			}
			return true;
		}
		Get(m_Graphs, graph).m_bClosed = true;
		return true;
	}
	public static bool VideoWindow_ParentControlDialogMode(Int64 graph, bool en)
	{
		if (graph == -1)
		{
			foreach (Graph g in m_Graphs.Values)
			{
				g.m_bParentControlDialogMode = false;
			}
			return true;
		}
		Get(m_Graphs, graph).m_bParentControlDialogMode = en;
		return true;
	}
	public static unsafe void* Engine_GetCurrentChannel(Int64 graph)
	{
		return Get(m_Graphs, graph).m_pChannel;
	}
	public static unsafe bool Scanner_PlayTimePmtParser_UpdateCurrentChannel(Int64 graph)
	{
		return Get(m_Graphs, graph).m_pChannel != null;
	}
	public static bool Playback_IsPaused(Int64 graph)
	{
		return Get(m_Graphs, graph).m_bPaused;
	}

	// video window
	public static int VideoWindow_GetVideoZoom(Int64 graph)
	{
		return Get(m_Graphs, graph).m_Zoom;
	}
	public static bool VideoWindow_SetVideoZoom(Int64 graph, int v)
	{
		Get(m_Graphs, graph).m_Zoom = v;
		return true;
	}
	public static ChListFormat.ELetterBox.Values VideoWindow_GetLetterBox(Int64 graph)
	{
		return Get(m_Graphs, graph).m_LetterBox;
	}
	public static bool VideoWindow_SetLetterBox(Int64 graph, ChListFormat.ELetterBox.Values v)
	{
		Get(m_Graphs, graph).m_LetterBox = v;
		return true;
	}
	public static ChListFormat.E3DFormat.Values VideoWindow_Get3DFormat(Int64 graph)
	{
		return Get(m_Graphs, graph).m_3DFormat;
	}
	public static bool VideoWindow_Set3DFormat(Int64 graph, ChListFormat.E3DFormat.Values v)
	{
		Get(m_Graphs, graph).m_3DFormat = v;
		return true;
	}
	// -100000 only reads
	public static int VideoWindow_GetSetParallax(int v)
	{
		if (v != -100000)
		{
			m_Parallax = v;
		}
		return m_Parallax;
	}
	public static bool VideoWindow_MultiChannelRendering(bool renderAllWindows)
	{
		m_bMultiChannelRendering = renderAllWindows;
		return true;
	}

	// OSD
	public static int OSD_GetMaxWindowCount(Int64 graph)
	{
		return m_MaxOsdWindowCount;
	}
	public static void OSD_SetWindowVisible(Int64 id, bool visible)
	{
		Get(m_OsdWindows, id).m_bVisible = visible;
	}
	public static void OSD_DeleteWindow(Int64 id)
	{
		Get(m_OsdWindows, id).m_bDeleted = true;
	}
	// 32-bit pixels
	public static unsafe bool OSD_SetBitmap(Int64 id, int width, int height, byte* bits)
	{
		OsdWindow w = Get(m_OsdWindows, id);
		w.m_Width = width;
		w.m_Height = height;
		w.m_Pixels = new int[width * height];
		Marshal.Copy((IntPtr)bits, w.m_Pixels, 0, width * height);
		return true;
	}

	// recording: graph -1 asks about any graph
	public static Int64 Record_IsRecording(Int64 graph)
	{
		if (graph == -1)
		{
			foreach (Graph g in m_Graphs.Values)
			{
				if (g.m_RecordID != 0)
				{
					return g.m_RecordID;
				}
			}
			return 0;
		}
		return Get(m_Graphs, graph).m_RecordID;
	}
	public static bool Record_Stop(Int64 graph, Int64 id)
	{
		Graph g = Get(m_Graphs, graph);
		if (id == 0 || g.m_RecordID != id)
		{
			return false;
		}
		g.m_RecordID = 0;
		return true;
	}

	// signal of the one tuner, for a graph or a device
	public static unsafe void Device_GetSignalState(int device, Int64 graph, ChListFormat.TSignalInfoStruct* info)
	{
		*info = m_Signal;
	}

	// scanner environments: none is created by the managed API
	public static unsafe void Scanner_DestroyEnvironment(void* env)
	{
	}
	public static unsafe void Scanner_Terminated(void* env)
	{
	}
}
