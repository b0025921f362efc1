// Stand-in for the UFPS event system (vp_TargetEvent, vp_TargetEventOptions) used by the game's scripts.
using System;
using System.Collections.Generic;

[Flags]
public enum vp_TargetEventOptions
{
    Default = 0,
    DontRequireReceiver = 1
}

/// <summary>
/// Handler tables of one target event signature, by target (compared by reference) and event name.
/// </summary>
internal class vp_TargetEventTable<D> where D : Delegate
{
    private Dictionary<object, Dictionary<string, List<D>>> m_Targets = new Dictionary<object, Dictionary<string, List<D>>>(ReferenceEqualityComparer.Instance);

    public void Register(object target, string name, D callback)
    {
        if (target == null)
            throw new ArgumentNullException("target");
        Dictionary<string, List<D>> table;
        if (!m_Targets.TryGetValue(target, out table))
        {
            table = new Dictionary<string, List<D>>();
            m_Targets.Add(target, table);
        }
        vp_EventTable.Add(table, name, callback);
    }

    public void Unregister(object target, string name, D callback)
    {
        if (target == null)
            return;
        Dictionary<string, List<D>> table;
        if (!m_Targets.TryGetValue(target, out table))
            return;
        vp_EventTable.Remove(table, name, callback);
        if (table.Count == 0)
            m_Targets.Remove(target);
    }

    /// <summary>A copy of the target's handlers for the event; throws when there are none unless the options allow it.</summary>
    public D[] Get(object target, string name, vp_TargetEventOptions options)
    {
        Dictionary<string, List<D>> table = null;
        if (target != null)
            m_Targets.TryGetValue(target, out table);
        D[] callbacks = vp_EventTable.Get(table, name);
        if (callbacks == null && (options & vp_TargetEventOptions.DontRequireReceiver) == 0)
            throw new InvalidOperationException("vp_TargetEvent: '" + name + "' has no receiver on target '" + target + "'.");
        return callbacks;
    }
}

public static class vp_TargetEvent
{
    private static vp_TargetEventTable<Action> m_Table = new vp_TargetEventTable<Action>();

    public static void Register(object target, string name, Action callback) { m_Table.Register(target, name, callback); }
    public static void Unregister(object target, string name, Action callback) { m_Table.Unregister(target, name, callback); }

    public static void Send(object target, string name, vp_TargetEventOptions options = vp_TargetEventOptions.Default)
    {
        Action[] callbacks = m_Table.Get(target, name, options);
        if (callbacks == null)
            return;
        foreach (Action c in callbacks)
            c();
    }
}

public static class vp_TargetEvent<T>
{
    private static vp_TargetEventTable<Action<T>> m_Table = new vp_TargetEventTable<Action<T>>();

    public static void Register(object target, string name, Action<T> callback) { m_Table.Register(target, name, callback); }
    public static void Unregister(object target, string name, Action<T> callback) { m_Table.Unregister(target, name, callback); }

    public static void Send(object target, string name, T arg, vp_TargetEventOptions options = vp_TargetEventOptions.Default)
    {
        Action<T>[] callbacks = m_Table.Get(target, name, options);
        if (callbacks == null)
            return;
        foreach (Action<T> c in callbacks)
            c(arg);
    }
}

public static class vp_TargetEvent<T, U>
{
    private static vp_TargetEventTable<Action<T, U>> m_Table = new vp_TargetEventTable<Action<T, U>>();

    public static void Register(object target, string name, Action<T, U> callback) { m_Table.Register(target, name, callback); }
    public static void Unregister(object target, string name, Action<T, U> callback) { m_Table.Unregister(target, name, callback); }

    public static void Send(object target, string name, T arg1, U arg2, vp_TargetEventOptions options = vp_TargetEventOptions.Default)
    {
        Action<T, U>[] callbacks = m_Table.Get(target, name, options);
        if (callbacks == null)
            return;
        foreach (Action<T, U> c in callbacks)
            c(arg1, arg2);
    }
}
