/*
 * Connects COM connection-point events from a contact combo control and a contact list control to
 * .NET delegates, and declares the managed wrapper classes for both controls. For each control, an
 * event provider wraps the control's IConnectionPointContainer. On the first subscription it finds
 * the connection point for the event interface. It then creates one sink per added handler,
 * advises that sink, and keeps it in a list along with its cookie. When the control fires an
 * event, it calls the matching method on every advised sink, and each sink forwards the call only
 * through its one assigned delegate. Removing a handler unadvises the first sink that holds an
 * equal delegate, and removing the sole remaining sink releases the connection point, so a later
 * add looks it up again.
 */
namespace SKYPECONTACTSLib
{

    /// <summary>
    /// COM-callable sink for the combo control's event interface. ClassInterface None means COM
    /// reaches it only through the interface it implements, and FHidden marks it hidden in the type
    /// information. Each provider add method creates its own sink and sets exactly one delegate
    /// field, so the other three event methods on that sink do nothing.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DSkypeContactComboEvents_SinkHelper : _DSkypeContactComboEvents
    {
        /// <summary>
        /// Null unless this sink came from add_SelectionChange. In that case it holds the handler
        /// that remove_SelectionChange later matches with Equals.
        /// </summary>
        public _DSkypeContactComboEvents_SelectionChangeEventHandler
        m_SelectionChangeDelegate;
        public _DSkypeContactComboEvents_OnlineStatusChangeEventHandler
        m_OnlineStatusChangeDelegate;
        public _DSkypeContactComboEvents_CallStatusChangeEventHandler
        m_CallStatusChangeDelegate;
        public _DSkypeContactComboEvents_ConnectionStatusEventHandler
        m_ConnectionStatusDelegate;
        /// <summary>
        /// Cookie written by IConnectionPoint.Advise through its out argument and handed back to
        /// Unadvise on removal. It stays zero until the sink is advised.
        /// </summary>
        public int m_dwCookie;
        #region _DSkypeContactComboEvents Impl
        /// <summary>
        /// The control calls this on every advised sink. Only the sink whose SelectionChange slot
        /// is filled forwards the selected User; the rest return without doing anything.
        /// </summary>
        public void SelectionChange(SKYPE4COMLib.User User)
        {
            if ((m_SelectionChangeDelegate != null))
            {
                m_SelectionChangeDelegate(User);
            }
        }

        /// <summary>
        /// User and the short Status go to the handler exactly as received; this layer attaches no
        /// meaning to Status.
        /// </summary>
        public void OnlineStatusChange(SKYPE4COMLib.User User, short Status)
        {
            if ((m_OnlineStatusChangeDelegate != null))
            {
                m_OnlineStatusChangeDelegate(User, Status);
            }
        }

        /// <summary>
        /// The null check matters because most sinks in a provider's list were created for other
        /// events, so this slot is null on them.
        /// </summary>
        public void CallStatusChange(SKYPE4COMLib.Call Call, short Status)
        {
            if ((m_CallStatusChangeDelegate != null))
            {
                m_CallStatusChangeDelegate(Call, Status);
            }
        }

        /// <summary>
        /// The flag arrives as an int, not a bool, and reaches the handler unchanged.
        /// </summary>
        public void ConnectionStatus(int isConnected)
        {
            if ((m_ConnectionStatusDelegate != null))
            {
                m_ConnectionStatusDelegate(isConnected);
            }
        }
        #endregion
        /// <summary>
        /// Internal, so only code in this assembly, such as the event provider, creates sinks.
        /// Every slot starts cleared, so a new sink ignores events until its provider assigns a
        /// delegate.
        /// </summary>
        internal _DSkypeContactComboEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_SelectionChangeDelegate = null;
            m_OnlineStatusChangeDelegate = null;
            m_CallStatusChangeDelegate = null;
            m_ConnectionStatusDelegate = null;
        }
    }
    internal sealed partial class _DSkypeContactComboEvents_EventProvider :
    _DSkypeContactComboEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Stored by the constructor. Init reads it each time the connection point has to be found,
        /// on the first add and after a release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;
        /// <summary>
        /// One sink per successful add, in add order, shared by all four event kinds. It is null
        /// before the first add and again after the last sink is removed, which is how the remove
        /// methods know there is nothing to do.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means the connection point has not been looked up yet or has been released. Every
        /// add method checks this and calls Init when it is null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Asks the container for the connection point of the combo event interface and starts an
        /// empty sink list. It is only called from add methods while the lock is held, so both
        /// fields are replaced together.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // The GUID of the managed event interface type tells the container which outgoing
            // interface to return.
            System.Guid eventInterfaceId = typeof(_DSkypeContactComboEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Runs under the lock: Init if needed, then a fresh sink, Advise to get its cookie, store
        /// the handler, and append the sink. Each call advises a new sink, so adding the same
        /// handler twice makes the control invoke it twice per event, and two removes are needed to
        /// stop both.
        /// </summary>
        public void add_SelectionChange(
        _DSkypeContactComboEvents_SelectionChangeEventHandler handler)
        {
            // Locks on the provider instance itself. All eight add and remove methods take this
            // lock because they share the sink list and the connection point.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    // Reached on the first subscription, or on the first one after the last sink
                    // was removed and the connection point released.
                    Init();
                }
                _DSkypeContactComboEvents_SinkHelper sinkHelper = new
                _DSkypeContactComboEvents_SinkHelper();
                // Advise comes before the delegate is stored; an event delivered in between
                // reaches a sink whose slot is still null and is ignored. If Advise throws, the
                // sink is never appended and the finally block still releases the lock.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_SelectionChangeDelegate = handler;
                // The list keeps the sink reachable and lets a later remove find its cookie.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Exiting in finally means an exception from Init or Advise cannot leave the
                // provider locked.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the first sink whose SelectionChange slot equals the handler, removes it,
        /// unadvises it using its cookie, and stops. A handler that was never added, or a call made
        /// before any add, changes nothing.
        /// </summary>
        public void remove_SelectionChange(
        _DSkypeContactComboEvents_SelectionChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null when nothing was ever added or when every sink has already been removed.
                if ((m_aEventSinkHelpers != null))
                {
                    int i = 0;
                    // cnt holds the count before any removal, and the check below uses it to
                    // decide whether this was the last sink.
                    int cnt = m_aEventSinkHelpers.Count;
                    // This guard plus the do/while behaves as an ordinary loop that skips an empty
                    // list.
                    if ((i < cnt))
                    {
                        do
                        {
                            _DSkypeContactComboEvents_SinkHelper sinkHelper =
                            ((_DSkypeContactComboEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            // Sinks made for other events have a null SelectionChange slot and are
                            // skipped.
                            if (((sinkHelper.m_SelectionChangeDelegate != null)
                                        && sinkHelper.m_SelectionChangeDelegate.Equals(handler)))
                            {
                                // The sink leaves the list before Unadvise. The loop breaks right
                                // after, so the shifted indices are never read.
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: with one SelectionChange sink and one
                                // OnlineStatusChange sink, cnt is 2 when the first is removed, so
                                // the connection point stays open. Removing the second sees cnt 1,
                                // releases the connection point, and nulls both fields, so the
                                // next add calls Init again.
                                if ((cnt <= 1))
                                {
                                    // Drops the runtime wrapper's reference to the connection
                                    // point. The field is nulled right after so no later call
                                    // touches the released object.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same sequence as add_SelectionChange, but the handler goes into the OnlineStatusChange
        /// slot, so only this sink forwards user status changes.
        /// </summary>
        public void add_OnlineStatusChange(
        _DSkypeContactComboEvents_OnlineStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Because setup is lazy, the provider does not touch the container until a handler
                // is actually added.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DSkypeContactComboEvents_SinkHelper sinkHelper = new
                _DSkypeContactComboEvents_SinkHelper();
                // The cookie is written straight into the sink's field, so the matching remove can
                // pass the same value to Unadvise.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnlineStatusChangeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Looks only at the OnlineStatusChange slot. A sink that holds the same delegate in
        /// another slot is not touched here.
        /// </summary>
        public void remove_OnlineStatusChange(
        _DSkypeContactComboEvents_OnlineStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int i = 0;
                    int cnt = m_aEventSinkHelpers.Count;
                    if ((i < cnt))
                    {
                        do
                        {
                            _DSkypeContactComboEvents_SinkHelper sinkHelper =
                            ((_DSkypeContactComboEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            // Delegate Equals compares the target method and target object, so a
                            // new delegate built over the same method and instance still matches.
                            if (((sinkHelper.m_OnlineStatusChangeDelegate != null)
                                        && sinkHelper.m_OnlineStatusChangeDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise uses the cookie saved by the add; after this the
                                // control no longer calls this sink.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Because cnt was read before RemoveAt, a value of 1 here means
                                // the list is now empty.
                                if ((cnt <= 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a call status handler through its own newly advised sink. Handlers for
        /// different events never share a sink.
        /// </summary>
        public void add_CallStatusChange(
        _DSkypeContactComboEvents_CallStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DSkypeContactComboEvents_SinkHelper sinkHelper = new
                _DSkypeContactComboEvents_SinkHelper();
                // IConnectionPoint.Advise reports failure by throwing, and that skips both steps
                // below.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_CallStatusChangeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one sink per call, even when several sinks hold equal CallStatusChange
        /// delegates.
        /// </summary>
        public void remove_CallStatusChange(
        _DSkypeContactComboEvents_CallStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int i = 0;
                    int cnt = m_aEventSinkHelpers.Count;
                    if ((i < cnt))
                    {
                        do
                        {
                            _DSkypeContactComboEvents_SinkHelper sinkHelper =
                            ((_DSkypeContactComboEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (((sinkHelper.m_CallStatusChangeDelegate != null)
                                        && sinkHelper.m_CallStatusChangeDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // The connection point is given up only when this was the only
                                // sink; otherwise it stays open for the other subscribers.
                                if ((cnt <= 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a connection status handler. A null handler still advises a sink, but that
        /// sink forwards nothing, and because its slot is null no remove call ever matches it.
        /// </summary>
        public void add_ConnectionStatus(
        _DSkypeContactComboEvents_ConnectionStatusEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DSkypeContactComboEvents_SinkHelper sinkHelper = new
                _DSkypeContactComboEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_ConnectionStatusDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// With a null handler nothing matches, since the null check skips empty slots and a stored
        /// delegate never equals null. The call then just scans the list.
        /// </summary>
        public void remove_ConnectionStatus(
        _DSkypeContactComboEvents_ConnectionStatusEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int i = 0;
                    int cnt = m_aEventSinkHelpers.Count;
                    if ((i < cnt))
                    {
                        do
                        {
                            _DSkypeContactComboEvents_SinkHelper sinkHelper =
                            ((_DSkypeContactComboEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (((sinkHelper.m_ConnectionStatusDelegate != null)
                                        && sinkHelper.m_ConnectionStatusDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Only stores the container. The explicit cast throws InvalidCastException if the object
        /// does not implement IConnectionPointContainer, and no COM lookup happens until the first
        /// add.
        /// </summary>
        public _DSkypeContactComboEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer =
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Calls Finalize directly, then tells the garbage collector not to finalize this provider,
        /// so whatever Finalize does runs now and not a second time later.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for the list control's events, built like the combo sink but with a fifth slot for
    /// CustomEvent. Its SelectionChange carries a UserCollection instead of a single User.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DSkypeContactListEvents_SinkHelper : _DSkypeContactListEvents
    {
        public _DSkypeContactListEvents_SelectionChangeEventHandler m_SelectionChangeDelegate;
        public _DSkypeContactListEvents_OnlineStatusChangeEventHandler
        m_OnlineStatusChangeDelegate;
        public _DSkypeContactListEvents_CallStatusChangeEventHandler
        m_CallStatusChangeDelegate;
        public _DSkypeContactListEvents_ConnectionStatusEventHandler
        m_ConnectionStatusDelegate;
        public _DSkypeContactListEvents_CustomEventEventHandler
        m_CustomEventDelegate;
        /// <summary>
        /// Zero until Advise fills it; the remove methods pass it back to Unadvise.
        /// </summary>
        public int m_dwCookie;
        #region _DSkypeContactListEvents Impl
        /// <summary>
        /// The selected users arrive as one UserCollection and are forwarded as the same reference,
        /// without being enumerated.
        /// </summary>
        public void SelectionChange(SKYPE4COMLib.UserCollection Users)
        {
            if ((m_SelectionChangeDelegate != null))
            {
                m_SelectionChangeDelegate(Users);
            }
        }

        /// <summary>
        /// Only a sink created by add_OnlineStatusChange has this slot set.
        /// </summary>
        public void OnlineStatusChange(SKYPE4COMLib.User User, short Status)
        {
            if ((m_OnlineStatusChangeDelegate != null))
            {
                m_OnlineStatusChangeDelegate(User, Status);
            }
        }

        /// <summary>
        /// Same call forwarding as the combo sink; Status is passed through unread.
        /// </summary>
        public void CallStatusChange(SKYPE4COMLib.Call Call, short Status)
        {
            if ((m_CallStatusChangeDelegate != null))
            {
                m_CallStatusChangeDelegate(Call, Status);
            }
        }

        /// <summary>
        /// The int flag goes to the handler as received.
        /// </summary>
        public void ConnectionStatus(int isConnected)
        {
            if ((m_ConnectionStatusDelegate != null))
            {
                m_ConnectionStatusDelegate(isConnected);
            }
        }

        /// <summary>
        /// Id and Users are forwarded together without any check; a null Id reaches the handler as
        /// null.
        /// </summary>
        public void CustomEvent(string Id, SKYPE4COMLib.UserCollection Users)
        {
            if ((m_CustomEventDelegate != null))
            {
                m_CustomEventDelegate(Id, Users);
            }
        }
        #endregion
        /// <summary>
        /// Clears all five slots and the cookie, so CustomEvent and the other events are ignored
        /// until an add method fills one slot.
        /// </summary>
        internal _DSkypeContactListEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_SelectionChangeDelegate = null;
            m_OnlineStatusChangeDelegate = null;
            m_CallStatusChangeDelegate = null;
            m_ConnectionStatusDelegate = null;
            m_CustomEventDelegate = null;
        }
    }
    internal sealed partial class _DSkypeContactListEvents_EventProvider :
    _DSkypeContactListEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Kept from the constructor so Init can look up the connection point again after a
        /// release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;
        /// <summary>
        /// Sinks for all five list events share this one list, so every remove scans past sinks of
        /// other kinds.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// The same lazy lookup as the combo provider, but keyed by the list event interface's
        /// GUID, so the two providers never share a connection point.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid eventInterfaceId = typeof(_DSkypeContactListEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each list add follows the same fixed order: lock, Init if needed, new sink, Advise,
        /// store the handler, append.
        /// </summary>
        public void add_SelectionChange(
        _DSkypeContactListEvents_SelectionChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DSkypeContactListEvents_SinkHelper sinkHelper = new
                _DSkypeContactListEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_SelectionChangeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The scan starts at index 0 each time, so its cost grows with the number of subscribed
        /// sinks across all five events.
        /// </summary>
        public void remove_SelectionChange(
        _DSkypeContactListEvents_SelectionChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int i = 0;
                    int cnt = m_aEventSinkHelpers.Count;
                    if ((i < cnt))
                    {
                        do
                        {
                            _DSkypeContactListEvents_SinkHelper sinkHelper =
                            ((_DSkypeContactListEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (((sinkHelper.m_SelectionChangeDelegate != null)
                                        && sinkHelper.m_SelectionChangeDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // With three sinks, removing any one leaves two and the connection
                                // point stays open. Only the removal that finds cnt at 1 releases
                                // it.
                                if ((cnt <= 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Advises a new sink for user status changes even if an equal handler is already
        /// subscribed.
        /// </summary>
        public void add_OnlineStatusChange(
        _DSkypeContactListEvents_OnlineStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DSkypeContactListEvents_SinkHelper sinkHelper = new
                _DSkypeContactListEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnlineStatusChangeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the first OnlineStatusChange slot equal to the handler; slots for other events are
        /// passed over.
        /// </summary>
        public void remove_OnlineStatusChange(
        _DSkypeContactListEvents_OnlineStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int i = 0;
                    int cnt = m_aEventSinkHelpers.Count;
                    if ((i < cnt))
                    {
                        do
                        {
                            _DSkypeContactListEvents_SinkHelper sinkHelper =
                            ((_DSkypeContactListEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (((sinkHelper.m_OnlineStatusChangeDelegate != null)
                                        && sinkHelper.m_OnlineStatusChangeDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The lock covers Init as well, so two threads adding at once cannot both look up the
        /// connection point.
        /// </summary>
        public void add_CallStatusChange(
        _DSkypeContactListEvents_CallStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DSkypeContactListEvents_SinkHelper sinkHelper = new
                _DSkypeContactListEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_CallStatusChangeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Both the RemoveAt and the Unadvise happen before the break, so the list and the
        /// control's advise set always change together.
        /// </summary>
        public void remove_CallStatusChange(
        _DSkypeContactListEvents_CallStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int i = 0;
                    int cnt = m_aEventSinkHelpers.Count;
                    if ((i < cnt))
                    {
                        do
                        {
                            _DSkypeContactListEvents_SinkHelper sinkHelper =
                            ((_DSkypeContactListEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (((sinkHelper.m_CallStatusChangeDelegate != null)
                                        && sinkHelper.m_CallStatusChangeDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// A new sink and a new cookie are created on every call, so the cookies in the list are
        /// never shared.
        /// </summary>
        public void add_ConnectionStatus(
        _DSkypeContactListEvents_ConnectionStatusEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DSkypeContactListEvents_SinkHelper sinkHelper = new
                _DSkypeContactListEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_ConnectionStatusDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// When the list is already null, because nothing was added or everything was removed, the
        /// method returns without touching the connection point.
        /// </summary>
        public void remove_ConnectionStatus(
        _DSkypeContactListEvents_ConnectionStatusEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int i = 0;
                    int cnt = m_aEventSinkHelpers.Count;
                    if ((i < cnt))
                    {
                        do
                        {
                            _DSkypeContactListEvents_SinkHelper sinkHelper =
                            ((_DSkypeContactListEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (((sinkHelper.m_ConnectionStatusDelegate != null)
                                        && sinkHelper.m_ConnectionStatusDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the list's custom event; the sink's CustomEvent method passes
        /// Id and Users on to it.
        /// </summary>
        public void add_CustomEvent(
        _DSkypeContactListEvents_CustomEventEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DSkypeContactListEvents_SinkHelper sinkHelper = new
                _DSkypeContactListEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_CustomEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// If the handler is not found, the loop runs to cnt and exits with nothing unadvised and
        /// nothing released.
        /// </summary>
        public void remove_CustomEvent(
        _DSkypeContactListEvents_CustomEventEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int i = 0;
                    int cnt = m_aEventSinkHelpers.Count;
                    if ((i < cnt))
                    {
                        do
                        {
                            _DSkypeContactListEvents_SinkHelper sinkHelper =
                            ((_DSkypeContactListEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (((sinkHelper.m_CustomEventDelegate != null)
                                        && sinkHelper.m_CustomEventDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Casting here means a wrong container fails at construction, before any subscription is
        /// attempted.
        /// </summary>
        public _DSkypeContactListEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer =
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Same disposal steps as the combo provider: Finalize runs now, and finalization is then
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Managed wrapper bound to the combo COM class by its Guid. ComSourceInterfaces names the
    /// single outgoing interface whose events it raises, and FCanCreate with FControl mark it in
    /// the type library as creatable and as a control. No member has a managed body; InternalCall
    /// hands each call to the COM object, identified by its DispId.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("SKYPECONTACTSLib._DSkypeContactComboEvents\0\0")]
    [System.Runtime.InteropServices.Guid("A048B4B6-A863-40F9-9EF6-4258CF4D9E7D")]
    public class SkypeContactComboClass :
    _DSkypeContactCombo, SkypeContactCombo, _DSkypeContactComboEvents_Event
    {

        /// <summary>
        /// Returns the control's Call object, marshaled as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(100)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SKYPE4COMLib.Call PlaceCall();

        /// <summary>
        /// Message is marshaled as a BSTR, and the resulting Chat comes back as an interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SKYPE4COMLib.Chat OpenChat(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Message);

        /// <summary>
        /// The int result comes straight from the control; this layer does not interpret it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(102)]
        public virtual extern int AddContact();

        /// <summary>
        /// Also returns an uninterpreted int from the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(103)]
        public virtual extern int Focus();

        /// <summary>
        /// Returns the control's SKYPE4COMLib.Skype object as an interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(104)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SKYPE4COMLib.Skype GetSkypeInterface();

        /// <summary>
        /// -552 is the standard OLE dispatch id for AboutBox.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Like the methods, the events are declared extern with no managed body.
        /// </summary>
        public virtual extern event _DSkypeContactComboEvents_SelectionChangeEventHandler SelectionChange;
        public virtual extern event _DSkypeContactComboEvents_OnlineStatusChangeEventHandler OnlineStatusChange;
        public virtual extern event _DSkypeContactComboEvents_CallStatusChangeEventHandler CallStatusChange;
        public virtual extern event _DSkypeContactComboEvents_ConnectionStatusEventHandler ConnectionStatus;
    }

    /// <summary>
    /// Wrapper for the list COM class. It adds AddCustomAction and a fifth event, CustomEvent, to
    /// the members the combo wrapper has.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("112BCA11-1A77-4FFC-9370-05003C373D4A")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ComSourceInterfaces("SKYPECONTACTSLib._DSkypeContactListEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class SkypeContactListClass :
    _DSkypeContactList, SkypeContactList, _DSkypeContactListEvents_Event
    {

        /// <summary>
        /// DispIds 100 to 103 line up with the combo's, so PlaceCall, OpenChat, AddContact and
        /// Focus use the same ids on both controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(100)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SKYPE4COMLib.Call PlaceCall();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SKYPE4COMLib.Chat OpenChat(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Message);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(102)]
        public virtual extern int AddContact();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(103)]
        public virtual extern int Focus();

        /// <summary>
        /// Id, Caption and Icon are sent as BSTRs. Callers may omit Icon and Flags, and the
        /// declared defaults are then passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(104)]
        public virtual extern void AddCustomAction(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Caption,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Icon = "",
        int Flags = 0);

        /// <summary>
        /// The id here is 105 where the combo uses 104, because AddCustomAction takes 104 on the
        /// list; each id must match the list control's own dispatch table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(105)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SKYPE4COMLib.Skype GetSkypeInterface();

        /// <summary>
        /// Same standard about-box id as the combo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// SelectionChange on the list carries a UserCollection, matching the list sink's
        /// signature.
        /// </summary>
        public virtual extern event _DSkypeContactListEvents_SelectionChangeEventHandler SelectionChange;
        public virtual extern event _DSkypeContactListEvents_OnlineStatusChangeEventHandler OnlineStatusChange;
        public virtual extern event _DSkypeContactListEvents_CallStatusChangeEventHandler CallStatusChange;
        public virtual extern event _DSkypeContactListEvents_ConnectionStatusEventHandler ConnectionStatus;
        /// <summary>
        /// CustomEvent exists only on the list; the combo declares four events.
        /// </summary>
        public virtual extern event _DSkypeContactListEvents_CustomEventEventHandler CustomEvent;
    }
}
