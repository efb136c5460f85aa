/*
 * Checks the transponder captions for each tuner family. Satellite captions show frequency,
 * polarization, symbol rate and an optional MIS ID. Terrestrial captions drop polarization and use
 * PLP. Other numeric types show only both rates. Network and stream captions show the URL, plus a
 * bracketed name if one is set. The helper builds a TransponderInfo, and the channel variant
 * should give the same text from a Channel.
 */
using BaseTypes;
using PritaRio.Scanner;
using Xunit;

public class PritaRioScannerTests
{
    private static TransponderInfo Transponder(int frequency, int symbolRate, bool vertical, int streamId)
    {
        TransponderInfo tr = new TransponderInfo();
        tr.m_Frequency = frequency;
        tr.m_SymbolRate = symbolRate;
        tr.m_IsVertPol = vertical;
        // Any stream ID of 0 or more turns control on, including 0.
        tr.m_S2Ext.MultiInputStreamIDCtl = streamId >= 0;
        tr.m_S2Ext.MultiInputStreamID = streamId;
        return tr;
    }

    [Fact]
    public void TransponderCaption()
    {
        Assert.Equal("11727 - V - 27500 MIS#5", Static.GetTransponderCaptionForTransponder(Transponder(11727000, 27500000, true, 5), ETunerTypes.Satellite));
        // With control on but ID 0, the expected caption carries no MIS suffix.
        Assert.Equal("12188 - H - 27500", Static.GetTransponderCaptionForTransponder(Transponder(12188000, 27500000, false, 0), ETunerTypes.Satellite));
        Assert.Equal("474000 - 8000 PLP#2", Static.GetTransponderCaptionForTransponder(Transponder(474000000, 8000000, false, 2), ETunerTypes.Terrestrial));
        // Tuner type 99 gets just 346000 / 1000 and 6900000 / 1000, with no polarization or stream
        // suffix.
        Assert.Equal("346 - 6900", Static.GetTransponderCaptionForTransponder(Transponder(346000, 6900000, false, 3), (ETunerTypes)99));

        TransponderInfo net = new TransponderInfo();
        net.m_Url = "udp://tv.local:1234";
        Assert.Equal("udp://tv.local:1234", Static.GetTransponderCaptionForTransponder(net, ETunerTypes.Network));
        net.m_ChName = "News";
        Assert.Equal("udp://tv.local:1234 [News]", Static.GetTransponderCaptionForTransponder(net, ETunerTypes.Stream));
    }

    [Fact]
    public void ChannelCaption()
    {
        Channel ch = new Channel();
        ch.m_TunerType = ETunerTypes.Satellite;
        ch.m_Frequency = 11727000;
        ch.m_SymbolRate = 27500000;
        ch.m_S2Ext.MultiInputStreamIDCtl = true;
        ch.m_S2Ext.MultiInputStreamID = 4;
        // IsVertPol is left at its default of false, so H is expected.
        Assert.Equal("11727 - H - 27500 MIS#4", Static.GetTransponderCaptionForChannel(ch));

        ch.m_TunerType = ETunerTypes.Terrestrial;
        // Switching to terrestrial drops the polarization and turns the same ID 4 into PLP#4.
        Assert.Equal("11727 - 27500 PLP#4", Static.GetTransponderCaptionForChannel(ch));

        ch.m_TunerType = ETunerTypes.Network;
        ch.m_Url = "http://tv.local/1";
        ch.m_S2Ext.MultiInputStreamIDCtl = false;
        Assert.Equal("http://tv.local/1", Static.GetTransponderCaptionForChannel(ch));
    }
}
