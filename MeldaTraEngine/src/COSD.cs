/*
 * Wraps the engine's on-screen-display calls for one video window. The COSD value lives inside
 * CVideoWindow and takes its graph from the owner reference. It passes overlay window IDs to
 * Module1 to size, draw, show and delete those windows. Settings and window parameters travel as
 * plain nested classes. Two static flags are answered from cached values without calling the
 * engine.
 */
using System;
using System.Drawing;		// Color
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace MeldaTraEngine
{
	#region Class OSD
	/// <summary>
	/// Because this is a struct, any copy of m_OSD carries its own m_pOwner, so calling SetOwner on
	/// a copy leaves the window's own field unchanged.
	/// </summary>
	public struct COSD
	{
		internal CVideoWindow m_pOwner;
		internal static bool m_bIsSubtitleEnabledCache;
		internal static bool m_bIsGuiModeCache;
		public static COSD.COnHideWindow OnHideWindow;

		internal void SetOwner(CVideoWindow v)
		{
			m_pOwner = v;
		}
		public int GetMaxWindowCount()
		{
			// m_pOwner must already be set, as CVideoWindow's constructor does, because the
			// owner's graph ID picks the engine graph.
			return Module1.OSD_GetMaxWindowCount(m_pOwner.m_GraphID.GetID());
		}
		public void Destroy(Int64 id)
		{
			Module1.OSD_SetWindowVisible(id, false);
			Module1.OSD_DeleteWindow(id);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Draw(Int64 id, Bitmap gr)
		{
			Rectangle rect = new Rectangle(0, 0, gr.Width, gr.Height);
			// Locks the whole bitmap read-only in its own pixel format so the engine can read raw
			// pixels from Scan0. The lock is released only after the engine call returns, and the
			// engine's result is returned unchanged.
			BitmapData data = gr.LockBits(rect, ImageLockMode.ReadOnly, gr.PixelFormat);
			bool ret = Module1.OSD_SetBitmap(id, gr.Width, gr.Height, (byte*)data.Scan0.ToPointer());
			gr.UnlockBits(data);
			return ret;
		}
		public void Show(Int64 id, [MarshalAs(UnmanagedType.U1)] bool visible)
		{
			Module1.OSD_SetWindowVisible(id, visible);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsSubtitleEnabled()
		{
			return m_bIsSubtitleEnabledCache;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsGuiMode()
		{
			return m_bIsGuiModeCache;
		}

		public class OSDWindowParams
		{
			public int Left;
			public int Top;
			public int Bottom;
			public int Right;
			public bool bDialog;
			public string Name;
			public int m_Transparency;
			public Int64 m_ID;
		}

		public class COSDSettings
		{
			public bool m_bEnabled;
			public bool m_bHdMode;
			public bool m_bHDModePossible;
			public TimeSpan m_ShowTime;
			public TimeSpan m_SubtitlesDelay;
			public bool m_bSubtitleEnabled;
			public bool m_bKeepOSDRatio;
			public bool m_bGuiMode;
			public Rectangle m_SdSubtitlesRect;
			public Rectangle m_HdSubtitlesRect;
			public Font m_SdSubtitlesFont;
			public Font m_HdSubtitlesFont;
			public Color m_SubtitlesColor;
			public Color m_SubtitlesBackColor;
			public Color m_TransparencyColor;
		}

		public delegate void COnHideWindow(CGraph graph, Int64 wndID);
	}
	#endregion
}
