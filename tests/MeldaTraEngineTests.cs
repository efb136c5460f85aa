using System;
using System.Drawing;
using System.Drawing.Imaging;
using BaseTypes;
using ChFormat;
using MeldaTraEngine;
using MeldaTraEngine.Record;
using PritaRio.Scanner;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The stand-in in stubs/ plays the engine: each test sets what the engine would know and reads what it was told.
public class MeldaTraEngineTests
{
	/// <summary>
	/// xUnit builds a new instance for each fact, so this runs before every test.
	/// </summary>
	public MeldaTraEngineTests()
	{
		// Emptied tables make Get create fresh entries, with null channels, zero record IDs and
		// false flags.
		Module1.m_Graphs.Clear();
		Module1.m_OsdWindows.Clear();
	}

	[Fact]
	public unsafe void CurrentChannel()
	{
		CGraph graph = CGraph.GetCurrentValue();
		// Graph 0 has no channel pointer yet, so a null Channel is expected, and the PMT update
		// reports false for the same reason.
		Assert.Null(graph.GetCurrentChannel());
		Assert.False(graph.Scanner_UpdateCurrentChannelFromPlayTimePmtTable());

		// AllocHGlobal does not zero memory, so each field that is read is set, and the URL below
		// is terminated explicitly. This counts as one block in m_AllocatedBlocks.
		ChListFormat.TChannelInfoStruct* native = (ChListFormat.TChannelInfoStruct*)Module1.@new((ulong)sizeof(ChListFormat.TChannelInfoStruct));
		native->TunerType = (int)ETunerTypes.Satellite;
		native->Frequency = 11727000;
		native->IsVertPol = true;
		native->SymbolRate = 27500000;
		native->MultiInputStreamIDCtl = true;
		native->MultiInputStreamID = 7;
		string url = "dvb://s/1";
		// The loop runs to i == Length so that index 9 of the nine-character URL gets the
		// terminating '\0'.
		for (int i = 0; i <= url.Length; i++)
		{
			native->Url[i] = (i < url.Length) ? url[i] : '\0';
		}
		Module1.Get(Module1.m_Graphs, 0).m_pChannel = native;

		Channel ch = graph.GetCurrentChannel();
		Assert.Equal(ETunerTypes.Satellite, ch.m_TunerType);
		Assert.Equal(11727000, ch.m_Frequency);
		Assert.True(ch.m_IsVertPol);
		Assert.Equal(27500000, ch.m_SymbolRate);
		Assert.Equal(url, ch.m_Url);
		Assert.True(ch.m_S2Ext.MultiInputStreamIDCtl);
		Assert.Equal(7, ch.m_S2Ext.MultiInputStreamID);
		// 11727000 / 1000 gives 11727, and 27500000 / 1000 gives 27500. V comes from IsVertPol,
		// and MIS#7 appears because the control flag is on.
		Assert.Equal("11727 - V - 27500 MIS#7", Static.GetTransponderCaptionForChannel(ch));
		Assert.True(graph.Scanner_UpdateCurrentChannelFromPlayTimePmtTable());
		// The invalid graph maps to entry -1, which never got a channel.
		Assert.Null(CGraph.GetInvalid().GetCurrentChannel());
		Module1.delete(native);
	}

	[Fact]
	public void GraphControl()
	{
		CGraph current = CGraph.GetCurrentValue();
		CGraph invalid = CGraph.GetInvalid();
		Assert.True(current.IsCurrent());
		Assert.False(current.IsInvalid());
		Assert.True(invalid.IsInvalid());
		Assert.True(current.Equals(new CGraph()));
		Assert.True(current.IsSame(new CGraph()));
		Assert.False(current.IsSame(invalid));

		Assert.True(current.Select());
		Assert.True(Module1.Get(Module1.m_Graphs, 0).m_bSelected);
		// Reading entry -1 through Get also creates it, which the direct indexing below relies on.
		Assert.False(Module1.Get(Module1.m_Graphs, -1).m_bSelected);

		Assert.True(current.ParentControlDialogMode(true));
		Assert.True(invalid.ParentControlDialogMode(true));
		Assert.True(CGraph.stResetParentControlDialogMode());
		Assert.False(Module1.m_Graphs[0].m_bParentControlDialogMode);
		Assert.False(Module1.m_Graphs[-1].m_bParentControlDialogMode);

		Assert.True(invalid.Close());
		Assert.True(Module1.m_Graphs[-1].m_bClosed);
		Assert.False(Module1.m_Graphs[0].m_bClosed);
		Assert.True(CGraph.CloseAllGraphs());
		Assert.True(Module1.m_Graphs[0].m_bClosed);
	}

