/*
 * Receives calls from a COM source as a _DLPKFMotionIOEvents sink and forwards each call to a .NET
 * delegate. Each event method checks its own delegate field and calls it only when that field is
 * set, passing the arguments through unchanged. The provider sets one field per instance, so the
 * other methods on that instance do nothing. m_dwCookie holds the value from Advise that Unadvise
 * later needs.
 */
using System.Runtime.InteropServices;

namespace SyviZo
{
    /// <summary>
    /// FHidden hides the type from type library browsers. ClassInterfaceType.None means COM sees no
    /// class interface, only the _DLPKFMotionIOEvents methods the source calls.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DLPKFMotionIOEvents_SinkHelper : _DLPKFMotionIOEvents
    {
        public _DLPKFMotionIOEvents_GALDELIOMotionIO_EventTriggeredEventHandler
            m_GALDELIOMotionIO_EventTriggeredDelegate;

        public _DLPKFMotionIOEvents_GALDELIOMotionIO_TransactionFinishedEventHandler
            m_GALDELIOMotionIO_TransactionFinishedDelegate;

        public _DLPKFMotionIOEvents_GALDELIOMotionIO_ItemValueChangedEventHandler
            m_GALDELIOMotionIO_ItemValueChangedDelegate;

        public _DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangingEventHandler
            m_GALDELIOMotionIO_PositionChangingDelegate;

        public _DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangedEventHandler
            m_GALDELIOMotionIO_PositionChangedDelegate;

        public _DLPKFMotionIOEvents_GALDELIOMotionIO_InlineProcessControlFinishedEventHandler
            m_GALDELIOMotionIO_InlineProcessControlFinishedDelegate;



        /// <summary>
        /// Internal, so only this assembly creates helpers. The cookie stays 0 and every delegate
        /// stays null until the provider advises the helper and assigns one field.
        /// </summary>
        internal _DLPKFMotionIOEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_GALDELIOMotionIO_EventTriggeredDelegate = null;
            this.m_GALDELIOMotionIO_TransactionFinishedDelegate = null;
            this.m_GALDELIOMotionIO_ItemValueChangedDelegate = null;
            this.m_GALDELIOMotionIO_PositionChangingDelegate = null;
            this.m_GALDELIOMotionIO_PositionChangedDelegate = null;
            this.m_GALDELIOMotionIO_InlineProcessControlFinishedDelegate = null;
        }

        public void GALDELIOMotionIO_EventTriggered(int lEventType, int lEventCode)
        {
            // Without this check, a helper advised for some other event would throw a
            // NullReferenceException when the source calls this method on it.
            if (this.m_GALDELIOMotionIO_EventTriggeredDelegate != null)
            {
                this.m_GALDELIOMotionIO_EventTriggeredDelegate(lEventType, lEventCode);
            }
        }

        public void GALDELIOMotionIO_InlineProcessControlFinished(int lPadId, int lResult)
        {
            if (this.m_GALDELIOMotionIO_InlineProcessControlFinishedDelegate != null)
            {
                this.m_GALDELIOMotionIO_InlineProcessControlFinishedDelegate(lPadId, lResult);
            }
        }

        public void GALDELIOMotionIO_ItemValueChanged(int lItemID, double fNewValue)
        {
            if (this.m_GALDELIOMotionIO_ItemValueChangedDelegate != null)
            {
                this.m_GALDELIOMotionIO_ItemValueChangedDelegate(lItemID, fNewValue);
            }
        }

        /// <summary>
        /// The mask and the six coordinates are passed through unchanged; the PositionChanging
        /// method below does the same with its own delegate.
        /// </summary>
        public void GALDELIOMotionIO_PositionChanged(int lPositionMask, double fX, double fY, double fZ, double fZ1, double fZ2, double fZ3)
        {
            if (this.m_GALDELIOMotionIO_PositionChangedDelegate != null)
            {
                this.m_GALDELIOMotionIO_PositionChangedDelegate(lPositionMask, fX, fY, fZ, fZ1, fZ2, fZ3);
            }
        }

        public void GALDELIOMotionIO_PositionChanging(int lPositionMask, double fX, double fY, double fZ, double fZ1, double fZ2, double fZ3)
        {
            if (this.m_GALDELIOMotionIO_PositionChangingDelegate != null)
            {
                this.m_GALDELIOMotionIO_PositionChangingDelegate(lPositionMask, fX, fY, fZ, fZ1, fZ2, fZ3);
            }
        }

        /// <summary>
        /// The transaction id arrives as unsigned and is passed on as is, with no conversion.
        /// </summary>
        public void GALDELIOMotionIO_TransactionFinished(uint ulTransactionId)
        {
            if (this.m_GALDELIOMotionIO_TransactionFinishedDelegate != null)
            {
                this.m_GALDELIOMotionIO_TransactionFinishedDelegate(ulTransactionId);
            }
        }

        /// <summary>
        /// A field rather than a property because the provider passes it as an out argument to
        /// Advise, and a property cannot be used there.
        /// </summary>
        public int m_dwCookie;
    }
}
