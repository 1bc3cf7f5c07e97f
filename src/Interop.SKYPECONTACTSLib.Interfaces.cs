/*
 * Describes two COM contact controls to .NET so that managed code can send them commands and
 * receive their events: a combo whose selection is one user, and a list whose selection is a user
 * collection. Each control has a dispatch interface of methods keyed by DispId, a source interface
 * of callbacks, one delegate per callback, and an event interface whose .NET events are served by
 * an event provider class. The coclass interface joins the method interface and the event
 * interface under the method interface's Guid, so one reference can both call and subscribe.
 * Subscribing goes through the provider's explicit event accessors to its add_ and remove_
 * methods. Each provider's Finalize later unadvises every sink in m_aEventSinkHelpers and releases
 * m_ConnectionPoint.
 */
namespace SKYPECONTACTSLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsIDispatch marks a pure dispatch interface, so every call is late bound through
    /// IDispatch and errors surface as COM exceptions rather than return codes.
    /// </summary>
    [Guid("3E9D34D1-D747-4A1C-9FEE-E2C989369482"), ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSkypeContactCombo
    {
        /// <summary>
        /// Calls are matched by DispId, not by name or declaration order, so these numbers must
        /// agree with the control's own; changing one sends the call to a different member or to
        /// none.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(100)][return: MarshalAs(UnmanagedType.Interface)]
        SKYPE4COMLib.Call PlaceCall();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(101)][return: MarshalAs(UnmanagedType.Interface)]
        SKYPE4COMLib.Chat OpenChat([In, MarshalAs(UnmanagedType.BStr)] string Message);
        /// <summary>
        /// AddContact and Focus hand back a plain int from the control; nothing here gives its
        /// values a meaning.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int AddContact();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(103)]
        int Focus();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(104)][return: MarshalAs(UnmanagedType.Interface)]
        SKYPE4COMLib.Skype GetSkypeInterface();
        /// <summary>
        /// DispId -552 is the standard OLE control identifier for an About box, and both controls
        /// expose it under that same id.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// The combo calls back into this source interface; a managed sink must answer these DispIds,
    /// and the event interface below turns each one into a .NET event.
    /// </summary>
    [Guid("1DE940D4-55E0-43E1-818E-31B088EB3548"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface _DSkypeContactComboEvents
    {
        /// <summary>
        /// The combo reports one selected User, while the list's SelectionChange passes a
        /// UserCollection, so handlers for the two are not interchangeable.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void SelectionChange([MarshalAs(UnmanagedType.Interface), In] SKYPE4COMLib.User User);
        /// <summary>
        /// Status arrives as a 16-bit short whose values are not interpreted anywhere in this code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void OnlineStatusChange([MarshalAs(UnmanagedType.Interface), In] SKYPE4COMLib.User User, [In] short Status);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CallStatusChange([MarshalAs(UnmanagedType.Interface), In] SKYPE4COMLib.Call Call, [In] short Status);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConnectionStatus(int isConnected);
    }

    /// <summary>
    /// Each delegate mirrors one callback of the source interface parameter for parameter, and
    /// ComVisible(false) keeps it out of what COM clients see.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSkypeContactComboEvents_CallStatusChangeEventHandler([MarshalAs(UnmanagedType.Interface)] SKYPE4COMLib.Call Call, short Status);

    [ComVisible(false)]
    public delegate void _DSkypeContactComboEvents_ConnectionStatusEventHandler(int isConnected);

    [ComVisible(false)]
    public delegate void _DSkypeContactComboEvents_OnlineStatusChangeEventHandler([MarshalAs(UnmanagedType.Interface)] SKYPE4COMLib.User User, short Status);

    [ComVisible(false)]
    public delegate void _DSkypeContactComboEvents_SelectionChangeEventHandler([MarshalAs(UnmanagedType.Interface)] SKYPE4COMLib.User User);

    /// <summary>
    /// ComEventInterface pairs this event interface with the source interface and names the
    /// provider type the runtime uses when a handler is added to or removed from a control
    /// reference.
    /// </summary>
    [ComEventInterface(typeof(_DSkypeContactComboEvents), typeof(_DSkypeContactComboEvents_EventProvider))]
    public interface _DSkypeContactComboEvents_Event
    {
        event _DSkypeContactComboEvents_SelectionChangeEventHandler SelectionChange;
        event _DSkypeContactComboEvents_OnlineStatusChangeEventHandler OnlineStatusChange;
        event _DSkypeContactComboEvents_CallStatusChangeEventHandler CallStatusChange;
        event _DSkypeContactComboEvents_ConnectionStatusEventHandler ConnectionStatus;
    }

    /// <summary>
    /// Sharing the Guid of _DSkypeContactCombo gives this the same interface identity to COM, and
    /// CoClass lets C# write new SkypeContactCombo(), which creates a SkypeContactComboClass and
    /// returns it typed as this interface.
    /// </summary>
    [Guid("3E9D34D1-D747-4A1C-9FEE-E2C989369482"), CoClass(typeof(SkypeContactComboClass)), ComImport]
    public interface SkypeContactCombo : _DSkypeContactCombo, _DSkypeContactComboEvents_Event
    {
    }

    internal sealed partial class _DSkypeContactComboEvents_EventProvider
    {
        /// <summary>
        /// Each explicit accessor only forwards to the provider's add_ or remove_ method, so any
        /// change to how subscriptions are recorded belongs in those methods, not here.
        /// </summary>
        event _DSkypeContactComboEvents_SelectionChangeEventHandler _DSkypeContactComboEvents_Event.SelectionChange
        {
            add { add_SelectionChange(value); }
            remove { remove_SelectionChange(value); }
        }

        event _DSkypeContactComboEvents_OnlineStatusChangeEventHandler _DSkypeContactComboEvents_Event.OnlineStatusChange
        {
            add { add_OnlineStatusChange(value); }
            remove { remove_OnlineStatusChange(value); }
        }

        event _DSkypeContactComboEvents_CallStatusChangeEventHandler _DSkypeContactComboEvents_Event.CallStatusChange
        {
            add { add_CallStatusChange(value); }
            remove { remove_CallStatusChange(value); }
        }

        event _DSkypeContactComboEvents_ConnectionStatusEventHandler _DSkypeContactComboEvents_Event.ConnectionStatus
        {
            add { add_ConnectionStatus(value); }
            remove { remove_ConnectionStatus(value); }
        }

        /// <summary>
        /// The cleanup path behind Dispose: every sink still advised is cut with its cookie and the
        /// connection point is released. Nothing raised here escapes.
        /// </summary>
        public void Finalize()
        {
            // Locking on the provider instance keeps this teardown from interleaving with other
            // code that takes the same lock; Enter sits before try, so the Exit in finally runs
            // only once the lock is actually held.
            System.Threading.Monitor.Enter(this);
            try
            {
                // With no connection point there is nothing to unadvise through, so the body is
                // skipped and the sink list is left as it is.
                if ((m_ConnectionPoint != null))
                {
                    // Each sink is cut with its own m_dwCookie, so three subscribed sinks mean
                    // three Unadvise calls before the release; if one call throws, the catch below
                    // ends the loop and both fields keep their values.
                    foreach (_DSkypeContactComboEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // Release comes only after every Unadvise, because each Unadvise call still
                    // needs the connection point object.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    // Clearing both fields makes a repeated call fall through the null check
                    // above, so running this twice does no second Unadvise or release.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Exit in finally frees the lock whether the body completed or an exception was
                // swallowed by the empty catch.
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// List control's dispatch interface. It shares PlaceCall, OpenChat, AddContact and Focus
    /// DispIds with the combo, but GetSkypeInterface moves from 104 to 105 because
    /// AddCustomAction takes 104.
    /// </summary>
    [Guid("4C35C891-D0BE-4CE1-BACE-863822448F97"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface _DSkypeContactList
    {
        [DispId(100), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        SKYPE4COMLib.Call PlaceCall();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(101)][return: MarshalAs(UnmanagedType.Interface)]
        SKYPE4COMLib.Chat OpenChat([In, MarshalAs(UnmanagedType.BStr)] string Message);
        [DispId(102), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int AddContact();
        [DispId(103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int Focus();
        /// <summary>
        /// Icon and Flags have defaults, so a C# caller may pass only Id and Caption and the
        /// compiler supplies the other two at the call site.
        /// </summary>
        [DispId(104), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddCustomAction([In, MarshalAs(UnmanagedType.BStr)] string Id, [In, MarshalAs(UnmanagedType.BStr)] string Caption, [In, MarshalAs(UnmanagedType.BStr)] string Icon = "", [In] int Flags = 0);
        [DispId(105), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        SKYPE4COMLib.Skype GetSkypeInterface();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// The list's source interface repeats the combo's DispIds 1 to 4 and adds CustomEvent at 5, so
    /// a sink written for the combo does not cover it.
    /// </summary>
    [Guid("A74B7637-0FB1-4E21-8D41-9A0418D9C775"), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSkypeContactListEvents
    {
        /// <summary>
        /// Selection arrives here as a UserCollection, so list handlers must expect a collection
        /// rather than a single user.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SelectionChange([MarshalAs(UnmanagedType.Interface), In] SKYPE4COMLib.UserCollection Users);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void OnlineStatusChange([MarshalAs(UnmanagedType.Interface), In] SKYPE4COMLib.User User, [In] short Status);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CallStatusChange([In, MarshalAs(UnmanagedType.Interface)] SKYPE4COMLib.Call Call, [In] short Status);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        void ConnectionStatus(int isConnected);
        /// <summary>
        /// CustomEvent delivers a string Id together with a UserCollection; the list's event
        /// interface exposes it as a fifth .NET event.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        void CustomEvent([MarshalAs(UnmanagedType.BStr), In] string Id, [In, MarshalAs(UnmanagedType.Interface)] SKYPE4COMLib.UserCollection Users);
    }

    [ComVisible(false)]
    public delegate void _DSkypeContactListEvents_CallStatusChangeEventHandler([MarshalAs(UnmanagedType.Interface)] SKYPE4COMLib.Call Call, short Status);

    [ComVisible(false)]
    public delegate void _DSkypeContactListEvents_ConnectionStatusEventHandler(int isConnected);

    /// <summary>
    /// This is the only delegate with no combo counterpart; it matches CustomEvent's BStr Id and
    /// UserCollection.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSkypeContactListEvents_CustomEventEventHandler([MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] SKYPE4COMLib.UserCollection Users);

    [ComVisible(false)]
    public delegate void _DSkypeContactListEvents_OnlineStatusChangeEventHandler([MarshalAs(UnmanagedType.Interface)] SKYPE4COMLib.User User, short Status);

    [ComVisible(false)]
    public delegate void _DSkypeContactListEvents_SelectionChangeEventHandler([MarshalAs(UnmanagedType.Interface)] SKYPE4COMLib.UserCollection Users);

    /// <summary>
    /// This works like the combo's pairing, but the runtime uses
    /// _DSkypeContactListEvents_EventProvider, so list subscriptions live in that provider's own
    /// fields, apart from the combo's.
    /// </summary>
    [ComEventInterface(typeof(_DSkypeContactListEvents), typeof(_DSkypeContactListEvents_EventProvider))]
    public interface _DSkypeContactListEvents_Event
    {
        event _DSkypeContactListEvents_SelectionChangeEventHandler SelectionChange;
        event _DSkypeContactListEvents_OnlineStatusChangeEventHandler OnlineStatusChange;
        event _DSkypeContactListEvents_CallStatusChangeEventHandler CallStatusChange;
        event _DSkypeContactListEvents_ConnectionStatusEventHandler ConnectionStatus;
        event _DSkypeContactListEvents_CustomEventEventHandler CustomEvent;
    }

    /// <summary>
    /// This shares the Guid of _DSkypeContactList, and its CoClass makes new SkypeContactList()
    /// create a SkypeContactListClass.
    /// </summary>
    [Guid("4C35C891-D0BE-4CE1-BACE-863822448F97"), CoClass(typeof(SkypeContactListClass)), ComImport]
    public interface SkypeContactList : _DSkypeContactList, _DSkypeContactListEvents_Event
    {
    }

    internal sealed partial class _DSkypeContactListEvents_EventProvider
    {
        event _DSkypeContactListEvents_SelectionChangeEventHandler _DSkypeContactListEvents_Event.SelectionChange
        {
            add { add_SelectionChange(value); }
            remove { remove_SelectionChange(value); }
        }

        event _DSkypeContactListEvents_OnlineStatusChangeEventHandler _DSkypeContactListEvents_Event.OnlineStatusChange
        {
            add { add_OnlineStatusChange(value); }
            remove { remove_OnlineStatusChange(value); }
        }

        event _DSkypeContactListEvents_CallStatusChangeEventHandler _DSkypeContactListEvents_Event.CallStatusChange
        {
            add { add_CallStatusChange(value); }
            remove { remove_CallStatusChange(value); }
        }

        event _DSkypeContactListEvents_ConnectionStatusEventHandler _DSkypeContactListEvents_Event.ConnectionStatus
        {
            add { add_ConnectionStatus(value); }
            remove { remove_ConnectionStatus(value); }
        }

        /// <summary>
        /// CustomEvent forwards like the other four events and has no matching accessor in the
        /// combo provider.
        /// </summary>
        event _DSkypeContactListEvents_CustomEventEventHandler _DSkypeContactListEvents_Event.CustomEvent
        {
            add { add_CustomEvent(value); }
            remove { remove_CustomEvent(value); }
        }

        /// <summary>
        /// The cleanup path behind Dispose: every sink still advised is cut with its cookie and the
        /// connection point is released. Nothing raised here escapes.
        /// </summary>
        public void Finalize()
        {
            // This is the same locked teardown as in the combo provider, run against this
            // provider's own connection point and sink list.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    // Each element is cast to the list's sink helper type, and its m_dwCookie is
                    // what Unadvise uses to pick out that one connection.
                    foreach (_DSkypeContactListEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // As in the combo provider, the release waits until every Unadvise has run on
                    // the connection point.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // The connection point being null is what guards a second call; the sink list
                    // is cleared with it so no stale cookies remain.
                    m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
