using System;
using System.Runtime.InteropServices;
using ChFormat;
using MeldaTraEngine;

namespace MeldaTraEngine
{
	public class BaseTypes2Engine
	{
		public unsafe static uint GetLngIdValue(System.SByte* s)
		{
			return (UInt32)(*(Int32*)s) & 0x00ffffff;
		}
	}
}

namespace ChFormat
{
    public class ChListFile
    {
        private static System.String GetChannelsFileName(System.String path)
        {
            if (path.Length > 0x4)
            {
                if (path.Substring(path.Length - 0x4).ToLower() == ".dat" || path.Substring(path.Length - 0x4).ToLower() == ".cdt")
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
                void* ptr = Module1.@new((ulong)size);
                this.m_pBuffer = (Byte*)ptr;
                m_pStream = new System.IO.UnmanagedMemoryStream(this.m_pBuffer, (long)size, (long)size, System.IO.FileAccess.ReadWrite);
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
                        this.m_pStream.Dispose();
                    }
                    Module1.delete(this.m_pBuffer);
                    this.m_pBuffer = (Byte*)0;
                }
            }
        }
    }
}
