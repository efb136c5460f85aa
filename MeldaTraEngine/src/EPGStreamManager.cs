/*
 * Holds a single static EPG update callback; setting a new one replaces the old one and resets the
 * shared received counter to zero.
 */
namespace MeldaTraEngine
{
	public class EPGStreamManager
	{
		public static int TotalReceivedCounter;
		public static void SetCallbackFunc(COnEpgRecordUpdate c)
		{
			OnEpgRecordUpdate = c;
			TotalReceivedCounter = 0;
		}
		public static COnEpgRecordUpdate OnEpgRecordUpdate = null;
		public delegate void COnEpgRecordUpdate(BaseTypes.NewEpgEventParams id, BaseTypes.EpgEvent epgEvent);
	}
}
