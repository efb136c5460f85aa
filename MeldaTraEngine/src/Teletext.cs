/*
 * Holds teletext hooks: a static page-update delegate that receives page, subpage and count, a
 * constant code-page value, and the code-page enumeration in which 0 means unknown.
 */
using System.Runtime.InteropServices;	//[return: MarshalAs(UnmanagedType.U1)]

namespace MeldaTraEngine
{
	public class Teletext
	{
		public static COnPageUpdated OnPageUpdated;
		public static int GetPsevdoCodepage()
		{
			return 42240;
		}

		private static int m_EnableCounter = 0;

		public enum ECodePage
		{
			Arabic = 15,
			Turkish = 14,
			Swedish = 13,
			Slovak = 12,
			Russian = 11,
			Romaian = 10,
			Portuguese = 9,
			Polish = 8,
			Lithuanian = 7,
			Italian = 6,
			German = 5,
			French = 4,
			Estonian = 3,
			Danish = 2,
			Czech = 1,
			Unknow = 0
		};

		public delegate void COnPageUpdated(int page, int subpage, int count);
	}
}
