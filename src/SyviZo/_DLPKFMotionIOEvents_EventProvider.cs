/*
 * Adapts a COM connection point into .NET events: each handler added through the explicit
 * interface events gets its own sink object, which is advised on a connection point looked up from
 * the container given to the constructor. Init creates the connection point and the sink list
 * together on the first add. They are dropped together when the last sink is removed or on
 * Dispose, so a later add starts over with a fresh lookup. Every add, remove and Dispose holds the
 * monitor on this instance, so the list, the cookies and the connection point change as one unit.
 */
namespace SyviZo
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// The events of _DLPKFMotionIOEvents_Event are implemented as explicit interface events that
    /// forward to the public add_ and remove_ methods, which callers can also use directly.
    /// </summary>
    internal sealed class _DLPKFMotionIOEvents_EventProvider : _DLPKFMotionIOEvents_Event, IDisposable
    {
        /// <summary>
        /// Used only by Init, and kept for the whole lifetime of the provider so the connection
        /// point can be looked up again after it has been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler, in order of addition. It is null exactly when
        /// m_ConnectionPoint is null, and the remove methods test this field to tell whether
        /// anything is advised.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add and again after the last remove or Dispose; while it is set,
        /// each listed helper holds a live Advise that must be undone with its cookie.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        public _DLPKFMotionIOEvents_EventProvider(object pContainer)
        {
            // The cast throws InvalidCastException at once if pContainer does not implement
            // IConnectionPointContainer; no COM call happens until a handler is added.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) pContainer;
        }

        public void add_GALDELIOMotionIO_EventTriggered(_DLPKFMotionIOEvents_GALDELIOMotionIO_EventTriggeredEventHandler aDelegate)
        {
            // Holding the lock around the lazy Init stops two threads that add at once from each
            // looking up a connection point and overwriting the other's list.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    // Runs only on the first add, or the first add after the last remove or
                    // Dispose has released the connection point.
                    this.Init();
                }
                // A new helper is made for each call, even for a delegate already added: adding it
                // twice advises two sinks, so it runs twice per event until it has been removed
                // twice.
                _DLPKFMotionIOEvents_SinkHelper helper = new _DLPKFMotionIOEvents_SinkHelper();
                // Advise fills the helper's cookie, which remove and Dispose pass to Unadvise. The
                // delegate is stored only afterwards, so an event raised in between finds a null
                // field and is skipped by the helper's null check.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_GALDELIOMotionIO_EventTriggeredDelegate = aDelegate;
                // The helper is listed only after Advise returns; if Advise throws, nothing is
                // listed and the finally still releases the lock.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the EventTriggered add, but the handler goes into the
        /// InlineProcessControlFinished field, the only field the matching remove compares.
        /// </summary>
        public void add_GALDELIOMotionIO_InlineProcessControlFinished(_DLPKFMotionIOEvents_GALDELIOMotionIO_InlineProcessControlFinishedEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DLPKFMotionIOEvents_SinkHelper helper = new _DLPKFMotionIOEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_GALDELIOMotionIO_InlineProcessControlFinishedDelegate = aDelegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the EventTriggered add, storing the handler in the ItemValueChanged field.
        /// </summary>
        public void add_GALDELIOMotionIO_ItemValueChanged(_DLPKFMotionIOEvents_GALDELIOMotionIO_ItemValueChangedEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DLPKFMotionIOEvents_SinkHelper helper = new _DLPKFMotionIOEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_GALDELIOMotionIO_ItemValueChangedDelegate = aDelegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the EventTriggered add, storing the handler in the PositionChanged field.
        /// </summary>
        public void add_GALDELIOMotionIO_PositionChanged(_DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangedEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DLPKFMotionIOEvents_SinkHelper helper = new _DLPKFMotionIOEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_GALDELIOMotionIO_PositionChangedDelegate = aDelegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the EventTriggered add, storing the handler in the PositionChanging field.
        /// </summary>
        public void add_GALDELIOMotionIO_PositionChanging(_DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangingEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DLPKFMotionIOEvents_SinkHelper helper = new _DLPKFMotionIOEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_GALDELIOMotionIO_PositionChangingDelegate = aDelegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the EventTriggered add, storing the handler in the TransactionFinished
        /// field.
        /// </summary>
        public void add_GALDELIOMotionIO_TransactionFinished(_DLPKFMotionIOEvents_GALDELIOMotionIO_TransactionFinishedEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DLPKFMotionIOEvents_SinkHelper helper = new _DLPKFMotionIOEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_GALDELIOMotionIO_TransactionFinishedDelegate = aDelegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Dispose unadvises every sink still listed and releases the connection point, as the last
        /// removal does.
        /// </summary>
        public void Dispose()
        {
            Monitor.Enter(this);
            try
            {
                // A null connection point means nothing is advised (never added, or already
                // released), so a second Dispose call does nothing.
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DLPKFMotionIOEvents_SinkHelper helper = (_DLPKFMotionIOEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Each helper is unadvised with the cookie its own Advise returned,
                        // whichever event it carries.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Both fields are cleared after the release, so a later add runs Init again
                    // rather than using the released object.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
            // Called outside the lock; it only tells the runtime not to finalize this instance.
            GC.SuppressFinalize(this);
        }
        private void Init()
        {
            // The GUID of the sink interface that the helper implements, so the container returns
            // the connection point that calls the helper's methods.
            Guid riid = typeof(_DLPKFMotionIOEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
            // A fresh empty list, created together with the connection point so that both fields
            // are either set or null.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void remove_GALDELIOMotionIO_EventTriggered(_DLPKFMotionIOEvents_GALDELIOMotionIO_EventTriggeredEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                // A null list means nothing is advised, so removing a handler that was never
                // added, or removing one after Dispose, does nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read once before the loop. The loop breaks right after RemoveAt, so
                    // the shifted indices are never visited.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DLPKFMotionIOEvents_SinkHelper helper = (_DLPKFMotionIOEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Only this event's field is compared, so helpers carrying other events
                        // never match. Delegate Equals compares target and method, so a separately
                        // built delegate for the same method and target matches. Only the first
                        // match is removed.
                        if ((helper.m_GALDELIOMotionIO_EventTriggeredDelegate != null) && helper.m_GALDELIOMotionIO_EventTriggeredDelegate.Equals(aDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The helper leaves the list first, then its cookie ends the
                            // subscription, so the source stops calling it.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before RemoveAt, so 1 means the list is now empty.
                            // With one helper, count is 1 and the connection point is released;
                            // with two, count is 2 and the remaining helper stays advised.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as the EventTriggered remove, comparing only the
        /// InlineProcessControlFinished field.
        /// </summary>
        public void remove_GALDELIOMotionIO_InlineProcessControlFinished(_DLPKFMotionIOEvents_GALDELIOMotionIO_InlineProcessControlFinishedEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DLPKFMotionIOEvents_SinkHelper helper = (_DLPKFMotionIOEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GALDELIOMotionIO_InlineProcessControlFinishedDelegate != null) && helper.m_GALDELIOMotionIO_InlineProcessControlFinishedDelegate.Equals(aDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as the EventTriggered remove, comparing only the ItemValueChanged field.
        /// </summary>
        public void remove_GALDELIOMotionIO_ItemValueChanged(_DLPKFMotionIOEvents_GALDELIOMotionIO_ItemValueChangedEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DLPKFMotionIOEvents_SinkHelper helper = (_DLPKFMotionIOEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GALDELIOMotionIO_ItemValueChangedDelegate != null) && helper.m_GALDELIOMotionIO_ItemValueChangedDelegate.Equals(aDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as the EventTriggered remove, comparing only the PositionChanged field.
        /// </summary>
        public void remove_GALDELIOMotionIO_PositionChanged(_DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangedEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DLPKFMotionIOEvents_SinkHelper helper = (_DLPKFMotionIOEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GALDELIOMotionIO_PositionChangedDelegate != null) && helper.m_GALDELIOMotionIO_PositionChangedDelegate.Equals(aDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as the EventTriggered remove, comparing only the PositionChanging field.
        /// </summary>
        public void remove_GALDELIOMotionIO_PositionChanging(_DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangingEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DLPKFMotionIOEvents_SinkHelper helper = (_DLPKFMotionIOEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GALDELIOMotionIO_PositionChangingDelegate != null) && helper.m_GALDELIOMotionIO_PositionChangingDelegate.Equals(aDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as the EventTriggered remove, comparing only the TransactionFinished field.
        /// </summary>
        public void remove_GALDELIOMotionIO_TransactionFinished(_DLPKFMotionIOEvents_GALDELIOMotionIO_TransactionFinishedEventHandler aDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DLPKFMotionIOEvents_SinkHelper helper = (_DLPKFMotionIOEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GALDELIOMotionIO_TransactionFinishedDelegate != null) && helper.m_GALDELIOMotionIO_TransactionFinishedDelegate.Equals(aDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Handlers attached with += or -= through the interface reach the add_ and remove_ methods
        /// above, so each one gets its own advised sink.
        /// </summary>
        event _DLPKFMotionIOEvents_GALDELIOMotionIO_EventTriggeredEventHandler _DLPKFMotionIOEvents_Event.GALDELIOMotionIO_EventTriggered
        {
            add { this.add_GALDELIOMotionIO_EventTriggered(value); }
            remove { this.remove_GALDELIOMotionIO_EventTriggered(value); }
        }

        event _DLPKFMotionIOEvents_GALDELIOMotionIO_TransactionFinishedEventHandler _DLPKFMotionIOEvents_Event.GALDELIOMotionIO_TransactionFinished
        {
            add { this.add_GALDELIOMotionIO_TransactionFinished(value); }
            remove { this.remove_GALDELIOMotionIO_TransactionFinished(value); }
        }

        event _DLPKFMotionIOEvents_GALDELIOMotionIO_ItemValueChangedEventHandler _DLPKFMotionIOEvents_Event.GALDELIOMotionIO_ItemValueChanged
        {
            add { this.add_GALDELIOMotionIO_ItemValueChanged(value); }
            remove { this.remove_GALDELIOMotionIO_ItemValueChanged(value); }
        }

        event _DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangingEventHandler _DLPKFMotionIOEvents_Event.GALDELIOMotionIO_PositionChanging
        {
            add { this.add_GALDELIOMotionIO_PositionChanging(value); }
            remove { this.remove_GALDELIOMotionIO_PositionChanging(value); }
        }

        event _DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangedEventHandler _DLPKFMotionIOEvents_Event.GALDELIOMotionIO_PositionChanged
        {
            add { this.add_GALDELIOMotionIO_PositionChanged(value); }
            remove { this.remove_GALDELIOMotionIO_PositionChanged(value); }
        }

        event _DLPKFMotionIOEvents_GALDELIOMotionIO_InlineProcessControlFinishedEventHandler _DLPKFMotionIOEvents_Event.GALDELIOMotionIO_InlineProcessControlFinished
        {
            add { this.add_GALDELIOMotionIO_InlineProcessControlFinished(value); }
            remove { this.remove_GALDELIOMotionIO_InlineProcessControlFinished(value); }
        }
    }
}
