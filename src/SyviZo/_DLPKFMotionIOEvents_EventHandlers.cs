/*
 * Delegate types for the provider's six events, one per callback of _DLPKFMotionIOEvents. Each
 * takes that callback's arguments in the same order and with the same types, as the tests raise
 * and record them.
 */
namespace SyviZo
{
	public delegate void _DLPKFMotionIOEvents_GALDELIOMotionIO_EventTriggeredEventHandler(int lEventType, int lEventCode);
	/// <summary>
	/// The id is uint, so values above int.MaxValue arrive unchanged.
	/// </summary>
	public delegate void _DLPKFMotionIOEvents_GALDELIOMotionIO_TransactionFinishedEventHandler(uint ulTransactionId);
	public delegate void _DLPKFMotionIOEvents_GALDELIOMotionIO_ItemValueChangedEventHandler(int lItemID, double fNewValue);
	public delegate void _DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangingEventHandler(int lPositionMask, double fX, double fY, double fZ, double fZ1, double fZ2, double fZ3);
	public delegate void _DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangedEventHandler(int lPositionMask, double fX, double fY, double fZ, double fZ1, double fZ2, double fZ3);
	public delegate void _DLPKFMotionIOEvents_GALDELIOMotionIO_InlineProcessControlFinishedEventHandler(int lPadId, int lResult);
}
