/*
 * Builds short readable captions for transponders and channels, choosing the format by tuner type,
 * and supplies a comparison for ordering satellite transponders. Frequency and symbol rate are
 * divided by 1000 with integer division before printing, so any remainder is dropped.
 */
namespace PritaRio.Scanner
{
    using BaseTypes;

    public class Static
    {
        #region "Методы"
        public static string GetTransponderCaptionForTransponder(TransponderInfo tr, ETunerTypes type)
        {
            string str = "bad type";
            switch (type)
            {
                case ETunerTypes.Satellite:
                    // Example: horizontal, frequency 11727000 and symbol rate 27500000 give "11727
                    // - H - 27500".
                    str = (tr.m_Frequency / 1000).ToString() + ((tr.m_IsVertPol) ? " - V - " : " - H - ") + (tr.m_SymbolRate / 1000);
                    // The stream ID suffix is added only when the control flag is set and the ID
                    // is positive; an ID of 0 adds nothing.
                    if (tr.m_S2Ext.MultiInputStreamIDCtl && tr.m_S2Ext.MultiInputStreamID > 0)
                    {
                        str = str + " MIS#" + tr.m_S2Ext.MultiInputStreamID.ToString();
                    }
                    break;

                case ETunerTypes.Terrestrial:
                    str = (tr.m_Frequency / 1000).ToString() + " - " + (tr.m_SymbolRate / 1000);
                    if (tr.m_S2Ext.MultiInputStreamIDCtl && tr.m_S2Ext.MultiInputStreamID > 0)
                    {
                        // Terrestrial reads the same S2 extension fields but labels the ID as PLP.
                        str = str + " PLP#" + tr.m_S2Ext.MultiInputStreamID.ToString();
                    }
                    break;

                case ETunerTypes.Network:
                case ETunerTypes.Stream:
                    // Network and stream entries show the URL, with the channel name in brackets
                    // only when one is set.
                    if (string.IsNullOrEmpty(tr.m_ChName))
                    {
                        str = tr.m_Url;
                    }
                    else
                    {
                        str = string.Format("{0} [{1}]", tr.m_Url, tr.m_ChName);
                    }
                    break;

                default:
                    str = (tr.m_Frequency / 1000).ToString() + " - " + tr.m_SymbolRate / 1000;
                    break;
            }
            return str;
        }
        public static string GetTransponderCaptionForChannel(Channel ch)
        {
            string str;
            if (ch.m_TunerType == ETunerTypes.Satellite)
            {
                str = (ch.m_Frequency / 1000).ToString() + ((ch.m_IsVertPol) ? " - V - " : " - H - ") + (ch.m_SymbolRate / 1000);
            }
            else if (ch.m_TunerType == ETunerTypes.Network)
            {
                // Only Network is matched here, so a Stream-type channel takes the frequency
                // format below.
                str = ch.m_Url;
            }
            else
            {
                str = (ch.m_Frequency / 1000).ToString() + " - " + (ch.m_SymbolRate / 1000);
            }
            // Unlike the transponder caption, this suffix is checked for every tuner type; any
            // type other than Satellite is labelled PLP.
            if (ch.m_S2Ext.MultiInputStreamIDCtl && (ch.m_S2Ext.MultiInputStreamID > 0))
            {
                str = str + string.Format(" {0}#{1}", (ch.m_TunerType == ETunerTypes.Satellite) ? "MIS" : "PLP", ch.m_S2Ext.MultiInputStreamID);
            }
            return str;
        }
        /// <summary>
        /// Orders horizontal before vertical, then by ascending symbol rate, then by ascending
        /// frequency; the sign of the result gives the order.
        /// </summary>
        private static int SortDvbSTranspondersProc(TransponderInfo x, TransponderInfo y)
        {
            int num = (x.m_IsVertPol ? 1 : 0) - (y.m_IsVertPol ? 1 : 0);
            if (num != 0)
            {
                return num;
            }
            num = x.m_SymbolRate - y.m_SymbolRate;
            if (num != 0)
            {
                return num;
            }
            return (x.m_Frequency - y.m_Frequency);
        }
        #endregion
    }
}