	[Fact]
	public void VideoWindow()
	{
		CGraph graph = CGraph.GetCurrentValue();
		CVideoWindow wnd = new CVideoWindow(graph);
		Assert.Same(wnd, graph.GetVideoWindow());
		Assert.Same(graph, wnd.GetID());

		Assert.True(wnd.SetZoom2(150));
		Assert.Equal(150, wnd.GetZoom());
		Assert.True(wnd.SetLetterBox((ELetterBox)2));
		Assert.Equal((ELetterBox)2, wnd.GetLetterBox());
		Assert.True(wnd.Set3DFormat((E3DFormat)3));
		Assert.Equal((E3DFormat)3, wnd.Get3DFormat());

		Assert.Equal(-5, CVideoWindow.SetParallax(-5));
		Assert.Equal(-5, CVideoWindow.GetParallax());
		Assert.True(CVideoWindow.MultiChannelRendering(true));
		Assert.True(Module1.m_bMultiChannelRendering);

		Assert.False(wnd.IsPaused());
		// Entry 0 exists here because the previous IsPaused call went through Get.
		Module1.m_Graphs[0].m_bPaused = true;
		Assert.True(wnd.IsPaused());
		wnd.Dispose();
	}

	[Fact]
	public void OSD()
	{
		CVideoWindow wnd = new CVideoWindow(CGraph.GetCurrentValue());
		Module1.m_MaxOsdWindowCount = 8;
		Assert.Equal(8, wnd.m_OSD.GetMaxWindowCount());

		using (Bitmap bmp = new Bitmap(3, 2, PixelFormat.Format32bppArgb))
		{
			// In a 3x2 bitmap, pixel (1,1) lands at row-major index 1*3 + 1 = 4. Untouched pixels
			// of the new ARGB bitmap are expected to be 0.
			bmp.SetPixel(1, 1, Color.FromArgb(255, 10, 20, 30));
			Assert.True(wnd.m_OSD.Draw(4, bmp));
		}
		Module1.OsdWindow osd = Module1.m_OsdWindows[4];
		Assert.Equal(3, osd.m_Width);
		Assert.Equal(2, osd.m_Height);
		Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), osd.m_Pixels[4]);
		Assert.Equal(0, osd.m_Pixels[0]);

		wnd.m_OSD.Show(4, true);
		Assert.True(osd.m_bVisible);
		wnd.m_OSD.Show(4, false);
		Assert.False(osd.m_bVisible);
		wnd.m_OSD.Show(4, true);
		// Destroy is expected to hide the window and mark it deleted.
		wnd.m_OSD.Destroy(4);
		Assert.False(osd.m_bVisible);
		Assert.True(osd.m_bDeleted);
	}

	[Fact]
	public void Recording()
	{
		CGraph graph = CGraph.GetCurrentValue();
		// A zero record ID means no recording, so null is expected.
		Assert.Null(graph.IsAnyRecordingInGraph());
		Assert.False(API.IsAnyRecording());
		Module1.Get(Module1.m_Graphs, 0).m_RecordID = 42;

		CRecordProcessID rec = graph.IsAnyRecordingInGraph();
		Assert.True(API.IsAnyRecording());
		Assert.Equal("42", rec.GetAsString());
		Assert.True(new CRecordProcessID(graph, rec.GetAsString()).IsSame(rec));

		// The text "abc" matches no recording, so Stop fails and the recording survives. The
		// numeric string then stops it even without a graph.
		Assert.False(new CRecordProcessID(null, "abc").Stop());
		Assert.True(API.IsAnyRecording());
		Assert.True(new CRecordProcessID(null, rec.GetAsString()).Stop());
		Assert.Null(graph.IsAnyRecordingInGraph());
		Assert.False(API.IsAnyRecording());
	}

	[Fact]
	public void SignalState()
	{
		Module1.m_Signal.LevelPercent = 81;
		Module1.m_Signal.LevelMDecibel = -45000;
		Module1.m_Signal.bLevelMDecibelPresent = true;
		Module1.m_Signal.Quality = 93;
		Module1.m_Signal.bSignalLocked = true;
		Module1.m_Signal.bSignalPresent = true;
		// 5000000000 exceeds Int32's maximum of 2147483647, which checks that the 64-bit counter
		// survives the copy.
		Module1.m_Signal.TrafficCounter = 5000000000L;
		Module1.m_Signal.NetworkStatus = (int)CSignalInfo.ENetworkConnectionStatus.Playing;
		Module1.m_Signal.DroppedTraffic = 12;
		Module1.m_Signal.TrafficSpeedCurrent = 4000;
		Module1.m_Signal.TrafficSpeedMiddle = 3500;
		Module1.m_Signal.Peers = 2;

		foreach (CSignalInfo s in new[] { DeviceFunctions.GetSignalState(CGraph.GetCurrentValue()), DeviceFunctions.GetSignalState(DeviceID.Empty()) })
		{
			Assert.Equal(81, s.m_LevelPercent);
			Assert.Equal(-45000, s.m_LevelMDecibel);
			Assert.True(s.m_bLevelMDecibelPresent);
			Assert.Equal(93, s.m_Quality);
			Assert.True(s.m_bSignalLocked);
			Assert.True(s.m_bSignalPresent);
			Assert.False(s.m_bErrorMessagePresent);
			Assert.Equal(5000000000L, s.m_TrafficCounter);
			Assert.Equal(CSignalInfo.ENetworkConnectionStatus.Playing, s.m_NetworkStatus);
			Assert.Equal(12, s.m_DroppedTraffic);
			Assert.Equal(4000, s.m_TrafficSpeedCurrent);
			Assert.Equal(3500, s.m_TrafficSpeedMiddle);
			Assert.Equal(2, s.m_Peers);
		}
	}

	[Fact]
	public void ChannelListMemStream()
	{
		// The allocation count is never reset between tests, so the fact compares against a
		// baseline taken here.
		int blocks = Module1.m_AllocatedBlocks;
		// One block is expected for the 16-byte buffer, and Dispose must return the count to the
		// baseline.
		ChListFile.MyMemStream ms = new ChListFile.MyMemStream(16);
		Assert.Equal(blocks + 1, Module1.m_AllocatedBlocks);
		System.IO.UnmanagedMemoryStream s = ms.GetUnmanagedMemoryStream();
		s.Write(new byte[] { 1, 2, 3 }, 0, 3);
		s.Position = 0;
		byte[] back = new byte[3];
		Assert.Equal(3, s.Read(back, 0, 3));
		Assert.Equal(new byte[] { 1, 2, 3 }, back);

		ms.Dispose();
		Assert.Equal(blocks, Module1.m_AllocatedBlocks);
	}

	[Fact]
	public unsafe void LanguageId()
	{
		sbyte* code = stackalloc sbyte[4];
		code[0] = (sbyte)'e';
		code[1] = (sbyte)'n';
		code[2] = (sbyte)'g';
		code[3] = (sbyte)'x';
		// Only the first three bytes are packed, with the first byte lowest: 'e' is 0x65, 'n' is
		// 0x6E and 'g' is 0x67. The trailing 'x' is left out.
		Assert.Equal(0x676e65u, BaseTypes2Engine.GetLngIdValue(code));
	}
}
