using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ContactControl;
using SKYPE4COMLib;
using SKYPECONTACTSLib;

static class Program
{
    // The runtime's part: the _Event interface's ComEventInterface attribute names the provider.
    static TEvents ProviderFor<TEvents>(StandInControl control)
    {
        var attribute = typeof(TEvents).GetCustomAttribute<ComEventInterfaceAttribute>();
        return (TEvents)Activator.CreateInstance(attribute.EventProvider, control);
    }

    static void Main()
    {
        var combo = new StandInControl(typeof(_DSkypeContactComboEvents));
        var comboEvents = ProviderFor<_DSkypeContactComboEvents_Event>(combo);
        comboEvents.SelectionChange += user => Console.WriteLine($"combo: selection changed to {user}");
        comboEvents.OnlineStatusChange += (user, status) => Console.WriteLine($"combo: {user} is now in status {status}");
        // Fire goes to every advised sink, one per added handler, and each sink passes on only its
        // own event, so this prints a single line.
        combo.Fire<_DSkypeContactComboEvents>(sink => sink.SelectionChange(new User()));
        combo.Fire<_DSkypeContactComboEvents>(sink => sink.OnlineStatusChange(new User(), 2));

        var list = new StandInControl(typeof(_DSkypeContactListEvents));
        var listEvents = ProviderFor<_DSkypeContactListEvents_Event>(list);
        listEvents.CustomEvent += (id, users) => Console.WriteLine($"list: custom action {id}");
        list.Fire<_DSkypeContactListEvents>(sink => sink.CustomEvent("invite", new UserCollection()));
        list.Fire<_DSkypeContactListEvents>(sink => sink.CustomEvent("share", new UserCollection()));

        _DSkypeContactListEvents_CustomEventEventHandler second = (id, users) => Console.WriteLine($"list: second handler got {id}");
        listEvents.CustomEvent += second;
        // Removing second with the same delegate finds its sink and unadvises it, so the "call"
        // event below prints only from the first list handler.
        listEvents.CustomEvent -= second;
        list.Fire<_DSkypeContactListEvents>(sink => sink.CustomEvent("call", new UserCollection()));

        ((IDisposable)comboEvents).Dispose();
        ((IDisposable)listEvents).Dispose();
        Console.WriteLine($"open connections: combo {combo.OpenConnections}, list {list.OpenConnections}");
    }
}
