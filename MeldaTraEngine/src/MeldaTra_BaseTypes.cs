/*
 * Defines the managed data types shared with the engine and the conversion from an engine channel
 * struct into them. Channel_FromEngine copies fields out of native memory into a new Channel
 * object, so the result stays valid after the engine changes that memory. ChListFile builds
 * channel-file paths and offers a disposable stream over a natively allocated buffer.
 */
using System;
using System.Runtime.InteropServices;
using ChFormat;

namespace MeldaTraEngine
{
	public class BaseTypes2Engine
	{
		public unsafe static uint GetLngIdValue(System.SByte* s)
		{
			// Reads four bytes as one uint and keeps the low 24 bits. On a little-endian host
			// these are the first three bytes: bytes 0x41 0x42 0x43 0x44 give 0x434241. The
			// pointer must reach four readable bytes.
			return *(UInt32*)s & 0x00ffffff;
		}
		public unsafe static BaseTypes.Channel Channel_FromEngine(ChListFormat.TChannelInfoStruct* ch)
		{
			BaseTypes.Channel ret = new BaseTypes.Channel();
			ret.m_TunerType = (BaseTypes.ETunerTypes)ch->TunerType;
			ret.m_Frequency = ch->Frequency;
			ret.m_IsVertPol = ch->IsVertPol;
			ret.m_SymbolRate = ch->SymbolRate;
			// Builds a managed string from the native text, so the Channel holds no pointer into
			// engine memory.
			ret.m_Url = new string(ch->Url);
			ret.m_S2Ext.MultiInputStreamIDCtl = ch->MultiInputStreamIDCtl;
			ret.m_S2Ext.MultiInputStreamID = ch->MultiInputStreamID;
			return ret;
		}
	}
}

namespace BaseTypes
{
	public enum ETunerTypes
	{
		Satellite,
		Terrestrial,
		Network,
		Stream
	}
	// the same numbers as the engine's ChListFormat.ELetterBox.Values
	public enum ELetterBox
	{
	}
	// the same numbers as the engine's ChListFormat.E3DFormat.Values
	public enum E3DFormat
	{
	}
	public struct S2Ext
	{
		public bool MultiInputStreamIDCtl;
		public int MultiInputStreamID;
	}
	public class TransponderInfo
	{
		public int m_Frequency;
		public int m_SymbolRate;
		public bool m_IsVertPol;
		public S2Ext m_S2Ext;
		public string m_ChName;
		public string m_Url;
	}
	public class Channel
	{
		public ETunerTypes m_TunerType;
		public int m_Frequency;
		public bool m_IsVertPol;
		public int m_SymbolRate;
		public string m_Url;
		public S2Ext m_S2Ext;
	}
	public struct DeviceID
	{
		public int m_ID;
		public static DeviceID Empty()
		{
			return new DeviceID();
		}
	}
	public class NewEpgEventParams
	{
	}
	public class EpgEvent
	{
	}
}

namespace ChFormat
{
    public class ChListFile
    {
        private static System.String GetChannelsFileName(System.String path)
        {
            if (path.Length > 4)
            {
                // A name ending in .dat or .cdt, in any letter case, is used as given. Anything
                // else, including a bare ".dat" of length 4, gets Channels.dat appended with no
                // separator added, so "cfg\" becomes "cfg\Channels.dat".
                if (path.Substring(path.Length - 4).ToLower() == ".dat" || path.Substring(path.Length - 4).ToLower() == ".cdt")
                {
                    return path;
                }
            }
            return path + "Channels.dat";
        }

        public class MyMemStream
            : System.IDisposable
        {
            internal unsafe System.Byte* m_pBuffer;
            internal int m_Size;
            internal System.IO.UnmanagedMemoryStream m_pStream;

            public unsafe MyMemStream(int size)
            {
                this.m_Size = size;
                // Length and capacity both equal size, so the stream can overwrite the native
                // buffer but never grow it.
                this.m_pBuffer = (Byte*)Module1.@new((ulong)size);
                m_pStream = new System.IO.UnmanagedMemoryStream(this.m_pBuffer, size, size, System.IO.FileAccess.ReadWrite);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            public System.IO.UnmanagedMemoryStream GetUnmanagedMemoryStream()
            {
                return this.m_pStream;
            }

            protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    if (this.m_pStream != null)
                    {
                        // The stream is disposed before the native buffer it reads from is freed.
                        this.m_pStream.Dispose();
                    }
                    Module1.delete(this.m_pBuffer);
                    this.m_pBuffer = null;
                }
            }
        }
    }
}
