/*
 * Owns a native scanner environment pointer and a native channel buffer, plus the four mode flags
 * given to the constructor. Construction allocates nothing native. DestroyEnvironment and Dispose
 * release both native objects and null them, so calling them again does nothing more. Terminate
 * only signals the asynchronous process and leaves both native objects in place.
 */
using System;
using System.Runtime.InteropServices;
using ChFormat;

namespace MeldaTraEngine
{
	public class CScanner : IDisposable
	{
		private int m_ResultChannelCount;
		private int m_LastResultChannelCount;

		// Private access
		private unsafe void* m_pEnvironment;
		private bool m_bExclusiveMode;
		private bool m_bSingleServiceMode;
		private bool m_bAsyncMode;
		private bool m_bBlindSearchMode;
		private unsafe TCreateScannerEnvironmentParams.TChannelsBuffer* m_pBuffer;
		private int m_BufferSize;
		private unsafe void ReleaseBuffer()
		{
			// free memory
			if (m_pBuffer != null)
			{
				Module1.delete(m_pBuffer);
				m_pBuffer = null;
				m_BufferSize = 0;
			}
		}
		public unsafe CScanner([MarshalAs(UnmanagedType.U1)] bool exclusiveMode, [MarshalAs(UnmanagedType.U1)] bool singleServiceMode, [MarshalAs(UnmanagedType.U1)] bool async, [MarshalAs(UnmanagedType.U1)] bool blindSearchMode)
		{
			m_LastResultChannelCount = 0;
			m_ResultChannelCount = 0;
			m_pEnvironment = null;
			m_bExclusiveMode = exclusiveMode;
			m_bSingleServiceMode = singleServiceMode;
			m_bAsyncMode = async;
			m_bBlindSearchMode = blindSearchMode;
			m_pBuffer = null;
			m_BufferSize = 0;
		}
		public unsafe void DestroyEnvironment()
		{
			// destroy environment
			if (m_pEnvironment != null)
			{
				Module1.Scanner_DestroyEnvironment(m_pEnvironment);
			}
			// Set to null even when it already was, so a later Terminate or DestroyEnvironment
			// skips the engine call.
			m_pEnvironment = null;
			// free memory
			if (m_pBuffer != null)
			{
				Module1.delete(m_pBuffer);
				m_pBuffer = null;
				m_BufferSize = 0;
			}
		}
		public unsafe void Terminate()
		{
			// terminate asyncrounous process
			if (m_pEnvironment != null)
			{
				Module1.Scanner_Terminated(m_pEnvironment);
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Native memory is freed only on the disposing path; Dispose(false) leaves the environment
		/// and the buffer untouched.
		/// </summary>
		protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DestroyEnvironment();
				if (m_pBuffer != null)
				{
					Module1.delete(m_pBuffer);
					m_pBuffer = null;
					m_BufferSize = 0;
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

	#endregion
	}
}
