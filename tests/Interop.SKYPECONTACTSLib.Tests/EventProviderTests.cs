/*
 * Checks the generated event providers of the contact combo and list against StandInControl, which
 * records advised sinks and fires events at them. Each test builds a provider with ProviderFor,
 * adds handlers, fires events through the control, and then compares what the handlers saw or
 * counts the connections left open. Together the tests cover routing each event to its own
 * handler, removing one handler among duplicates, Dispose, and a control that lacks the requested
 * connection point.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using ContactControl;
using SKYPE4COMLib;
using SKYPECONTACTSLib;
using Xunit;

public class EventProviderTests
{
    // As the runtime does: the _Event interface's ComEventInterface attribute names the provider.
    static TEvents ProviderFor<TEvents>(StandInControl control)
    {
        var attribute = typeof(TEvents).GetCustomAttribute<ComEventInterfaceAttribute>();
        // Constructing the provider doesn't touch the connection point: in the last test a
        // mismatched control is accepted here, and only the first += throws.
        return (TEvents)Activator.CreateInstance(attribute.EventProvider, control);
    }

    [Fact]
    public void ComboEventsReachOnlyTheirOwnHandlers()
    {
        var control = new StandInControl(typeof(_DSkypeContactComboEvents));
        var events = ProviderFor<_DSkypeContactComboEvents_Event>(control);
        var calls = new List<object[]>();
        events.SelectionChange += user => calls.Add(new object[] { "SelectionChange", user });
        events.OnlineStatusChange += (user, status) => calls.Add(new object[] { "OnlineStatusChange", user, status });
        events.CallStatusChange += (call, status) => calls.Add(new object[] { "CallStatusChange", call, status });
        events.ConnectionStatus += isConnected => calls.Add(new object[] { "ConnectionStatus", isConnected });
        var selected = new User();
        var online = new User();
        var call = new Call();

        // Every sink receives every Fire, because each added handler has its own sink. calls gets
        // one entry per event only if each sink forwards just the event it was added for.
        control.Fire<_DSkypeContactComboEvents>(sink => sink.SelectionChange(selected));
        control.Fire<_DSkypeContactComboEvents>(sink => sink.OnlineStatusChange(online, 2));
        control.Fire<_DSkypeContactComboEvents>(sink => sink.CallStatusChange(call, 7));
        control.Fire<_DSkypeContactComboEvents>(sink => sink.ConnectionStatus(1));

        // Status values are compared as short because the handlers receive them as short, and a
        // boxed int would not equal them. isConnected arrives as an int.
        Assert.Equal(new[]
        {
            new object[] { "SelectionChange", selected },
            new object[] { "OnlineStatusChange", online, (short)2 },
            new object[] { "CallStatusChange", call, (short)7 },
            new object[] { "ConnectionStatus", 1 },
        }, calls);
    }

    [Fact]
    public void ListEventsReachOnlyTheirOwnHandlers()
    {
        var control = new StandInControl(typeof(_DSkypeContactListEvents));
        var events = ProviderFor<_DSkypeContactListEvents_Event>(control);
        var calls = new List<object[]>();
        events.SelectionChange += users => calls.Add(new object[] { "SelectionChange", users });
        events.OnlineStatusChange += (user, status) => calls.Add(new object[] { "OnlineStatusChange", user, status });
        events.CallStatusChange += (call, status) => calls.Add(new object[] { "CallStatusChange", call, status });
        events.ConnectionStatus += isConnected => calls.Add(new object[] { "ConnectionStatus", isConnected });
        events.CustomEvent += (id, users) => calls.Add(new object[] { "CustomEvent", id, users });
        var selected = new UserCollection();
        var user = new User();
        var call = new Call();
        var chosen = new UserCollection();

        control.Fire<_DSkypeContactListEvents>(sink => sink.SelectionChange(selected));
        control.Fire<_DSkypeContactListEvents>(sink => sink.OnlineStatusChange(user, 3));
        control.Fire<_DSkypeContactListEvents>(sink => sink.CallStatusChange(call, 5));
        control.Fire<_DSkypeContactListEvents>(sink => sink.ConnectionStatus(0));
        control.Fire<_DSkypeContactListEvents>(sink => sink.CustomEvent("invite", chosen));

        // The same rule applies as in the combo test. CustomEvent also hands on its string id and
        // the chosen collection unchanged, and the collection is compared by reference.
        Assert.Equal(new[]
        {
            new object[] { "SelectionChange", selected },
            new object[] { "OnlineStatusChange", user, (short)3 },
            new object[] { "CallStatusChange", call, (short)5 },
            new object[] { "ConnectionStatus", 0 },
            new object[] { "CustomEvent", "invite", chosen },
        }, calls);
    }

    [Fact]
    public void RemovingAHandlerStopsOnlyThatHandler()
    {
        var control = new StandInControl(typeof(_DSkypeContactComboEvents));
        var events = ProviderFor<_DSkypeContactComboEvents_Event>(control);
        var calls = new List<string>();
        _DSkypeContactComboEvents_ConnectionStatusEventHandler first = isConnected => calls.Add("first");
        _DSkypeContactComboEvents_ConnectionStatusEventHandler second = isConnected => calls.Add("second");
        events.ConnectionStatus += first;
        events.ConnectionStatus += second;
        // Adding the same delegate twice advises two sinks, so three connections are open at this
        // point.
        events.ConnectionStatus += second;

        events.ConnectionStatus -= first;
        // A fresh lambda matches no added handler, so this removal changes nothing and doesn't
        // throw.
        events.ConnectionStatus -= isConnected => calls.Add("never added");
        control.Fire<_DSkypeContactComboEvents>(sink => sink.ConnectionStatus(1));
        Assert.Equal(new[] { "second", "second" }, calls);
        // The sink for first is gone while both sinks for second remain, which gives two
        // deliveries and two connections.
        Assert.Equal(2, control.OpenConnections);

        // Removing a duplicated delegate unadvises only one of its sinks.
        events.ConnectionStatus -= second;
        calls.Clear();
        control.Fire<_DSkypeContactComboEvents>(sink => sink.ConnectionStatus(1));
        Assert.Equal(new[] { "second" }, calls);

        // Releasing the connection point is Windows-only; here the stand-in is refused after Unadvise.
        var released = Record.Exception(() => events.ConnectionStatus -= second);
        // released is null where releasing works and a PlatformNotSupportedException elsewhere.
        // Its text serves as the assertion message, so an unexpected exception shows up in the
        // output.
        Assert.True(released is null or PlatformNotSupportedException, released?.ToString());
        Assert.Equal(0, control.OpenConnections);
    }

    [Fact]
    public void DisposeClosesEveryConnection()
    {
        var combo = new StandInControl(typeof(_DSkypeContactComboEvents));
        var comboEvents = ProviderFor<_DSkypeContactComboEvents_Event>(combo);
        comboEvents.SelectionChange += user => { };
        comboEvents.CallStatusChange += (call, status) => { };
        var list = new StandInControl(typeof(_DSkypeContactListEvents));
        var listEvents = ProviderFor<_DSkypeContactListEvents_Event>(list);
        listEvents.CustomEvent += (id, users) => { };
        listEvents.ConnectionStatus += isConnected => { };
        listEvents.ConnectionStatus += isConnected => { };

        ((IDisposable)comboEvents).Dispose();
        ((IDisposable)listEvents).Dispose();

        // Dispose unadvises every sink of each provider: two on the combo and three on the list,
        // including both ConnectionStatus duplicates.
        Assert.Equal(0, combo.OpenConnections);
        Assert.Equal(0, list.OpenConnections);
    }

    [Fact]
    public void AControlWithoutTheEventInterfaceRefusesEveryAdd()
    {
        var control = new StandInControl(typeof(_DSkypeContactListEvents));
        var events = ProviderFor<_DSkypeContactComboEvents_Event>(control);
        _DSkypeContactComboEvents_SelectionChangeEventHandler handler = user => { };

        // The list control's FindConnectionPoint rejects the combo interface GUID with
        // CONNECT_E_NOCONNECTION, so nothing is advised.
        var first = Assert.Throws<COMException>(() => events.SelectionChange += handler);
        // A failed add leaves the provider unconnected, so the second add asks the control again
        // and gets the same error.
        var second = Assert.Throws<COMException>(() => events.SelectionChange += handler);
        // Removing a handler that was never advised is allowed and throws nothing.
        events.SelectionChange -= handler;

        Assert.Equal(unchecked((int)0x80040200), first.HResult);
        Assert.Equal(first.HResult, second.HResult);
        Assert.Equal(0, control.OpenConnections);
    }
}
