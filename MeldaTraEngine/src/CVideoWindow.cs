/*
 * Represents the video window of one engine graph. Each instance method passes the graph's numeric
 * ID to a Module1 call for pause state, zoom, letterbox or 3D format. The static methods change
 * parallax and multi-channel rendering without naming any graph. The constructor links window and
 * graph in both directions and points the embedded OSD at this window, so it must run before any
 * OSD call.
 */
using System;
using System.Runtime.InteropServices;

namespace MeldaTraEngine
{
	#region Class CVideoWindow
	public class CVideoWindow : IDisposable
	{
		internal IntPtr m_Parent;
		internal CGraph m_GraphID;
		internal object m_Tag;
		public string m_DefaultCaption;
		public COSD m_OSD;

		public CVideoWindow(CGraph graph)
		{
			m_GraphID = graph;
			// After this, the graph's GetVideoWindow returns this instance; creating a second
			// window for the same graph replaces that link.
			graph.SetVideoWindow(this);
			m_OSD.m_pOwner = this;
			m_Parent = IntPtr.Zero;
			m_Tag = null;
		}
		public CGraph GetID()
		{
			return m_GraphID;
		}
		public static void MoveWindowSeries([MarshalAs(UnmanagedType.U1)] bool before, [MarshalAs(UnmanagedType.U1)] bool is_process)
		{
		}
		public IntPtr GetParentHwnd()
		{
			return m_Parent;
		}
		public object GetTag()
		{
			return m_Tag;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsPaused()
		{
			return Module1.Playback_IsPaused(m_GraphID.GetID());
		}
		public int GetZoom()
		{
			return Module1.VideoWindow_GetVideoZoom(m_GraphID.GetID());
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetZoom2(int v)
		{
			return Module1.VideoWindow_SetVideoZoom(m_GraphID.GetID(), v);
		}
		public BaseTypes.ELetterBox GetLetterBox()
		{
			// Plain casts between the BaseTypes enums and the engine enums, with no range check,
			// so an unnamed engine value comes through as its raw number.
			return (BaseTypes.ELetterBox)Module1.VideoWindow_GetLetterBox(m_GraphID.GetID());
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetLetterBox(BaseTypes.ELetterBox lb)
		{
			return Module1.VideoWindow_SetLetterBox(m_GraphID.GetID(), (ChListFormat.ELetterBox.Values)lb);
		}
		public BaseTypes.E3DFormat Get3DFormat()
		{
			return (BaseTypes.E3DFormat)Module1.VideoWindow_Get3DFormat(m_GraphID.GetID());
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Set3DFormat(BaseTypes.E3DFormat lb)
		{
			return Module1.VideoWindow_Set3DFormat(m_GraphID.GetID(), (ChListFormat.E3DFormat.Values)lb);
		}
		public static int GetParallax()
		{
			// Both parallax methods share one engine call; the getter passes the constant -100000
			// in place of a new value and returns the engine's answer.
			return Module1.VideoWindow_GetSetParallax(-100000);
		}
		public static int SetParallax(int v)
		{
			return Module1.VideoWindow_GetSetParallax(v);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool MultiChannelRendering([MarshalAs(UnmanagedType.U1)] bool renderAllWindows)
		{
			return Module1.VideoWindow_MultiChannelRendering(renderAllWindows);
		}
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
