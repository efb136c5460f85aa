using System;
using System.Drawing;
using System.Drawing.Imaging;
using BaseTypes;
using MeldaTraEngine;
using MeldaTraEngine.Record;
using PritaRio.Scanner;

// Runs the library as a TV program would; the stand-in in stubs/ does the engine's part.
public static class Program
{
	public static unsafe void Main()
	{
		// the engine's part: a satellite channel with a MIS ID on the current graph, a recording, a signal
		ChListFormat.TChannelInfoStruct* ch = (ChListFormat.TChannelInfoStruct*)Module1.@new((ulong)sizeof(ChListFormat.TChannelInfoStruct));
		*ch = new ChListFormat.TChannelInfoStruct();
		ch->TunerType = (int)ETunerTypes.Satellite;
		ch->Frequency = 11727000;
		ch->IsVertPol = true;
		ch->SymbolRate = 27500000;
		ch->MultiInputStreamIDCtl = true;
		ch->MultiInputStreamID = 3;
		// Get adds graph 0's entry if it is absent; the tests show the current graph reaching
		// entry 0.
		Module1.Get(Module1.m_Graphs, 0).m_pChannel = ch;
		Module1.Get(Module1.m_Graphs, 0).m_RecordID = 1001;
		Module1.m_Signal.LevelPercent = 78;
		Module1.m_Signal.Quality = 91;
		Module1.m_Signal.bSignalLocked = true;
		Module1.m_Signal.bSignalPresent = true;
		Module1.m_MaxOsdWindowCount = 4;

		// the program's part
		CGraph graph = CGraph.GetCurrentValue();
		CVideoWindow wnd = new CVideoWindow(graph);
		Console.WriteLine("SetZoom2(120): " + wnd.SetZoom2(120) + ", GetZoom(): " + wnd.GetZoom());
		Console.WriteLine("SetLetterBox(1): " + wnd.SetLetterBox((ELetterBox)1) + ", GetLetterBox(): " + (int)wnd.GetLetterBox());

		Channel cur = graph.GetCurrentChannel();
		// The tests check the same caption pattern, so this should read 11727 - V - 27500 MIS#3.
		// Both rates are divided by 1000, V comes from the vertical flag, and the stream ID
		// appears because its control flag is set.
		Console.WriteLine("current channel: " + cur.m_TunerType + " " + cur.m_Frequency + ", caption: " + Static.GetTransponderCaptionForChannel(cur));

		CSignalInfo sig = DeviceFunctions.GetSignalState(graph);
		Console.WriteLine("signal: level " + sig.m_LevelPercent + "%, quality " + sig.m_Quality + "%, locked " + sig.m_bSignalLocked);

		CRecordProcessID rec = graph.IsAnyRecordingInGraph();
		Console.WriteLine("recording: " + rec.GetAsString() + ", stopped: " + new CRecordProcessID(graph, rec.GetAsString()).Stop() + ", any left: " + API.IsAnyRecording());

		using (Bitmap bmp = new Bitmap(16, 8, PixelFormat.Format32bppArgb))
		{
			Graphics.FromImage(bmp).Clear(Color.Navy);
			Console.WriteLine("OSD windows: " + wnd.m_OSD.GetMaxWindowCount() + ", Draw(1): " + wnd.m_OSD.Draw(1, bmp));
		}
		wnd.m_OSD.Show(1, true);
		Console.WriteLine("OSD window 1 shown: " + Module1.m_OsdWindows[1].m_bVisible + ", " + Module1.m_OsdWindows[1].m_Width + "x" + Module1.m_OsdWindows[1].m_Height);
		Module1.delete(ch);
	}
}
