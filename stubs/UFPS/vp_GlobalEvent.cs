// Stand-in for the UFPS event system (vp_GlobalEvent, vp_GlobalEventReturn) used by the game's scripts.
using System;
using System.Collections.Generic;

public delegate void vp_GlobalCallback();
public delegate void vp_GlobalCallback<T>(T arg1);
public delegate void vp_GlobalCallback<T, U>(T arg1, U arg2);
public delegate void vp_GlobalCallback<T, U, V>(T arg1, U arg2, V arg3);
public delegate R vp_GlobalCallbackReturn<R>();

/// <summary>
/// Handler lists by event name, shared by the global and target events. Each closed event class
/// owns its own table, so an event is told apart by its name and its delegate signature.
/// </summary>
internal static class vp_EventTable
{
    public static void Add<D>(Dictionary<string, List<D>> table, string name, D callback) where D : Delegate
    {
        List<D> list;
        if (!table.TryGetValue(name, out list))
            table[name] = list = new List<D>();
        list.Add(callback);
    }

    public static void Remove<D>(Dictionary<string, List<D>> table, string name, D callback) where D : Delegate
    {
        List<D> list;
        if (table.TryGetValue(name, out list) && list.Remove(callback) && list.Count == 0)
            table.Remove(name);
    }

    /// <summary>A copy of the handlers of an event, so handlers may unregister while it is sent; null if none.</summary>
    public static D[] Get<D>(Dictionary<string, List<D>> table, string name) where D : Delegate
    {
        List<D> list;
        return table != null && table.TryGetValue(name, out list) ? list.ToArray() : null;
    }
}

/// <summary>Global events: every handler registered under the name is called; with none, Send does nothing.</summary>
public static class vp_GlobalEvent
{
    private static Dictionary<string, List<vp_GlobalCallback>> m_handlers = new Dictionary<string, List<vp_GlobalCallback>>();

    public static void Register(string name, vp_GlobalCallback callback) { vp_EventTable.Add(m_handlers, name, callback); }
    public static void Unregister(string name, vp_GlobalCallback callback) { vp_EventTable.Remove(m_handlers, name, callback); }

    public static void Send(string name)
    {
        vp_GlobalCallback[] callbacks = vp_EventTable.Get(m_handlers, name);
        if (callbacks == null)
            return;
        foreach (vp_GlobalCallback c in callbacks)
            c();
    }
}

public static class vp_GlobalEvent<T>
{
    private static Dictionary<string, List<vp_GlobalCallback<T>>> m_handlers = new Dictionary<string, List<vp_GlobalCallback<T>>>();

    public static void Register(string name, vp_GlobalCallback<T> callback) { vp_EventTable.Add(m_handlers, name, callback); }
    public static void Unregister(string name, vp_GlobalCallback<T> callback) { vp_EventTable.Remove(m_handlers, name, callback); }

    public static void Send(string name, T arg1)
    {
        vp_GlobalCallback<T>[] callbacks = vp_EventTable.Get(m_handlers, name);
        if (callbacks == null)
            return;
        foreach (vp_GlobalCallback<T> c in callbacks)
            c(arg1);
    }
}

public static class vp_GlobalEvent<T, U>
{
    private static Dictionary<string, List<vp_GlobalCallback<T, U>>> m_handlers = new Dictionary<string, List<vp_GlobalCallback<T, U>>>();

    public static void Register(string name, vp_GlobalCallback<T, U> callback) { vp_EventTable.Add(m_handlers, name, callback); }
    public static void Unregister(string name, vp_GlobalCallback<T, U> callback) { vp_EventTable.Remove(m_handlers, name, callback); }

    public static void Send(string name, T arg1, U arg2)
    {
        vp_GlobalCallback<T, U>[] callbacks = vp_EventTable.Get(m_handlers, name);
        if (callbacks == null)
            return;
        foreach (vp_GlobalCallback<T, U> c in callbacks)
            c(arg1, arg2);
    }
}

public static class vp_GlobalEvent<T, U, V>
{
    private static Dictionary<string, List<vp_GlobalCallback<T, U, V>>> m_handlers = new Dictionary<string, List<vp_GlobalCallback<T, U, V>>>();

    public static void Register(string name, vp_GlobalCallback<T, U, V> callback) { vp_EventTable.Add(m_handlers, name, callback); }
    public static void Unregister(string name, vp_GlobalCallback<T, U, V> callback) { vp_EventTable.Remove(m_handlers, name, callback); }

    public static void Send(string name, T arg1, U arg2, V arg3)
    {
        vp_GlobalCallback<T, U, V>[] callbacks = vp_EventTable.Get(m_handlers, name);
        if (callbacks == null)
            return;
        foreach (vp_GlobalCallback<T, U, V> c in callbacks)
            c(arg1, arg2, arg3);
    }
}

/// <summary>Global events with a return value: every handler is called and the last one's result is returned; with none, default(R).</summary>
public static class vp_GlobalEventReturn<R>
{
    private static Dictionary<string, List<vp_GlobalCallbackReturn<R>>> m_handlers = new Dictionary<string, List<vp_GlobalCallbackReturn<R>>>();

    public static void Register(string name, vp_GlobalCallbackReturn<R> callback) { vp_EventTable.Add(m_handlers, name, callback); }
    public static void Unregister(string name, vp_GlobalCallbackReturn<R> callback) { vp_EventTable.Remove(m_handlers, name, callback); }

    public static R Send(string name)
    {
        R result = default(R);
        vp_GlobalCallbackReturn<R>[] callbacks = vp_EventTable.Get(m_handlers, name);
        if (callbacks == null)
            return result;
        foreach (vp_GlobalCallbackReturn<R> c in callbacks)
            result = c();
        return result;
    }
}
